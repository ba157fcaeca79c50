/*
 * Handles the QQUrl table with the shared exists, save, hard-delete, IsDel soft-delete and fetch
 * methods through SQLData. QQOpen also calls the QQOpen stored procedure with the opening user,
 * URL key, day count, open type, payment type and payment reference. It turns the procedure's
 * string result into a bool, so the procedure decides what counts as success. The class keeps no
 * state between calls.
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
	/// 数据历史汇总表
	/// </summary>
	public class QQUrl
    {
        public QQUrl()
        { }
        //是否存在条目
        public bool Exists(Guid ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from QQUrl");
            strSql.Append(" where ID=" + StringPlus.SafeStrN(ID.ToString()) + "  ");
            // Any count other than "0" gives true.
            return SQLData.ReturnValueZero(strSql.ToString()) != "0";
        }
        //是否存在条目
        public bool Exists(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from QQUrl");
            strSql.Append(" where " + where + "  ");
            // The caller's where text follows " where " unchanged, so it must be a full condition.
            return SQLData.ReturnValueZero(strSql.ToString()) != "0";
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Insert(Model.QQUrl entity)
        {
            SQLData.ModelToDatabase(entity, "QQUrl");
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.QQUrl entity)
        {
            // Shares the ModelToDatabase call with Insert, so adding versus changing is decided by
            // the helper.
            SQLData.ModelToDatabase(entity, "QQUrl");
        }
        /// <summary>
        /// 更新一组数据
        /// </summary>
        public void Update(List<Model.QQUrl> list)
        {
            if (list != null && list.Count > 0)
            {
                // A null or empty list does nothing; items are otherwise updated in order, one
                // call each.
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
            strSql.Append("delete from QQUrl ");
            strSql.Append(" where ID=" + StringPlus.SafeStrN(ID.ToString()));
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        public void Delete(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from QQUrl ");
            strSql.Append(" where " + where);
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(Model.QQUrl entity)
        {
            // Hard-deletes by the entity's id; null throws NullReferenceException.
            this.Delete(entity.id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void DeleteByStatus(Guid ID)
        {
            SQLData.DeleteByStatus("QQUrl", ID);
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        public void DeleteByStatus(string where)
        {
            string strSql = "update QQUrl set IsDel=1 where " + where;
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 恢复删除
        /// </summary>
        public void UnDeleteByStatus(Guid ID)
        {
            SQLData.UnDeleteByStatus("QQUrl", ID);
        }
        /// <summary>
        /// 按条件恢复
        /// </summary>
        public void UnDeleteByStatus(string where)
        {
            string strSql = "update QQUrl set IsDel=0 where " + where;
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.QQUrl GetEntity(Guid ID)
        {
            string selectSql = "select top 1 * from QQUrl where id=" + StringPlus.SafeStrN(ID.ToString());
            return SQLData.DatabaseToModel<Model.QQUrl>(selectSql);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.QQUrl GetEntity(string where)
        {
            string selectSql = "select top 1 * from QQUrl where " + where;
            // Only the first returned row is mapped, and with no order by, which match that is is
            // not fixed by the query.
            return SQLData.DatabaseToModel<Model.QQUrl>(selectSql);
        }
        /// <summary>
        /// 得到对象列表
        /// </summary>
        public List<Model.QQUrl> GetList(string strSQL)
        {
            return SQLData.DatabaseToModels<Model.QQUrl>(strSQL);
        }
        /// <summary>
        /// 开通QQ统计
        /// </summary>
        /// <param name="createUser">创建用户</param>
        /// <param name="urlID">urlID</param>
        /// <param name="days">天数</param>
        /// <param name="openType">0是购买 1是试用</param>
        /// <param name="QQPayType">支付类型 0 微付通 1财付通</param>
        /// <param name="PayInfo">Payinfo 购买Id</param>
        /// <returns>是否成功</returns>
        public bool QQOpen(String createUser, Guid urlID, int days, int openType, int QQPayType, string PayInfo)
        {
            bool isTrue = false;
            // days, openType and QQPayType are int variables, so the SqlParameter(string, object)
            // constructor is used. Writing a literal 0 in their place would bind to the
            // SqlParameter(string, SqlDbType) overload instead, which sets a type, not a value.
            SqlParameter[] parameter = new SqlParameter[]{
                    new SqlParameter("@CreateUser",createUser),						
                    new SqlParameter("@UrlID",urlID),
                    new SqlParameter("@Days",days),
                    new SqlParameter("@OpenType",openType),
                    new SqlParameter("@QQPayType",QQPayType),
                    new SqlParameter("@PayInfo",PayInfo)};
            string result = SQLData.ExecuteSp("QQOpen", parameter);
            // Only the exact string "1" counts as success; "0", null, "true" or any other text all
            // return false.
            if (result == "1")
            {
                isTrue = true;
            }
            return isTrue;
        }
    }
}
