/*
 * Handles the MessageSend table, one row per sent message, with the same set of methods as the
 * other tables, all running through SQLData. An extra Insert overload creates a message by calling
 * the AddMessage stored procedure with named parameters, including a condition that selects users,
 * instead of mapping a MessageSendInfo object. The class keeps no state, so the entity methods and
 * the procedure call do not depend on each other's order.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
//引用
using Common;
using Model;
using Data;

namespace DAL
{
    /// <summary>
	/// 消息发送表
	/// </summary>
	public class MessageSend
    {
        public MessageSend()
        { }
        //是否存在条目
        public bool Exists(Guid ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from MessageSend");
            strSql.Append(" where ID=" + StringPlus.SafeStrN(ID.ToString()) + "  ");
            // Any count other than "0" counts as present, so duplicate rows still give true.
            return SQLData.ReturnValueZero(strSql.ToString()) != "0";
        }
        //是否存在条目
        public bool Exists(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from MessageSend");
            strSql.Append(" where " + where + "  ");
            // The where text is appended right after " where ", so it must be a complete condition
            // without that keyword.
            return SQLData.ReturnValueZero(strSql.ToString()) != "0";
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Insert(MessageSendInfo entity)
        {
            SQLData.ModelToDatabase(entity, "MessageSend");
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(MessageSendInfo entity)
        {
            // The identical ModelToDatabase call as Insert, so adding versus changing is settled
            // inside SQLData.
            SQLData.ModelToDatabase(entity, "MessageSend");
        }
        /// <summary>
        /// 更新一组数据
        /// </summary>
        public void Update(List<MessageSendInfo> list)
        {
            if (list != null && list.Count > 0)
            {
                // Items are saved one call each in list order; an exception on one item stops the
                // loop, and later items are not attempted.
                for (int i = 0; i < list.Count; i++)
                {
                    Update(list[i]);
                }
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(Guid ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from MessageSend ");
            strSql.Append(" where ID=" + StringPlus.SafeStrN(ID.ToString()));
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        public void Delete(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from MessageSend ");
            strSql.Append(" where " + where);
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(MessageSendInfo entity)
        {
            // Hard-deletes by the entity's ID; a null entity throws before any SQL is built.
            this.Delete(entity.ID);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void DeleteByStatus(Guid ID)
        {
            SQLData.DeleteByStatus("MessageSend", ID);
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        public void DeleteByStatus(string where)
        {
            string strSql = "update MessageSend set IsDel=1 where " + where;
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 恢复删除
        /// </summary>
        public void UnDeleteByStatus(Guid ID)
        {
            SQLData.UnDeleteByStatus("MessageSend", ID);
        }
        /// <summary>
        /// 按条件恢复
        /// </summary>
        public void UnDeleteByStatus(string where)
        {
            string strSql = "update MessageSend set IsDel=0 where " + where;
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.MessageSendInfo GetEntity(Guid ID)
        {
            string selectSql = "select top 1 * from MessageSend where id=" + StringPlus.SafeStrN(ID.ToString());
            return SQLData.DatabaseToModel<Model.MessageSendInfo>(selectSql);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.MessageSendInfo GetEntity(string where)
        {
            string selectSql = "select top 1 * from MessageSend where " + where;
            // Returns at most one mapped row; with no order by, the query does not fix which match
            // is chosen.
            return SQLData.DatabaseToModel<Model.MessageSendInfo>(selectSql);
        }
        /// <summary>
        /// 得到对象列表
        /// </summary>
        public List<Model.MessageSendInfo> GetList(string strSQL)
        {
            return SQLData.DatabaseToModels<Model.MessageSendInfo>(strSQL);
        }

        #region 扩展方法
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="ID">id</param>
        /// <param name="Sender">发件人</param>
        /// <param name="Receiver">收件人</param>
        /// <param name="CreateTime">创建时间</param>
        /// <param name="Title">标题</param>
        /// <param name="Message">消息内容</param>
        /// <param name="FileUrl">文件地址</param>
        /// <param name="UserWhere">取出用户的条件</param>
        /// <param name="SiteID">栏目ID</param>
        public void Insert(Guid ID, string Sender, string Receiver, DateTime CreateTime, string Title, string Message, string FileUrl, string UserWhere, Guid SiteID)
        {
            // Every value goes to AddMessage as a named SqlParameter rather than being spliced
            // into SQL text, so UserWhere reaches the procedure as a plain string value. A null
            // string argument leaves that parameter's Value null, which SqlClient does not send,
            // so the procedure sees it as not supplied rather than as SQL NULL.
            SqlParameter[] parameter = new SqlParameter[]{
                    new SqlParameter("@UserWhere",UserWhere),						
                    new SqlParameter("@ID",ID),
                    new SqlParameter("@Sender",Sender),
                    new SqlParameter("@Receiver",Receiver),
                    new SqlParameter("@CreateTime",CreateTime),
                    new SqlParameter("@Title",Title),
                    new SqlParameter("@Message",Message),
                    new SqlParameter("@FileUrl",FileUrl),
                    new SqlParameter("@SiteID",SiteID)};
            // The string that ExecuteSp returns is discarded, so the caller gets no result from
            // this method.
            SQLData.ExecuteSp("AddMessage", parameter);
        }
        #endregion
        
    }
}
