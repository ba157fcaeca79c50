/*
 * Maps Model.Log objects to and from the Log table, building each statement as SQL text and
 * running it through SQLData. The class keeps no state between calls. ID-based methods pass the
 * Guid's text through StringPlus.SafeStrN, while the where-based overloads splice the caller's
 * condition straight into the statement.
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
	/// 日志
	/// </summary>
	public class Log
    {
        public Log()
        { }
        //是否存在条目
        public bool Exists(Guid ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Log");
            strSql.Append(" where ID=" + StringPlus.SafeStrN(ID.ToString()) + "  ");
            return SQLData.ReturnValueZero(strSql.ToString()) != "0";
        }
        //是否存在条目
        public bool Exists(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Log");
            strSql.Append(" where " + where + "  ");
            // A match count other than "0" gives true, so this reports any number of matching
            // rows, not exactly one.
            return SQLData.ReturnValueZero(strSql.ToString()) != "0";
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Insert(Model.Log entity)
        {
            SQLData.ModelToDatabase(entity, "Log");
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.Log entity)
        {
            // The same ModelToDatabase call as Insert, so the helper alone decides between adding
            // and changing the row.
            SQLData.ModelToDatabase(entity, "Log");
        }
        /// <summary>
        /// 更新一组数据
        /// </summary>
        public void Update(List<Model.Log> list)
        {
            if (list != null && list.Count > 0)
            {
                // Items are updated one at a time in order; a null or empty list skips the loop,
                // and a failing item leaves later items unsaved.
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
            strSql.Append("delete from Log ");
            strSql.Append(" where ID=" + StringPlus.SafeStrN(ID.ToString()));
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        public void Delete(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Log ");
            strSql.Append(" where " + where);
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(Model.Log entity)
        {
            // Hard-deletes by the entity's id; a null entity throws NullReferenceException before
            // any SQL runs.
            this.Delete(entity.id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void DeleteByStatus(Guid ID)
        {
            // The Guid form leaves the soft-delete statement to SQLData.DeleteByStatus, while the
            // where form below writes its own "update Log set IsDel=1".
            SQLData.DeleteByStatus("Log", ID);
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        public void DeleteByStatus(string where)
        {
            string strSql = "update Log set IsDel=1 where " + where;
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 恢复删除
        /// </summary>
        public void UnDeleteByStatus(Guid ID)
        {
            SQLData.UnDeleteByStatus("Log", ID);
        }
        /// <summary>
        /// 按条件恢复
        /// </summary>
        public void UnDeleteByStatus(string where)
        {
            string strSql = "update Log set IsDel=0 where " + where;
            SQLData.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Log GetEntity(Guid ID)
        {
            string selectSql = "select top 1 * from Log where id=" + StringPlus.SafeStrN(ID.ToString());
            return SQLData.DatabaseToModel<Model.Log>(selectSql);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Log GetEntity(string where)
        {
            string selectSql = "select top 1 * from Log where " + where;
            // Only the first row returned is mapped; with no order by, several matches give no
            // fixed choice.
            return SQLData.DatabaseToModel<Model.Log>(selectSql);
        }
        /// <summary>
        /// 得到对象列表
        /// </summary>
        public List<Model.Log> GetList(string strSQL)
        {
            // strSQL must be a whole select statement, since it goes to the helper as-is rather
            // than after a where.
            return SQLData.DatabaseToModels<Model.Log>(strSQL);
        }
    }
}
