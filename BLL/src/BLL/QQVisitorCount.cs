/*
 * Thin business-layer class that relays QQVisitorCount operations to DAL.QQVisitorCount, while its
 * entities are of type Model.QQVisitorCountInfo. Each method is a single DAL call with unchanged
 * arguments and result. Nothing is validated or caught, so DAL errors surface to the caller.
 * Lookups, deletes and status changes accept either a Guid ID or a condition string.
 */
using System;
using System.Collections.Generic;
using Model;

namespace BLL
{
	/// <summary> 
	/// 数据访问类:QQVisitorCount
	///</summary>
	public class QQVisitorCount
	{
		/// <summary>
		/// One DAL object per facade instance, held for the instance's lifetime.
		/// </summary>
		private readonly DAL.QQVisitorCount dal=new DAL.QQVisitorCount();
		public QQVisitorCount()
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
            // No escaping or checking of where happens here; it reaches the DAL exactly as passed.
            return dal.Exists(where);
        }

		/// <summary>
        /// 插入一条数据
        /// </summary>
        public void Insert(Model.QQVisitorCountInfo Entity)
        {
            dal.Insert(Entity);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.QQVisitorCountInfo Entity)
        {
            dal.Update(Entity);
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        public void Update(List<Model.QQVisitorCountInfo> list)
        {
            // The whole list goes to the DAL in one call; no per-item loop runs here.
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
        /// Entity-based delete: the DAL decides which stored record the object corresponds to.
        /// </summary>
        public void Delete(Model.QQVisitorCountInfo entity)
        {
            dal.Delete(entity);
        }


        /// <summary>
        /// 进回收站
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteByStatus(Guid ID)
        {
            // Status-based removal, which UnDeleteByStatus reverses with the same ID or condition.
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
        public Model.QQVisitorCountInfo GetModel(Guid ID)
        {
            // Calls GetEntity and hands back its result unchanged.
            return dal.GetEntity(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.QQVisitorCountInfo GetModel(string where)
        {
            return dal.GetEntity(where);
        }

        /// <summary>
        /// 得到一个列表
        /// </summary>
        public List<Model.QQVisitorCountInfo> GetList(string strSQL)
        {
            // strSQL travels to the DAL unaltered, like every condition string in this class.
            return dal.GetList(strSQL);
        }

        #endregion  ExtensionMethod
	}
}
