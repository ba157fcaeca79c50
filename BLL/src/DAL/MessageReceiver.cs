/*
 * Manages the MessageReceiver table, one row per receiver of a message, through SQLData, with the
 * same exists, save, hard-delete, IsDel soft-delete and fetch operations as the other tables. Two
 * extra methods work as a pair on the IsSend flag: NoReadCount counts a user's rows still at
 * IsSend=0 and not deleted, and Update(string) sets IsSend=1 on all of that user's rows. So
 * calling Update(userName) brings that user's NoReadCount to zero.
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
	/// 消息接受表
	/// </summary>
	public class MessageReceiver
    {
        public MessageReceiver()
        { }
        //是否存在条目
        public bool Exists(Guid ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from MessageReceiver");
            strSql.Append(" where ID=" + StringPlus.SafeStrN(ID.ToString()) + "  ");
            // Any count other than "0" gives true, so one matching row and several both count as
            // present.
            return SQLData.ReturnValueZero(strSql.ToString()) != "0";
        }
        //是否存在条目
        public bool Exists(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from MessageReceiver");
            strSql.Append(" where " + where + "  ");
            return SQLData.ReturnValueZero(strSql.ToString()) != "0";
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Insert(MessageReceiverInfo entity)
        {
            SQLData.ModelToDatabase(entity, "MessageReceiver");
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(MessageReceiverInfo entity)
        {
            // Goes through the same ModelToDatabase call as Insert; the helper decides whether
            // this adds or changes a row.
            SQLData.ModelToDatabase(entity, "MessageReceiver");
        }
        /// <summary>
        /// 更新一组数据
        /// </summary>
        public void Update(List<MessageReceiverInfo> list)
        {
            if (list != null && list.Count > 0)
            {
                // Each item is saved by its own call in list order; a null or empty list does
                // nothing.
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
            strSql.Append("delete from MessageReceiver ");
            strSql.Append(" where ID=" + StringPlus.SafeStrN(ID.ToString()));
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        public void Delete(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from MessageReceiver ");
            strSql.Append(" where " + where);
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(MessageReceiverInfo entity)
        {
            // Uses the entity's ID property for a hard delete; the entity must not be null.
            this.Delete(entity.ID);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void DeleteByStatus(Guid ID)
        {
            // Soft delete: the row stays and only its IsDel flag changes, so UnDeleteByStatus can
            // restore it.
            SQLData.DeleteByStatus("MessageReceiver", ID);
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        public void DeleteByStatus(string where)
        {
            string strSql = "update MessageReceiver set IsDel=1 where " + where;
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 恢复删除
        /// </summary>
        public void UnDeleteByStatus(Guid ID)
        {
            SQLData.UnDeleteByStatus("MessageReceiver", ID);
        }
        /// <summary>
        /// 按条件恢复
        /// </summary>
        public void UnDeleteByStatus(string where)
        {
            string strSql = "update MessageReceiver set IsDel=0 where " + where;
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.MessageReceiverInfo GetEntity(Guid ID)
        {
            string selectSql = "select top 1 * from MessageReceiver where id=" + StringPlus.SafeStrN(ID.ToString());
            return SQLData.DatabaseToModel<Model.MessageReceiverInfo>(selectSql);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.MessageReceiverInfo GetEntity(string where)
        {
            string selectSql = "select top 1 * from MessageReceiver where " + where;
            return SQLData.DatabaseToModel<Model.MessageReceiverInfo>(selectSql);
        }
        /// <summary>
        /// 得到对象列表
        /// </summary>
        public List<Model.MessageReceiverInfo> GetList(string strSQL)
        {
            return SQLData.DatabaseToModels<Model.MessageReceiverInfo>(strSQL);
        }
        /// <summary>
        /// 用户登录更新
        /// </summary>
        /// <param name="userName">用户名</param>
        public void Update(String userName)
        {
            // Flags every row for this receiver, soft-deleted ones included, since IsDel is not
            // checked. Example: a user with three unsent, undeleted rows has NoReadCount 3 before
            // this call and 0 after it. A bare null argument does not compile, because it fits the
            // entity, list and string overloads equally.
            String strSql = "update MessageReceiver set IsSend=1 where Receiver=" + StringPlus.SafeStrN(userName);
            SQLData.ExecuteNonQuery(strSql);
        }
        /// <summary>
        /// 读取未读点条数
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <returns></returns>
        public int NoReadCount(string UserName)
        {
            String strSql = "select count(id) from MessageReceiver where IsSend=0 and IsDel=0 and Receiver=" + StringPlus.SafeStrN(UserName);
            // The count string goes through int.Parse, which throws FormatException if SQLData
            // returns anything that is not an integer string.
            return int.Parse(SQLData.ReturnValueZero(strSql));
        }

        
    }
}
