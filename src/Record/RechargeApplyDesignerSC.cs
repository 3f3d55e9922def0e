/*
 * Holds the optional filters that RechargeApply._GetCriterion turns into a query, where a null
 * member adds no condition. Sort and paging settings are inherited from BaseSC.
 */
using System;
using System.Linq.Expressions;


namespace WelveNix.DBModel.Record
{
    public class RechargeApplyDesignerSC : BaseSC
    {
        public virtual long?[] RelIdArr { get; set; }
        public virtual long?[] AuditStateIdArr { get; set; }
        public virtual string MPAuditStateIdAuditStateNameLike { get; set; }
        public virtual long?[] ApplyIdArr { get; set; }
        public virtual string MPApplyIdLoginNameLike { get; set; }
        public virtual DateTime? AddTimeBegin { get; set; }
        /// <summary>
        /// The end day is included whole, because the search moves this value to the next midnight.
        /// </summary>
        public virtual DateTime? AddTimeEnd { get; set; }
        public virtual long?[] AuditorIdArr { get; set; }
        public virtual string MPAuditorIdLoginNameLike { get; set; }

    }
}
