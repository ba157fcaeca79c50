/*
 * Business-layer front for GetPassword records that relays each call to DAL.GetPassword with the
 * same arguments and returns its result. It adds no validation, caching or exception handling.
 * Operations are offered both by Guid ID and by a condition string the caller writes.
 */
using System;
using System.Collections.Generic;
using Model;

namespace BLL
{
	/// <summary> 
	/// 数据访问类:GetPassword
	///</summary>
	public class GetPassword
	{
		/// <summary>
		/// Each GetPassword front object creates its own DAL instance and keeps it.
		/// </summary>
		private readonly DAL.GetPassword dal=new DAL.GetPassword();
		public GetPassword()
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
            // The condition goes to the DAL exactly as given, so its content and quoting are the
            // caller's job.
            return dal.Exists(where);
        }

		/// <summary>
        /// 插入一条数据
        /// </summary>
        public void Insert(Model.GetPassword Entity)
        {
            dal.Insert(Entity);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.GetPassword Entity)
        {
            dal.Update(Entity);
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        public void Update(List<Model.GetPassword> list)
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
        /// Passes the whole entity; the DAL determines which stored record it stands for.
        /// </summary>
        public void Delete(Model.GetPassword entity)
        {
            dal.Delete(entity);
        }


        /// <summary>
        /// 进回收站
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteByStatus(Guid ID)
        {
            // Paired with UnDeleteByStatus, which accepts the same ID or condition to reverse the
            // change.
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
        public Model.GetPassword GetModel(Guid ID)
        {
            // Delegates to GetEntity; whatever the DAL returns for an unknown ID comes back
            // unchanged.
            return dal.GetEntity(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.GetPassword GetModel(string where)
        {
            return dal.GetEntity(where);
        }

        /// <summary>
        /// 得到一个列表
        /// </summary>
        public List<Model.GetPassword> GetList(string strSQL)
        {
            // strSQL is handed over unchanged, like the where arguments.
            return dal.GetList(strSQL);
        }

        #endregion  ExtensionMethod
	}
}
