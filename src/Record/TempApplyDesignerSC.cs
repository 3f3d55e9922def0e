/*
 * Holds the filter fields read by TempApply._GetCriterion. Id arrays give exact membership, Like
 * strings give substring-or-id matching on referenced records, ApplyTitle gives an exact title,
 * and the AddTime pair gives a range whose end day counts in full. All members are virtual so a
 * subclass can override them.
 */
using LansumCommon;
using System;

namespace WelveNix.DBModel.Record
{
public class TempApplyDesignerSC : BaseSC
{
    //--------------[自动生成]下面区域请不要修改---------------
    #region === 添加字段 ===

    public virtual long?[] TempApplyIdArr { get; set; }
    public virtual long?[] AuditStateIdArr { get; set; }
    public virtual string MPAuditStateIdAuditStateNameLike { set; get; }
    public virtual long?[] ApplyIdArr { get; set; }
    public virtual string MPApplyIdLoginNameLike { set; get; }
    public virtual string ApplyTitle { get; set; }
    public virtual string ApplyTitleLike { get; set; }
    public virtual DateTime? AddTimeBegin { get; set; }
    public virtual DateTime? AddTimeEnd { get; set; }
    public virtual long?[] AuditorIdArr { get; set; }
    public virtual string MPAuditorIdLoginNameLike { set; get; }
    public virtual long?[] OrganizeIdArr { get; set; }
    public virtual string MPOrganizeIdOrganizeNameLike { set; get; }
    #endregion
}
}
