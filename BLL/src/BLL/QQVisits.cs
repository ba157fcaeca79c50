/*
 * Relays QQVisits record operations to DAL.QQVisits one call at a time. Arguments go through
 * unchanged, results come back unchanged, and no validation, caching or error handling sits in
 * between. Keyed operations have both a Guid overload and an overload taking a condition built by
 * the caller.
 */
using System;
using System.Collections.Generic;
using Model;

namespace BLL
{
	/// <summary> 
	/// 数据访问类:QQVisits
	///</summary>
	public class QQVisits
	{
		/// <summary>
		/// Each QQVisits facade owns a private DAL instance made at construction.
		/// </summary>
		private readonly DAL.QQVisits dal=new DAL.QQVisits();
		public QQVisits()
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
            // The caller writes the whole condition; this layer only passes it on.
            return dal.Exists(where);
        }

		/// <summary>
        /// 插入一条数据
        /// </summary>
        public void Insert(Model.QQVisits Entity)
        {
            dal.Insert(Entity);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.QQVisits Entity)
        {
            dal.Update(Entity);
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        public void Update(List<Model.QQVisits> list)
        {
            // The list goes to the DAL in one call; no per-item loop runs here.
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
        /// Removes by passing the entity itself; which row matches is the DAL's choice.
        /// </summary>
        public void Delete(Model.QQVisits entity)
        {
            dal.Delete(entity);
        }


        /// <summary>
        /// 进回收站
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteByStatus(Guid ID)
        {
            // Its counterpart, UnDeleteByStatus, accepts the same forms of key to undo it.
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
        public Model.QQVisits GetModel(Guid ID)
        {
            // Named GetModel here; the DAL method behind it is GetEntity.
            return dal.GetEntity(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.QQVisits GetModel(string where)
        {
            return dal.GetEntity(where);
        }

        /// <summary>
        /// 得到一个列表
        /// </summary>
        public List<Model.QQVisits> GetList(string strSQL)
        {
            // strSQL is passed verbatim, exactly like the where parameters.
            return dal.GetList(strSQL);
        }

        #endregion  ExtensionMethod
	}
}
