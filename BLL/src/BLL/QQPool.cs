/*
 * Business-layer facade for QQPool records: each public method makes exactly one call on a
 * DAL.QQPool instance with the same arguments and returns what that call returns. There are no
 * checks, caching or exception handling in between. Most operations exist twice, once keyed by
 * Guid and once by a condition string written by the caller.
 */
using System;
using System.Collections.Generic;
using Model;

namespace BLL
{
	/// <summary> 
	/// 数据访问类:QQPool
	///</summary>
	public class QQPool
	{
		/// <summary>
		/// Created with the facade, so each QQPool object has its own DAL instance.
		/// </summary>
		private readonly DAL.QQPool dal=new DAL.QQPool();
		public QQPool()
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
            // The where text is handed to the DAL untouched; the caller owns its full content and
            // quoting.
            return dal.Exists(where);
        }

		/// <summary>
        /// 插入一条数据
        /// </summary>
        public void Insert(Model.QQPool Entity)
        {
            dal.Insert(Entity);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.QQPool Entity)
        {
            dal.Update(Entity);
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        public void Update(List<Model.QQPool> list)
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
        /// Identifies the record through the entity object itself; matching is left to the DAL.
        /// </summary>
        public void Delete(Model.QQPool entity)
        {
            dal.Delete(entity);
        }


        /// <summary>
        /// 进回收站
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteByStatus(Guid ID)
        {
            // Paired with UnDeleteByStatus below, which takes the same kind of key or condition to
            // reverse it.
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
        public Model.QQPool GetModel(Guid ID)
        {
            // Reads go through the DAL's GetEntity, and the result is returned as is, including
            // whatever the DAL yields for no match.
            return dal.GetEntity(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.QQPool GetModel(string where)
        {
            return dal.GetEntity(where);
        }

        /// <summary>
        /// 得到一个列表
        /// </summary>
        public List<Model.QQPool> GetList(string strSQL)
        {
            // strSQL is forwarded exactly as the where strings are.
            return dal.GetList(strSQL);
        }

        #endregion  ExtensionMethod
	}
}
