/*
 * Stores bug reports on the server and sends them from the client. Besides pass-through record
 * methods over DAL.OprBugs, the static Error overloads build an OprBugsInfo from an exception.
 * They read the report endpoint from the embedded StaticConfig XML and post the report on a new
 * thread. SeverGetBug is the receiving end: it turns a posted JSON body back into a record and
 * inserts it. Failures on both sides are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using Model;
using Common;
using System.Threading;

namespace BLL
{
    /// <summary> 
    /// 数据访问类:OprBugs
    ///</summary>
    public class OprBugs
    {
        /// <summary>
        /// Used by the record methods and by SeverGetBug's insert; the static methods never touch
        /// it.
        /// </summary>
        private readonly DAL.OprBugs dal = new DAL.OprBugs();
        public OprBugs()
        { }
        #region  ExtensionMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(Guid ID)
        {
            return dal.Exists(ID);
        }


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string where)
        {
            // The condition string is forwarded as written.
            return dal.Exists(where);
        }

        /// <summary>
        /// 插入一条数据
        /// </summary>
        public void Insert(Model.OprBugsInfo Entity)
        {
            dal.Insert(Entity);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.OprBugsInfo Entity)
        {
            dal.Update(Entity);
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        public void Update(List<Model.OprBugsInfo> list)
        {
            dal.Update(list);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(Guid ID)
        {
            dal.Delete(ID);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(string where)
        {
            dal.Delete(where);
        }

        public void Delete(Model.OprBugsInfo entity)
        {
            dal.Delete(entity);
        }


        /// <summary>
        /// 进回收站
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteByStatus(Guid ID)
        {
            dal.DeleteByStatus(ID);
        }

        /// <summary>
        /// 进回收站
        /// </summary>
        /// <param name="where"></param>
        public void DeleteByStatus(string where)
        {
            dal.DeleteByStatus(where);
        }

        /// <summary>
        /// 从回收站还原
        /// </summary>
        /// <param name="ID"></param>
        public void UnDeleteByStatus(Guid ID)
        {
            dal.UnDeleteByStatus(ID);
        }

        /// <summary>
        /// 从回收站还原
        /// </summary>
        /// <param name="where"></param>
        public void UnDeleteByStatus(string where)
        {
            dal.UnDeleteByStatus(where);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.OprBugsInfo GetModel(Guid ID)
        {
            return dal.GetEntity(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.OprBugsInfo GetModel(string where)
        {
            return dal.GetEntity(where);
        }

        /// <summary>
        /// 得到一个列表
        /// </summary>
        public List<Model.OprBugsInfo> GetList(string strSQL)
        {
            return dal.GetList(strSQL);
        }

        #region bug模块
        /// <summary>
        /// 客户端请求收录Bug
        /// </summary>
        private static void ClientSendToServer(string serverUrl, DataType.send_bug.Send send)
        {
            //访问服务端get
            try
            {
                // Runs on its own thread, so any failure is caught and logged here; an unhandled
                // exception on that thread would end the process. The reply is typed as
                // send_includeurl.Get and discarded.
                NetIO request = new NetIO();
                request.ClientSendBug<DataType.send_includeurl.Get>(serverUrl, send, IOAction.send_bug);
            }
            catch (Exception ex)
            {
                Common.Logs.Error("发送错误日志错误", ex);
            }
        }
        #endregion

        /// <summary>
        /// Ex is not read in this overload; the report's content comes only from BugInfo. The
        /// method returns at once, before the report is sent.
        /// </summary>
        public static void Error(System.Exception Ex, Model.OprBugsInfo BugInfo)
        {
            string apiUrl = string.Empty;
            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.LoadXml(Properties.Resources.StaticConfig);
                // A missing bug/api node or url attribute throws inside the try, so the failure is
                // logged locally and the report is dropped without sending.
                System.Xml.XmlNode xnode = xmlDoc.SelectSingleNode("//config/bug//api");
                apiUrl = xnode.Attributes["url"].Value;

            }
            catch (System.Exception ex)
            {
                Common.Logs.Error("读取bug错误", ex);
                return;
            }


            DataType.send_bug.Send send = new DataType.send_bug.Send();
            send.BugInfo = BugInfo;

            // The delegate captures apiUrl and send. The new thread is a foreground thread, so the
            // process waits for the post to finish before exiting.
            ThreadStart operThread = delegate { BLL.OprBugs.ClientSendToServer(apiUrl, send); };
            Thread t = new Thread(operThread);
            t.Start();


        }

        /// <summary>
        /// Ex must be non-null, since its type, message and stack trace are read unconditionally.
        /// </summary>
        public static void Error(string Title, System.Exception Ex, Common.BugProduct bugProduct, string Reporter, params string[] Attr)
        {
            Model.OprBugsInfo m_obi=new OprBugsInfo ();
            m_obi.Product = bugProduct.ToString ();
            m_obi.Title = Title;
            m_obi.ExceptionType = Ex.GetType().FullName;
            m_obi.Message = Ex.Message;
            // Combines this assembly's version with the exception's stack trace in one string.
            m_obi.BugInfo = "版本:"+System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()+" 错误:"+Ex.StackTrace;
            m_obi.Reporter = Reporter;
            if (Attr != null)
            {

                // Attr values map by position onto properties Attr1, Attr2 and so on, so two
                // values set Attr1 and Attr2. A value beyond the last existing AttrN property
                // makes GetProperty return null, and the SetValue call then throws.
                for (int i = 1; i <= Attr.Length; i++)
                {
                    System.Reflection.PropertyInfo pro = m_obi.GetType().GetProperty("Attr" + i);
                    pro.SetValue(m_obi, Attr[i - 1], null);
                }
            }

            OprBugs.Error(Ex, m_obi);

        }

        #region bug模块
        /// <summary>
        /// 客户端请求收录Bug
        /// </summary>
        public string SeverGetBug(string data)
        {
            // Server side of the bug post: data is the JSON form of a send_bug.Send.
            DataType.send_bug.Get get = new DataType.send_bug.Get();
            try
            {

                // When StringPlus.IsNotNull rejects data, or the Send carries no BugInfo, nothing
                // is inserted, but a reply is still produced.
                if (StringPlus.IsNotNull(data))
                {

                    DataType.send_bug.Send send = Newtonsoft.Json.JsonConvert.DeserializeObject<DataType.send_bug.Send>(data);
                    Model.OprBugsInfo m_bugInfo = send.BugInfo;

                    if (m_bugInfo != null)
                    {
                        // A report arriving without an id gets a fresh Guid, and CreateTime is
                        // always overwritten with the server's clock.
                        if (m_bugInfo.id == Guid.Empty)
                        {
                            m_bugInfo.id = Guid.NewGuid();
                        }
                        m_bugInfo.CreateTime = DateTime.Now;

                        this.Insert(m_bugInfo);

                    }
                }
            }
            catch (System.Exception ex)
            {
                // Parse and insert failures are logged and swallowed, so the reply below is still
                // produced.
                Logs.Error("收录Bug", ex);
            }

            // IsSuccess is true on every path, whether or not a record was inserted.
            get.Result.IsSuccess = true;
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(get);
            return json;
        } 
        #endregion

        #endregion  ExtensionMethod
    }
}
