/*
 * Business-layer wrapper over DAL.QQPayment: every public method forwards its arguments unchanged
 * to one DAL call and returns the DAL's result. It adds no validation, caching or error handling,
 * so DAL exceptions reach the caller. Record operations come in pairs, taking either a Guid key or
 * a condition string written by the caller.
 */
using System;
using System.Collections.Generic;
using Model;

namespace BLL
{
	/// <summary> 
	/// 数据访问类:QQPayment
	///</summary>
	public class QQPayment
	{
		/// <summary>
		/// Each wrapper instance creates and keeps its own DAL object for its whole life.
		/// </summary>
		private readonly DAL.QQPayment dal=new DAL.QQPayment();
		public QQPayment()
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
            // The condition text reaches the DAL as written, so the caller composes it completely,
            // including any quoting.
            return dal.Exists(where);
        }

		/// <summary>
        /// 插入一条数据
        /// </summary>
        public void Insert(Model.QQPayment Entity)
        {
            dal.Insert(Entity);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.QQPayment Entity)
        {
            dal.Update(Entity);
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        public void Update(List<Model.QQPayment> list)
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
        /// Takes the whole entity and leaves to the DAL how the row is matched.
        /// </summary>
        public void Delete(Model.QQPayment entity)
        {
            dal.Delete(entity);
        }


        /// <summary>
        /// 进回收站
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteByStatus(Guid ID)
        {
            // Unlike Delete, these status methods have an undo pair, UnDeleteByStatus, which takes
            // the same key or condition.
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
        public Model.QQPayment GetModel(Guid ID)
        {
            // GetModel maps onto the DAL's GetEntity; for a missing key it returns whatever the
            // DAL returns.
            return dal.GetEntity(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.QQPayment GetModel(string where)
        {
            return dal.GetEntity(where);
        }

        /// <summary>
        /// 得到一个列表
        /// </summary>
        public List<Model.QQPayment> GetList(string strSQL)
        {
            // The parameter is named strSQL but is handed over exactly like the where strings
            // above.
            return dal.GetList(strSQL);
        }

        #endregion  ExtensionMethod
	}
}
