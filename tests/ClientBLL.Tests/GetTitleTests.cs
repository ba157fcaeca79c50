/*
 * Serves fixed byte pages from an HttpListener on a free loopback port and checks
 * UrlHelper.GetTitle against them. The constructor picks the port, fills _pages by path, starts
 * the listener and runs Serve on a background thread. Dispose closes the listener, which makes
 * GetContext throw and ends Serve. The pages cover UTF-8, GB2312 with and without a declared
 * charset, an unknown charset, a missing title, a redirect and a 404.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ClientBLL;
using Xunit;

namespace ClientBLL.Tests
{
    /// <summary>
    /// Pages served on 127.0.0.1 by an HttpListener (app.config's proxy bypasses 127.0.0.1).
    /// </summary>
    public class GetTitleTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, byte[]> _pages = new Dictionary<string, byte[]>();
        private readonly string _root;

        public GetTitleTests()
        {
            _root = "http://127.0.0.1:" + FreePort() + "/";
            Encoding gb = Encoding.GetEncoding("gb2312");
            _pages["/utf8"] = Encoding.UTF8.GetBytes("<html><head><title>\n  中文 Title </title></head></html>");
            _pages["/gb"] = gb.GetBytes("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=gb2312\"><title>中国网站</title></head></html>");
            _pages["/gbplain"] = gb.GetBytes("<html><head><title>没有声明</title></head></html>");
            _pages["/odd"] = Encoding.UTF8.GetBytes("<html><head><meta charset=\"x-nonsense\"><title>x</title></head></html>");
            _pages["/notitle"] = Encoding.UTF8.GetBytes("<html><body>no title</body></html>");
            _listener.Prefixes.Add(_root);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private static int FreePort()
        {
            // Port 0 makes the OS choose an unused port. The TcpListener is stopped right away so
            // the HttpListener can take the port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // Blocks until a request arrives; once the listener is closed it throws, and
                    // the empty catch lets the thread end quietly.
                    HttpListenerContext c = _listener.GetContext();
                    string path = c.Request.Url.AbsolutePath;
                    if (path == "/moved")
                    {
                        // Checks that GetTitle follows the redirect to the GB2312 page.
                        c.Response.Redirect(_root + "gb");
                    }
                    else if (_pages.ContainsKey(path))
                    {
                        c.Response.OutputStream.Write(_pages[path], 0, _pages[path].Length);
                    }
                    else
                    {
                        // Unknown paths get a 404 with an empty body.
                        c.Response.StatusCode = 404;
                    }
                    // Close sends the response; without it the client would wait.
                    c.Response.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        [Fact]
        public void GetTitle_DecodesByDeclaredOrDetectedCharset()
        {
            // Whitespace and the newline around the title text are trimmed.
            Assert.Equal("中文 Title", UrlHelper.GetTitle(_root + "utf8"));
            Assert.Equal("中国网站", UrlHelper.GetTitle(_root + "gb"));
            // No charset is declared here, so the expected title requires the GB2312 bytes to be
            // detected.
            Assert.Equal("没有声明", UrlHelper.GetTitle(_root + "gbplain"));
            Assert.Equal("中国网站", UrlHelper.GetTitle(_root + "moved"));
            // An address without a scheme is still fetched.
            Assert.Equal("中国网站", UrlHelper.GetTitle(_root.Substring("http://".Length) + "gb"));
        }

        [Fact]
        public void GetTitle_IsEmptyWhenNoTitleOrFetchFails()
        {
            Assert.Equal("", UrlHelper.GetTitle(_root + "notitle"));
            // An unknown declared charset gives "" rather than an exception.
            Assert.Equal("", UrlHelper.GetTitle(_root + "odd"));
            Assert.Equal("", UrlHelper.GetTitle(_root + "missing"));
            // A freshly picked port has nothing listening, so the refused connection yields "".
            Assert.Equal("", UrlHelper.GetTitle("http://127.0.0.1:" + FreePort() + "/"));
        }
    }
}
