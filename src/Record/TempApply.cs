/*
 * Maps the TempApply table to an Entity Framework entity and gives it static query helpers plus
 * instance create and delete operations. Public methods pass straight through to protected
 * underscore methods. _GetCriterion turns a TempApplySC filter object into a predicate, and
 * _SearchAll combines it with eager loading of the four referenced records, default ordering and
 * optional paging. The search, count and lookup methods build on that query. Where a method allows
 * a null WelveNixDB, it opens its own context and disposes it before returning. On a supplied
 * context, Create and delete only stage changes, so the caller must call SaveChanges.
 */
using System;
using System.Linq;
using LansumCommon;
using Newtonsoft.Json;
using WelveNix.DBModel.Record;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json.Converters;
using WelveNix.DBModel;
using System.Data.Entity;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.Collections;
using System.Collections.Generic;

namespace WelveNix.DBModel.Record
{
[Table("[TempApply]")]
public class TempApply : BaseDB<TempApply, WelveNixDB>
{
    /// <summary>
    /// Default for cascade deletion. The constructor copies it into the inherited
    /// IsAllowCascadeDelete flag, so new instances start with cascade deletion off.
    /// </summary>
    private bool _IsAllowCascadeDelete = false;
    /// <summary>
    /// Runs _TempApply first so all four navigation Specified flags are true, then applies the
    /// cascade default.
    /// </summary>
    public TempApply()
    {
        _TempApply();
        this.IsAllowCascadeDelete = this._IsAllowCascadeDelete;
    }

    /// <summary>
    /// 查找所有
    /// </summary>
    /// <param name="sc"></param>
    /// <param name="dbContext"></param>
    /// <returns></returns>
    public static IList<TempApply> SearchAll(TempApplySC sc, WelveNixDB dbContext)
    {
        // ToArray runs the query at once, so the returned list holds loaded rows and no longer
        // depends on dbContext staying open.
        return _SearchAll(sc, dbContext).ToArray();
    }

    /// <summary>
    /// 获得include的相关数据
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public static IQueryable<TempApply> GetInclude(IQueryable<TempApply> list)
    {
        return _GetInclude(list);
    }

    public static TempApply SearchOne(TempApplySC sc, WelveNixDB dbContext)
    {
        return _SearchOne(sc, dbContext);
    }

    public static int CountAll(TempApplySC sc, WelveNixDB dbContext)
    {
        return _CountAll(sc, dbContext);
    }

    protected static Expression<Func<TempApply, bool>> GetCriterion(TempApplySC sc)
    {
        var predicate = _GetCriterion(sc);
        return predicate;
    }

    protected static IQueryable<TempApply> GetOrder(IQueryable<TempApply> list, TempApplySC sc)
    {
        return _GetOrder(list, sc);
    }

    /// <summary>
    /// 根据key查询对象是否存在
    /// </summary>
    /// <param name="key"></param>
    /// <param name="dbContext">数据上下文</param>
    /// <returns></returns>
    public static TempApply TryFind(long? key, WelveNixDB dbContext)
    {
        return _TryFind(key, dbContext);
    }



    public override void Create(WelveNixDB dbContext)
    {
        _Create(dbContext);
    }

    /// <summary>
    /// 获得新id
    /// </summary>
    /// <param name="dbContext">数据上下文</param>
    /// <returns></returns>
    public static long? NewId(WelveNixDB dbContext)
    {
        return _NewId(dbContext);
    }


    public override void Update(WelveNixDB dbContext)
    {
        _Update(dbContext);
    }

    public override void SetDefaultValue(WelveNixDB dbContext)
    {
        _SetDefaultValue(dbContext);
    }

    public override void Delete(WelveNixDB dbContext)
    {
        _Delete(dbContext);
    }

    public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
    {
        _LogicDelete(isCheck, cascadeDelete, dbContext);
    }

    /// <summary>
    /// 根据主键删除
    /// </summary>
    /// <param name="key"></param>
    /// <param name="dbContext"></param>
    public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
    {
        _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
    }

    public override void IsHaveSub(WelveNixDB dbContext)
    {
        _IsHaveSub(dbContext);
    }

    public override void IsValid(WelveNixDB dbContext)
    {
        _IsValid(dbContext);
    }


    #region === 基本属性 ===

    /// <summary>
    /// Identity key assigned by the database on insert, so it is null on an instance that has not
    /// been saved.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public long? TempApplyId { get; set; }

    #region === 外键属性 ===

    /// <summary>
    /// Each MP navigation property is paired by ForeignKey with the plain Id column declared after
    /// it. The filters in _GetCriterion read through these navigations, and _GetInclude loads all
    /// four.
    /// </summary>
    [ForeignKey("AuditStateId")]
    public DBModel.Record.AuditState MPAuditStateId { get; set; }

    /// <summary>
    /// Kept out of JSON, XML and the table mapping. The constructor sets it and its three sibling
    /// flags to true.
    /// </summary>
    [JsonIgnore]
    [System.Xml.Serialization.XmlIgnore]
    [NotMapped]
    public bool MPAuditStateIdSpecified { set; get; }

    public long? AuditStateId { get; set; }

    [ForeignKey("ApplyId")]
    public DBModel.Employee.EmployeeInfo MPApplyId { get; set; }

    [JsonIgnore]
    [System.Xml.Serialization.XmlIgnore]
    [NotMapped]
    public bool MPApplyIdSpecified { set; get; }

    public long? ApplyId { get; set; }

    [ForeignKey("AuditorId")]
    public DBModel.Employee.EmployeeInfo MPAuditorId { get; set; }

    [JsonIgnore]
    [System.Xml.Serialization.XmlIgnore]
    [NotMapped]
    public bool MPAuditorIdSpecified { set; get; }

    public long? AuditorId { get; set; }

    [ForeignKey("OrganizeId")]
    public DBModel.Organize.OrganizeInfo MPOrganizeId { get; set; }

    [JsonIgnore]
    [System.Xml.Serialization.XmlIgnore]
    [NotMapped]
    public bool MPOrganizeIdSpecified { set; get; }

    public long? OrganizeId { get; set; }

    /// <summary>
    /// 单据标题
    /// </summary>
    public string ApplyTitle { get; set; }

    /// <summary>
    /// 理由
    /// </summary>
    public string ApplyReason { get; set; }

    /// <summary>
    /// Serialized through JavascriptLongJsonConvert, while the long id columns above use the
    /// default converter.
    /// </summary>
    [JsonConverter(typeof(JavascriptLongJsonConvert))]
    public long? ApplyPerson { get; set; }

    /// <summary>
    /// 开始时间
    /// </summary>
    [JsonConverter(typeof(DateJsonConvert))]
    public DateTime? ApplyBeginTime { get; set; }

    /// <summary>
    /// 结束时间
    /// </summary>
    [JsonConverter(typeof(DateJsonConvert))]
    public DateTime? ApplyEndTime { get; set; }

    /// <summary>
    /// 添加时间
    /// </summary>
    [JsonConverter(typeof(DateTimeJsonConvert))]
    public DateTime? AddTime { get; set; }

    /// <summary>
    /// 审核时间
    /// </summary>
    [JsonConverter(typeof(DateTimeJsonConvert))]
    public DateTime? AuditTime { get; set; }

    #endregion
    #region === 默认值 ===

    protected void _SetDefaultValue(WelveNixDB dbContext)
    {
        // Fills AddTime only when it is missing, so a time set by the caller is kept. dbContext is
        // not read.
        this.AddTime = this.AddTime ?? DateTime.Now;
    }


    #endregion
    #endregion
    #region === 方法 ===

    #region === 构造函数 ===

    /// <summary>
    /// Called only from the constructor.
    /// </summary>
    private void _TempApply()
    {
        this.MPAuditStateIdSpecified = true;
        this.MPApplyIdSpecified = true;
        this.MPAuditorIdSpecified = true;
        this.MPOrganizeIdSpecified = true;
    }

    #endregion
    #region === 条件 ===

    /// <summary>
    /// Builds one expression by And-ing a block for each filled field of sc onto a
    /// PredicateExtensions.True seed. A field left null or empty adds no condition, so an empty sc
    /// filters nothing.
    /// </summary>
    protected static Expression<Func<TempApply, bool>> _GetCriterion(TempApplySC sc)
    {
        Expression<Func<TempApply, bool>> predicate = PredicateExtensions.True<TempApply>();

        // The text is used two ways. TypeHelper.GetArr derives ids from it, and a row matches if
        // its referenced id is among them or the referenced name contains the text. The Or group
        // starts from PredicateExtensions.False, so only these two branches count. The next three
        // blocks repeat this pattern for applicant, auditor and organization.
        if (!string.IsNullOrEmpty(sc.MPAuditStateIdAuditStateNameLike))
        {
            var orPredicate = PredicateExtensions.False<TempApply>();
            var tempArr = TypeHelper.GetArr<long?>(sc.MPAuditStateIdAuditStateNameLike);
            orPredicate = orPredicate.Or(t => tempArr.Contains(t.MPAuditStateId.AuditStateId));
            orPredicate = orPredicate.Or(t => t.MPAuditStateId.AuditStateName.Contains(sc.MPAuditStateIdAuditStateNameLike));
            predicate = predicate.And(orPredicate);
        }

        if (!string.IsNullOrEmpty(sc.MPApplyIdLoginNameLike))
        {
            var orPredicate = PredicateExtensions.False<TempApply>();
            var tempArr = TypeHelper.GetArr<long?>(sc.MPApplyIdLoginNameLike);
            orPredicate = orPredicate.Or(t => tempArr.Contains(t.MPApplyId.EmployeeInfoId));
            orPredicate = orPredicate.Or(t => t.MPApplyId.LoginName.Contains(sc.MPApplyIdLoginNameLike));
            predicate = predicate.And(orPredicate);
        }

        if (!string.IsNullOrEmpty(sc.MPAuditorIdLoginNameLike))
        {
            var orPredicate = PredicateExtensions.False<TempApply>();
            var tempArr = TypeHelper.GetArr<long?>(sc.MPAuditorIdLoginNameLike);
            orPredicate = orPredicate.Or(t => tempArr.Contains(t.MPAuditorId.EmployeeInfoId));
            orPredicate = orPredicate.Or(t => t.MPAuditorId.LoginName.Contains(sc.MPAuditorIdLoginNameLike));
            predicate = predicate.And(orPredicate);
        }

        if (!string.IsNullOrEmpty(sc.MPOrganizeIdOrganizeNameLike))
        {
            var orPredicate = PredicateExtensions.False<TempApply>();
            var tempArr = TypeHelper.GetArr<long?>(sc.MPOrganizeIdOrganizeNameLike);
            orPredicate = orPredicate.Or(t => tempArr.Contains(t.MPOrganizeId.OrganizeId));
            orPredicate = orPredicate.Or(t => t.MPOrganizeId.OrganizeName.Contains(sc.MPOrganizeIdOrganizeNameLike));
            predicate = predicate.And(orPredicate);
        }

        // The id list and the title text are Or-ed, not And-ed. With TempApplyIdArr holding 5 and
        // ApplyTitleLike set to leave, a row matches if its id is 5 or its title contains leave.
        // An empty id array is treated like null.
        if (!string.IsNullOrEmpty(sc.ApplyTitleLike) || (sc.TempApplyIdArr != null && sc.TempApplyIdArr.Length > 0))
        {
            var orPredicate = PredicateExtensions.False<TempApply>();
            if (sc.TempApplyIdArr != null && sc.TempApplyIdArr.Length > 0)
            {
                orPredicate = orPredicate.Or(t => sc.TempApplyIdArr.Contains(t.TempApplyId));
            }
            if (!string.IsNullOrEmpty(sc.ApplyTitleLike))
            {
                orPredicate = orPredicate.Or(t => t.ApplyTitle.Contains(sc.ApplyTitleLike));
            }
            predicate = predicate.And(orPredicate);
        }

        // Only null skips these array filters. A non-null empty array is still applied, and
        // Contains on it matches no row.
        if (sc.AuditStateIdArr != null)
        {
            predicate = predicate.And(t => sc.AuditStateIdArr.Contains(t.MPAuditStateId.AuditStateId));
        }

        if (sc.ApplyIdArr != null)
        {
            predicate = predicate.And(t => sc.ApplyIdArr.Contains(t.MPApplyId.EmployeeInfoId));
        }

        if (!string.IsNullOrEmpty(sc.ApplyTitle))
        {
            predicate = predicate.And(t => t.ApplyTitle == sc.ApplyTitle);
        }

        if (!string.IsNullOrEmpty(sc.ApplyTitle))
        {
            predicate = predicate.And(t => t.ApplyTitle == sc.ApplyTitle);
        }

        // The begin bound is inclusive and compares against the exact instant given.
        if (sc.AddTimeBegin.HasValue)
        {
            predicate = predicate.And(t => t.AddTime >= sc.AddTimeBegin);
        }

        if (sc.AddTimeEnd.HasValue)
        {
            // The end is moved to midnight after its day and compared with <, so the whole end day
            // counts. An end of day D at 15:30 becomes D+1 at 00:00, so a row added at 23:59 on D
            // still matches.
            DateTime TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
            predicate = predicate.And(t => t.AddTime < TempDate);
        }

        if (sc.AuditorIdArr != null)
        {
            predicate = predicate.And(t => sc.AuditorIdArr.Contains(t.MPAuditorId.EmployeeInfoId));
        }

        if (sc.OrganizeIdArr != null)
        {
            predicate = predicate.And(t => sc.OrganizeIdArr.Contains(t.MPOrganizeId.OrganizeId));
        }

        return predicate;
    }

    #endregion
    #region === 查询 ===

    /// <summary>
    /// Steps run in the order filter, order, page, because Skip and Take need the ordering before
    /// them to give stable pages. Returns a query that has not run yet and is tied to dbContext.
    /// </summary>
    protected static IQueryable<TempApply> _SearchAll(TempApplySC sc, WelveNixDB dbContext)
    {
        if (sc == null)
        {
            // A null sc is replaced by an empty one, which adds no filters.
            sc = new TempApplySC();
        }

        Expression<Func<TempApply, bool>> predicate = GetCriterion(sc);

        var list = GetInclude(dbContext.TempApply)
                   .Where(predicate);

        list = GetOrder(list, sc);

        if (sc.PageSize != null && sc.PageIndex != null)
        {
            // PageIndex counts from 1: PageIndex 3 with PageSize 20 skips 40 rows and returns rows
            // 41 to 60. Paging applies only when both values are set.
            list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
        }
        return list;
    }
    /// <summary>
    /// Eager-loads the four referenced records so results read after the query still carry them.
    /// _SearchAll and _TryFind both go through this method.
    /// </summary>
    protected static IQueryable<TempApply> _GetInclude(IQueryable<TempApply> list)
    {
        list = list.Include(t => t.MPAuditStateId);

        list = list.Include(t => t.MPApplyId);

        list = list.Include(t => t.MPAuditorId);

        list = list.Include(t => t.MPOrganizeId);

        return list;
    }


    protected static IQueryable<TempApply> _GetOrder(IQueryable<TempApply> list, TempApplySC sc)
    {
        // With no Sort, the newest AddTime comes first; otherwise the inherited BaseGetOrder
        // decides the order.
        if (string.IsNullOrEmpty(sc.Sort))
        {
            list = list.OrderByDescending(t => t.AddTime);
        }
        else
        {
            list = BaseGetOrder(list, sc);
        }

        return list;
    }

    /// <summary>
    /// Returns the first row of the filtered, ordered and paged query, or null when no row matches.
    /// </summary>
    protected static TempApply _SearchOne(TempApplySC sc, WelveNixDB dbContext = null)
    {
        if (dbContext == null)
        {
            // FirstOrDefault runs inside the using block, so the row and its includes are loaded
            // before the temporary context is disposed.
            using (WelveNixDB tempContext = new WelveNixDB())
            {
                return _SearchAll(sc, tempContext).FirstOrDefault();
            }
        }
        return _SearchAll(sc, dbContext).FirstOrDefault();
    }

    /// <summary>
    /// Counts with the same criterion as _SearchAll but without includes, ordering or paging, so
    /// PageSize and PageIndex do not limit the count.
    /// </summary>
    protected static int _CountAll(TempApplySC sc, WelveNixDB dbContext = null)
    {
        bool flag = false;

        if (sc == null)
        {
            sc = new TempApplySC();
        }

        if (dbContext == null)
        {
            flag = true;
            dbContext = new WelveNixDB();
        }
        try
        {
            var predicate = GetCriterion(sc);

            int result = dbContext.TempApply.Where(predicate).Count();

            return result;
        }
        finally
        {
            // flag marks a context this method created. A context passed in is left open for its
            // owner.
            if (flag)
            {
                dbContext.Dispose();
            }
        }
    }

    /// <summary>
    /// 逻辑删除
    /// </summary>
    /// <param name="dbContext"></param>
    protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
    {
        // With cascadeDelete set, no check runs; otherwise isCheck decides whether IsHaveSub is
        // called first. The removal stays staged on dbContext until the caller saves.
        if (cascadeDelete)
        {
        }
        else
        {
            if (isCheck)
            {
                this.IsHaveSub(dbContext);
            }
        }
        // The row is removed, whichever branch ran above.
        dbContext.Entry(this).State = EntityState.Deleted;
    }

    /// <summary>
    /// Has an empty body, so the isCheck path in _LogicDelete adds no condition.
    /// </summary>
    protected void _IsHaveSub(WelveNixDB dbContext)
    {
    }

    /// <summary>
    /// The next id is the current maximum plus one, so a maximum of 41 gives 42. On an empty table
    /// Max yields null, which is read as 0, so the result is 1.
    /// </summary>
    protected static long? _NewId(WelveNixDB dbContext = null)
    {
        bool flag = false;

        if (dbContext == null)
        {
            flag = true;
            dbContext = new WelveNixDB();
        }

        try
        {
            long maxId = dbContext.TempApply.Max(t => t.TempApplyId) ?? 0;

            return Convert.ToInt64(maxId + 1);
        }
        finally
        {
            if (flag)
            {
                dbContext.Dispose();
            }
        }
    }

    /// <summary>
    /// The key arrives as text. If DBTypeHelper.GetInt64 gives null, or no row has that id, the
    /// method does nothing.
    /// </summary>
    protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
    {
        long? id = DBTypeHelper.GetInt64(key);

        if (id != null)
        {
            // Looking the row up on the same dbContext keeps it tracked there, which the Deleted
            // state set by LogicDelete needs.
            TempApply item = TempApply.TryFind(id, dbContext);
            if (item != null)
            {
                // isCheck is false, so the sub-record check is skipped.
                item.LogicDelete(false, cascadeDelete, dbContext);
            }

        }

    }

    /// <summary>
    /// Loads the row with the given id, together with its four referenced records, or returns null
    /// when no row matches.
    /// </summary>
    protected static TempApply _TryFind(long? key, WelveNixDB dbContext = null)
    {
        bool flag = false;
        if (dbContext == null)
        {
            flag = true;
            dbContext = new WelveNixDB();
        }
        var list = GetInclude(dbContext.TempApply);
        TempApply result = list.FirstOrDefault(t => t.TempApplyId == key);

        // A context created here is disposed before the result is returned. A caller's context is
        // left open.
        if (flag)
        {
            dbContext.Dispose();
        }

        return result;
    }

    #endregion
    #region === 添加 ===

    protected void _Create(WelveNixDB dbContext)
    {
        // Defaults are set before the Add, so AddTime is filled in the inserted row.
        this.SetDefaultValue(dbContext);

        // Without a context, the row is inserted and saved at once. With a context it is only
        // added, and the caller's SaveChanges performs the insert.
        if (dbContext == null)
        {
            using (dbContext = new WelveNixDB())
            {
                dbContext.TempApply.Add(this);
                dbContext.SaveChanges();
            }
        }
        else
        {
            dbContext.TempApply.Add(this);
        }
    }

    #endregion
    #region === 修改 ===

    /// <summary>
    /// Has an empty body, so Update writes nothing itself.
    /// </summary>
    protected void _Update(WelveNixDB dbContext)
    {
    }

    #endregion
    #region === 删除 ===

    protected void _Delete(WelveNixDB dbContext)
    {
        // IsLogicDelete comes from the base class. When it is set, deletion goes through
        // LogicDelete with cascade on and no check; otherwise the entity is marked Deleted
        // directly. Both paths call dbContext.Entry, so dbContext must not be null.
        if (this.IsLogicDelete)
        {
            LogicDelete(false, true, dbContext);
        }
        else
        {
            dbContext.Entry<TempApply>(this).State = System.Data.Entity.EntityState.Deleted;
        }
    }

    #endregion
    #region === 逻辑验证 ===

    /// <summary>
    /// 判断记录是否符合逻辑
    /// </summary>
    /// <param name="dbContext"></param>
    protected void _IsValid(WelveNixDB dbContext)
    {

    }


    #endregion
    #endregion

}
}
