/*
 * Describes one trend tool on a page as a flat record, and tools form a tree through ParentID.
 * Each tool carries its item settings, template and rendered HTML, status, filter function, save
 * flag, times and display order.
 */
using System;

namespace Lottery.Entity.TrendTool
{
    /// <summary>
    /// A trend tool of a page; a child tool names its parent in ParentID.
    /// </summary>
    public class TrendToolInfo
    {
        public int Id { get; set; }

        public string ToolName { get; set; }

        public string Title { get; set; }

        public string Remark { get; set; }

        public int PageID { get; set; }

        /// <summary>
        /// A new instance has 0 here, and the class itself gives no value a special meaning.
        /// </summary>
        public int ParentID { get; set; }

        public string ItemValue { get; set; }

        public FilterCodeType FilterCodeType { get; set; }

        public int ItemCount { get; set; }

        public int IndexStart { get; set; }

        public int IndexEnd { get; set; }

        public string TemplateHTML { get; set; }

        public string HTML { get; set; }

        public FilterStatus Status { get; set; }

        public FilterType FilterFunEnum { get; set; }

        public bool IsSaveData { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime LastUpdate { get; set; }

        public int ToolOrder { get; set; }
    }
}
