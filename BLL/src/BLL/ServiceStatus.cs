/*
 * Pass-through business layer for ServiceStatus records over DAL.ServiceStatus. Every method
 * issues one DAL call with its arguments unchanged and returns the DAL's answer directly, so any
 * exception from the data layer reaches the caller. Exists, Delete, the status changes and
 * GetModel each take either a Guid key or a condition string.
 */
using System;
using System.Collections.Generic;
using Model;

namespace BLL
{
	/// <summary> 
	/// 数据访问类:ServiceStatus
	///</summary>
	public class ServiceStatus
	{
		/// <summary>
		/// Built once per ServiceStatus instance and reused by all its methods.
		/// </summary>
		private readonly DAL.ServiceStatus dal=new DAL.ServiceStatus();
		public ServiceStatus()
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
            // The where string is not inspected or altered before the DAL receives it.
            return dal.Exists(where);
        }

		/// <summary>
        /// 插入一条数据
        /// </summary>
        public void Insert(Model.ServiceStatus Entity)
        {
            dal.Insert(Entity);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.ServiceStatus Entity)
        {
            dal.Update(Entity);
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        public void Update(List<Model.ServiceStatus> list)
        {
            // A whole list is handed over in one call; any batching happens in the DAL.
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
        /// Deletes by entity; the DAL decides how the record is found from it.
        /// </summary>
        public void Delete(Model.ServiceStatus entity)
        {
            dal.Delete(entity);
        }


        /// <summary>
        /// 进回收站
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteByStatus(Guid ID)
        {
            // Undone by UnDeleteByStatus with the same ID or condition.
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
        public Model.ServiceStatus GetModel(Guid ID)
        {
            // Backed by the DAL's GetEntity, with no check on what it returns.
            return dal.GetEntity(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.ServiceStatus GetModel(string where)
        {
            return dal.GetEntity(where);
        }

        /// <summary>
        /// 得到一个列表
        /// </summary>
        public List<Model.ServiceStatus> GetList(string strSQL)
        {
            // strSQL is forwarded verbatim, the same way as the where strings.
            return dal.GetList(strSQL);
        }

        #endregion  ExtensionMethod
	}
}
