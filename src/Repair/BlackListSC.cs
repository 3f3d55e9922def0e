/*
 * Holds the search criteria BlackList queries read: an id list and an add-time range, on top of
 * the paging and sort values inherited from BaseSC.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;
using LansumCommon;

namespace WelveNix.DBModel.Repair
{
    /// <summary>
    /// Empty criteria, as created when a null sc is passed, filter nothing out.
    /// </summary>
    public class BlackListSC:BlackListDesignerSC
    {
        public BlackListSC()
        {
        }
    }
    /// <summary>
    /// 只能在BlackList类中预留的部分中修改代码
    /// </summary>
    public class BlackListDesignerSC : BaseSC
    {
        /// <summary>
        /// 自增主键
        /// </summary>
        public virtual long?[] IdArr { get; set; }
    

        /// <summary>
        /// 添加时间
        /// </summary>
        public virtual DateTime? AddTimeBegin { get; set; }
    
        /// <summary>
        /// 添加时间
        /// </summary>
        public virtual DateTime? AddTimeEnd { get; set; }
    
    }
}
