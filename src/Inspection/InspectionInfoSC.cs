/*
 * Carries search criteria for inspection records: nullable id arrays, name text, an add-time range
 * and text filters on related type, organize, interval and employee fields. The base constructor
 * seeds a predicate that excludes soft-deleted rows.
 */
using System;
using LansumCommon;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using LansumCommon.Json;
using WelveNix.DBModel.Employee;
using WelveNix.DBModel.Organize;
/// <summary>
/// SC类
/// </summary>
namespace WelveNix.DBModel.Inspection
{
    /// <summary>
    /// Adds no members of its own, so it carries the inherited criteria and default predicate
    /// unchanged.
    /// </summary>
    public class InspectionInfoSC : InspectionInfoDesignerSC
    {
    }
    public class InspectionInfoDesignerSC : BaseSC
    {
        #region 设计器专用类 public属性
        #region 可扩展的查询条件，你也可以扩展BaseSC类，删除_定义

        /// <summary>
        /// Internal, so callers outside this assembly cannot replace the soft-delete filter.
        /// </summary>
        internal Expression<Func<InspectionInfo, bool>> DefaultWhere;
         public virtual long?[] InspectionInfoIdArr{get;set;}
         public virtual long?[] InspectionTypeIdArr{get;set;}
         public virtual string MPInspectionTypeIdInspectionTypeNameLike{get;set;}
         public virtual long?[] OrganizeIdArr{get;set;}
         public virtual string MPOrganizeIdOrganizeNameLike{get;set;}
         public virtual string InspectionName{get;set;}
         public virtual string InspectionNameLike{get;set;}
         /// <summary>
         /// Nullable, so either bound of the add-time range can be left unset.
         /// </summary>
         public virtual DateTime? AddTimeBegin{get;set;}
         public virtual DateTime? AddTimeEnd{get;set;}
         public virtual long?[] InspectionIntervalIdArr{get;set;}
         public virtual string MPInspectionIntervalIdInspectionIntervalNameLike{get;set;}
         public virtual long?[] EmployeeInfoIdArr{get;set;}
         public virtual string MPEmployeeInfoIdLoginNameLike{get;set;}
        #endregion //查询条件
        public InspectionInfoDesignerSC()
        {
            // Every new instance starts with this filter, so only rows whose DeleteTime is null
            // match by default.
            DefaultWhere = t=>t.DeleteTime == null;
        }

        #endregion //public属性
    }
}
