/*
 * Business-layer wrapper over DAL.QQUrl that forwards record reads and writes unchanged to the
 * DAL. It adds two extras: QQOpen, also passed straight through, and the static GetCountCode,
 * which builds an embeddable script tag for a site. No method validates input or catches
 * exceptions.
 */
using System;
using System.Collections.Generic;
using Model;
using Common;
using System.Data.SqlClient;

namespace BLL
{
	/// <summary> 
	/// 数据访问类:QQUrl
	///</summary>
	public class QQUrl
	{
		/// <summary>
		/// One DAL object per wrapper instance, shared by all its instance methods; the static
		/// GetCountCode does not use it.
		/// </summary>
		private readonly DAL.QQUrl dal=new DAL.QQUrl();
		public QQUrl()
		{}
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
            // The where text is passed on as written, so its content and quoting are the caller's
            // job.
            return dal.Exists(where);
        }

		/// <summary>
        /// 插入一条数据
        /// </summary>
        public void Insert(Model.QQUrl Entity)
        {
            dal.Insert(Entity);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.QQUrl Entity)
        {
            dal.Update(Entity);
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        public void Update(List<Model.QQUrl> list)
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

        /// <summary>
        /// Deletes by entity; the DAL decides which stored row it stands for.
        /// </summary>
        public void Delete(Model.QQUrl entity)
        {
            dal.Delete(entity);
        }


        /// <summary>
        /// 进回收站
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteByStatus(Guid ID)
        {
            // Reversed by UnDeleteByStatus with the same ID or condition.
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
        public Model.QQUrl GetModel(Guid ID)
        {
            // Backed by the DAL's GetEntity, with its result returned unchanged.
            return dal.GetEntity(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.QQUrl GetModel(string where)
        {
            return dal.GetEntity(where);
        }

        /// <summary>
        /// 得到一个列表
        /// </summary>
        public List<Model.QQUrl> GetList(string strSQL)
        {
            return dal.GetList(strSQL);
        }

        public bool QQOpen(string createUser, Guid urlID, int days, int openType,
            int QQPayType, string PayInfo)
        {
            // All six opening parameters go to the DAL as given, and the boolean it returns is
            // passed back unchanged.
            return dal.QQOpen(createUser, urlID, days, openType,QQPayType, PayInfo);
        }

        /// <summary>
        /// 显示QQ客服代码
        /// </summary>
        /// <returns></returns>
        public static string GetCountCode(string UrlID,string SiteUrl)
        {
            string result = "";

            string src = "http://" + SiteUrl + "/face.aspx?id=" + Uri.EscapeDataString(UrlID ?? string.Empty);
            // HTML-encoding the src keeps quotes and ampersands in it from ending the attribute
            // early; for example, & becomes &amp;.
            result = "<script language=\"JavaScript\" src=\"" + System.Net.WebUtility.HtmlEncode(src) + "\"></script>";

            return result;
        }

        #endregion  ExtensionMethod
	}
}
