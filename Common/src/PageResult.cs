/*
 * Holds one page of query results together with the paging figures: page index, page size and
 * total record count. It computes nothing, so callers must keep these values consistent.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 用于分页的实体
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PageResult<T> where T : new()
    {
        /// <summary>
        /// 当前页面的所显示的数据
        /// </summary>
        List<T> _PageList;
        public List<T> PageList
        {
            get { return _PageList; }
            set { _PageList = value; }
        }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int RecordCount { get; set; }
    }
}
