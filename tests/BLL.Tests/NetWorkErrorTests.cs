/*
 * Checks that NetWorkErrorMessage shows an OK/Cancel box and returns true for web exceptions, and
 * returns false without a box for other exceptions. Run makes each call on a new STA thread that
 * also owns a Forms timer. While a modal box runs its loop, the timer records the box and closes
 * it. The boxes list is shared across the test's calls, so each later assertion counts the entries
 * added so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using BLL.Client;
using Xunit;

namespace BLL.Tests
{
    /// <summary>
    /// Runs on an STA thread; a timer in the same thread answers Cancel to any box that opens and notes its caption
    /// and buttons (an exception is noted instead).
    /// </summary>
    public class NetWorkErrorTests
    {
        private static bool Run(Exception ex, List<string> boxes)
        {
            // Nullable so that an exception, which leaves it unset, makes Run return false.
            bool? result = null;
            Thread thread = new Thread(() =>
            {
                // A Forms timer ticks through the message loop of its own thread, so it fires
                // while the modal box's loop is running on this thread.
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += delegate
                    {
                        // Copied with ToList before any box is closed, because closing a form
                        // changes OpenForms.
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            boxes.Add(box.Text + "|" + string.Join(",", box.Controls.OfType<Button>().Select(b => b.Text)));
                            box.DialogResult = DialogResult.Cancel;
                        }
                    };
                    timer.Start();
                    try
                    {
                        result = BaseClientControl.NetWorkErrorMessage("读取排名", ex);
                    }
                    catch (Exception e)
                    {
                        boxes.Add(e.ToString());
                    }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Thirty seconds allow for the box to appear and be closed; a failed join means no
            // timer tick ever closed it.
            Assert.True(thread.Join(TimeSpan.FromSeconds(30)), "the box was not closed");
            return result == true;
        }

        [Fact]
        public void NetworkError_AsksOkCancelAndReturnsTrue_OtherErrorsReturnFalseWithoutABox()
        {
            List<string> boxes = new List<string>();
            Assert.False(Run(new InvalidOperationException("数据格式不正确"), boxes));
            Assert.Empty(boxes);

            Assert.True(Run(new WebException("The remote name could not be resolved: 'api.seo.example'"), boxes));
            Assert.Equal(new[] { "提示|OK,Cancel" }, boxes);

            // Mono's wording of a refused connection
            WebException refused = Assert.Throws<WebException>(() => WebRequest.Create("http://127.0.0.1:1/").GetResponse());
            // A refused connection carries a different message from the unresolved name above, and
            // it must still give true and exactly one more box.
            Assert.True(Run(refused, boxes));
            Assert.Equal(2, boxes.Count);
        }
    }
}
