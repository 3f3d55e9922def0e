/*
 * Maps the OrganizeInfo table as an Entity Framework entity with links to a city, a state, a type
 * and a parent organization, and provides its query, create and delete routines. Searches build a
 * predicate from an OrganizeInfoSC, eager-load the city, state and type, then sort and optionally
 * page. The DefaultWhere that every OrganizeInfoDesignerSC sets in its constructor is always ANDed
 * in, so searches and counts skip rows whose DeleteTime is set. Deletion is normally logical: it
 * stamps DeleteTime, either after logically deleting rows in seven related sets or after checking
 * that none exist. Create fills missing times and a max-plus-one id before adding the entity to
 * the context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using LansumCommon;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Data.Entity;
using WelveNix.DBModel.Record;

namespace WelveNix.DBModel.Organize
{
  /// <summary>
  /// 组织机构(OrganizeInfo)实体.
  /// </summary>
  [Table("[OrganizeInfo]")]
  public class OrganizeInfo : BaseDB<OrganizeInfo, WelveNixDB>
  {
    

    /// <summary>
    /// 组织机构编号 默认生成方式：NULL.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public long? OrganizeId { get; set; }

    /// <summary>
    /// 城市编号.
    /// </summary>
    [ForeignKey("CityId")]
    public WelveNix.DBModel.Area.CityInfo MPCityId { get; set; }
    /// <summary>
    /// Follows the XmlSerializer XxxSpecified convention: this flag decides whether MPCityId is
    /// written. The constructor sets it true, and it is neither stored nor sent as JSON.
    /// </summary>
    [JsonIgnore]
    [XmlIgnore]
    [NotMapped]
    public bool MPCityIdSpecified { get; set; }
    /// <summary>
    /// Scalar key column named by the ForeignKey attribute on MPCityId; the two describe the same
    /// relation.
    /// </summary>
    public long? CityId { get; set; }

    /// <summary>
    /// 组织状态编号 1正常 2停止营业.
    /// </summary>
    [ForeignKey("OrganizeStateId")]
    public OrganizeState MPOrganizeStateId { get; set; }
    [JsonIgnore]
    [XmlIgnore]
    [NotMapped]
    public bool MPOrganizeStateIdSpecified { get; set; }
    public long? OrganizeStateId { get; set; }

    /// <summary>
    /// 组织类型编号 1灌装中心 2自营大厅 3加盟店 4直营自提站 5委托经营站 6回收站.
    /// </summary>
    [ForeignKey("OrganizeTypeId")]
    public OrganizeType MPOrganizeTypeId { get; set; }
    [JsonIgnore]
    [XmlIgnore]
    [NotMapped]
    public bool MPOrganizeTypeIdSpecified { get; set; }
    public long? OrganizeTypeId { get; set; }

    /// <summary>
    /// 经度  提供前台接收和返回经纬度数值.
    /// </summary>
    public string Lng { get; set; }

    /// <summary>
    /// 纬度  提供前台接收和返回经纬度数值.
    /// </summary>
    public string Lat { get; set; }

    /// <summary>
    /// 搜索文本  接收前台标记后代码翻译为经纬度存储.
    /// </summary>
    public string OrganizeAddress { get; set; }

    /// <summary>
    /// 组织名称 备份.
    /// </summary>
    public string OrganizeName { get; set; }

    /// <summary>
    /// 门店电话.
    /// </summary>
    public string OrganizePhone { get; set; }

    /// <summary>
    /// 组织简介.
    /// </summary>
    public string OrganizeIntroduction { get; set; }

    /// <summary>
    /// 等级 树中的第x级,从1开始.
    /// </summary>
    [JsonConverter(typeof(JavascriptLongJsonConvert))]
    public long? NavLevel { get; set; }

    /// <summary>
    /// 父级组织.
    /// </summary>
    [JsonConverter(typeof(JavascriptLongJsonConvert))]
    public long? ParentId { get; set; }

    /// <summary>
    /// 添加时间 默认生成方式：getdate().
    /// </summary>
    [JsonConverter(typeof(DateTimeJsonConvert))]
    public DateTime? AddTime { get; set; }

    /// <summary>
    /// 更新时间.
    /// </summary>
    [JsonConverter(typeof(DateTimeJsonConvert))]
    public DateTime? UpdateTime { get; set; }

    /// <summary>
    /// 删除时间.
    /// </summary>
    [JsonConverter(typeof(DateTimeJsonConvert))]
    public DateTime? DeleteTime { get; set; }

    /// <summary>
    /// 自动充值.
    /// </summary>
    public bool? AutoRecharge { get; set; }

    /// <summary>
    /// 兑换比率.
    /// </summary>
    [JsonConverter(typeof(Decimal2Convert))]
    public decimal? ExchangeRate { get; set; }

    /// <summary>
    /// 需要管理员.
    /// </summary>
    public bool? NeedManager { get; set; }

    /// <summary>
    /// 二维码版本.
    /// </summary>
    [JsonConverter(typeof(JavascriptLongJsonConvert))]
    public long? QRVersion { get; set; }

    #region 手动添加

    /// <summary>
    /// Copied into the inherited IsAllowCascadeDelete by the constructor, so new instances start
    /// with cascade delete off.
    /// </summary>
    private bool _IsAllowCascadeDelete = false;

    /// <summary>
    /// NotMapped, so it is never read from or written to the table and exists only on the object.
    /// </summary>
    [NotMapped]
    public string Admintor { get; set; }

    /// <summary>
    /// Self-reference through ParentId. _GetInclude does not include it, so searches do not
    /// eager-load the parent.
    /// </summary>
    [ForeignKey("ParentId")]
    public OrganizeInfo MPParentId { get; set; }

    [NotMapped]
    public int UserCount { get; set; }

    /// <summary>
    /// Fills only values that are still null, so times and ids set by the caller are kept. NewId
    /// may query the database for the current maximum id.
    /// </summary>
    protected void _SetDefaultValue(WelveNixDB dbContext)
    {
      //设置当前时间属性
      AddTime = AddTime ?? DateTime.Now;
      UpdateTime = UpdateTime ?? DateTime.Now;
      //设置ID属性
      OrganizeId = OrganizeId ?? NewId(dbContext);
    }

    /// <summary>
    /// 构造器
    /// </summary>
    public OrganizeInfo()
    {
      // Runs before IsAllowCascadeDelete is set, so every new instance starts with all three
      // Specified flags true.
      _OrganizeInfo();
      IsAllowCascadeDelete = _IsAllowCascadeDelete;
    }
    #endregion

    /// <summary>
    /// ToArray runs the query at once, while dbContext is still open, and returns loaded entities
    /// rather than a deferred query.
    /// </summary>
    public static IList<OrganizeInfo> SearchAll(OrganizeInfoSC sc, WelveNixDB dbContext)
    {
      return _SearchAll(sc, dbContext).ToArray();
    }

    public static IQueryable<OrganizeInfo> GetInclude(IQueryable<OrganizeInfo> list)
    {
      return _GetInclude(list);
    }

    public static OrganizeInfo SearchOne(OrganizeInfoSC sc, WelveNixDB dbContext)
    {
      return _SearchOne(sc, dbContext);
    }

    public static int CountAll(OrganizeInfoSC sc, WelveNixDB dbContext)
    {
      return _CountAll(sc, dbContext);
    }

    /// <summary>
    /// Shared by _SearchAll and _CountAll, so a count uses the same filters as the matching search,
    /// minus paging.
    /// </summary>
    protected static Expression<Func<OrganizeInfo, bool>> GetCriterion(OrganizeInfoSC sc)
    {
      return _GetCriterion(sc);
    }

    protected static IQueryable<OrganizeInfo> GetOrder(IQueryable<OrganizeInfo> list, OrganizeInfoSC sc)
    {
      return _GetOrder(list, sc);
    }

    public static OrganizeInfo TryFind(long? key, WelveNixDB dbContext)
    {
      return _TryFind(key, dbContext);
    }

    public override void Create(WelveNixDB dbContext)
    {
      _Create(dbContext);
    }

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
    /// The key arrives as text and is parsed in _DeleteByPrimaryKey; unparsable or unknown keys do
    /// nothing.
    /// </summary>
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

    #region 手动添加

    private void _OrganizeInfo()
    {
      MPCityIdSpecified = true;
      MPOrganizeStateIdSpecified = true;
      MPOrganizeTypeIdSpecified = true;
    }

    /// <summary>
    /// Starts from an always-true predicate and ANDs one clause per filled filter. An empty SC
    /// therefore yields only DefaultWhere. sc must be non-null here; _SearchAll and _CountAll
    /// replace null before calling.
    /// </summary>
    protected static Expression<Func<OrganizeInfo, bool>> _GetCriterion(OrganizeInfoSC sc)
    {
      Expression<Func<OrganizeInfo, bool>> predicate = PredicateExtensions.True<OrganizeInfo>();
      // One keyword serves two purposes. It matches rows whose city id is among the ids
      // TypeHelper.GetArr extracts from it, or whose city name contains it. The OR group starts
      // from false, so it matches only through one of these branches.
      if (!String.IsNullOrEmpty(sc.MPCityIdCityNameLike))
      {
        Expression<Func<OrganizeInfo, bool>> temp = PredicateExtensions.False<OrganizeInfo>();
        long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPCityIdCityNameLike);
        temp = temp.Or(t => tempArr.Contains(t.MPCityId.CityId));
        temp = temp.Or(t => t.MPCityId.CityName.Contains(sc.MPCityIdCityNameLike));
        predicate = predicate.And(temp);
      }

      if (!String.IsNullOrEmpty(sc.MPOrganizeTypeIdOrganizeTypeNameLike))
      {
        Expression<Func<OrganizeInfo, bool>> temp = PredicateExtensions.False<OrganizeInfo>();
        long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPOrganizeTypeIdOrganizeTypeNameLike);
        temp = temp.Or(t => tempArr.Contains(t.MPOrganizeTypeId.OrganizeTypeId));
        temp = temp.Or(t => t.MPOrganizeTypeId.OrganizeTypeName.Contains(sc.MPOrganizeTypeIdOrganizeTypeNameLike));
        predicate = predicate.And(temp);
      }

      // The id list and the name keyword are ORed, not ANDed. OrganizeIdArr {5} with
      // OrganizeNameLike "East" returns organization 5 plus every organization whose name contains
      // "East". An empty id array is ignored here.
      if (!String.IsNullOrEmpty(sc.OrganizeNameLike) || (sc.OrganizeIdArr != null && sc.OrganizeIdArr.Length != 0))
      {
        Expression<Func<OrganizeInfo, bool>> temp = PredicateExtensions.False<OrganizeInfo>();
        if (sc.OrganizeIdArr != null && sc.OrganizeIdArr.Length != 0)
          temp = temp.Or(t => sc.OrganizeIdArr.Contains(t.OrganizeId));
        if (!String.IsNullOrEmpty(sc.OrganizeNameLike))
          temp = temp.Or(t => t.OrganizeName.Contains(sc.OrganizeNameLike));
        predicate = predicate.And(temp);
      }

      // Applied unconditionally. With the constructor's DefaultWhere, rows with a DeleteTime are
      // excluded from every search and count.
      predicate = predicate.And(sc.DefaultWhere);
      // Only a null array skips this filter. A non-null empty array makes Contains false for every
      // row, so no rows come back, unlike OrganizeIdArr above.
      if (sc.CityIdArr != null)
      {
        predicate = predicate.And(t => sc.CityIdArr.Contains(t.MPCityId.CityId));
      }
      if (sc.OrganizeStateIdArr != null)
      {
        predicate = predicate.And(t => sc.OrganizeStateIdArr.Contains(t.MPOrganizeStateId.OrganizeStateId));
      }
      if (sc.OrganizeTypeIdArr != null)
      {
        predicate = predicate.And(t => sc.OrganizeTypeIdArr.Contains(t.MPOrganizeTypeId.OrganizeTypeId));
      }
      
      // Exact, case-as-stored match on the name, in contrast to the substring match of
      // OrganizeNameLike.
      if (!String.IsNullOrEmpty(sc.OrganizeName))
      {
        predicate = predicate.And(t => t.OrganizeName == sc.OrganizeName);
      }
      
      if (!String.IsNullOrEmpty(sc.OrganizeName))
      {
        predicate = predicate.And(t => t.OrganizeName == sc.OrganizeName);
      }
      
      if (sc.NavLevel.HasValue)
      {
        predicate = predicate.And(t => t.NavLevel == sc.NavLevel);
      }
      
      // Equality on the parent id returns direct children only, not the whole subtree.
      if (sc.ParentId.HasValue)
      {
        predicate = predicate.And(t => t.ParentId == sc.ParentId);
      }
      
      // Inclusive lower bound on the add time, compared with its time of day.
      if (sc.AddTimeBegin.HasValue)
      {
        predicate = predicate.And(t => t.AddTime >= sc.AddTimeBegin);
      }
      
      // The end date is treated as a whole day. An end at 15:30 on day D becomes midnight at the
      // start of D+1, and the strict < keeps every row added on D.
      if (sc.AddTimeEnd.HasValue)
      {
        DateTime TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
        predicate = predicate.And(t => t.AddTime < TempDate);
      }

      return predicate;
    }

    /// <summary>
    /// Returns an unexecuted query. Callers must enumerate it before the context is disposed. A
    /// null sc becomes a fresh SC whose DefaultWhere still hides logically deleted rows.
    /// </summary>
    protected static IQueryable<OrganizeInfo> _SearchAll(OrganizeInfoSC sc, WelveNixDB dbContext)
    {
      if (sc == null)
        sc = new OrganizeInfoSC();

      Expression<Func<OrganizeInfo, bool>> predicate = GetCriterion(sc);

      // Includes are added to the DbSet first and filters and ordering are layered after. The
      // related rows load with each result rather than on later access.
      IQueryable<OrganizeInfo> list = GetInclude(dbContext.OrganizeInfo);
      list = list.Where(predicate);
      list = GetOrder(list, sc);

      // Paging applies only when both values are set, and PageIndex counts from 1. PageIndex 3
      // with PageSize 20 skips 40 rows and takes 20. Ordering is applied first because LINQ to
      // Entities only allows Skip on sorted input.
      if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
      {
        list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
      }

      return list;
    }

    protected static IQueryable<OrganizeInfo> _GetInclude(IQueryable<OrganizeInfo> list)
    {
      list = list.Include(t => t.MPCityId);
      list = list.Include(t => t.MPOrganizeStateId);
      list = list.Include(t => t.MPOrganizeTypeId);

      return list;
    }

    /// <summary>
    /// Without a Sort value, results are newest first by AddTime. Otherwise the inherited
    /// BaseGetOrder decides the order from sc.
    /// </summary>
    protected static IQueryable<OrganizeInfo> _GetOrder(IQueryable<OrganizeInfo> list, OrganizeInfoSC sc)
    {
      if (String.IsNullOrEmpty(sc.Sort))
        list = list.OrderByDescending(t => t.AddTime);
      else
        list = BaseGetOrder(list, sc);

      return list;
    }

    /// <summary>
    /// Without a context, a temporary one is opened. FirstOrDefault runs inside the using, so the
    /// returned entity and its included city, state and type are loaded before disposal.
    /// </summary>
    protected static OrganizeInfo _SearchOne(OrganizeInfoSC sc, WelveNixDB dbContext = null)
    {
        if (dbContext == null)
        {
            using (WelveNixDB tempContext = new WelveNixDB())
            {
                return _SearchAll(sc, tempContext).FirstOrDefault();
            }
        }
      return _SearchAll(sc, dbContext).FirstOrDefault();
    }

    /// <summary>
    /// Counts with the same predicate as _SearchAll, but without includes, ordering or paging. The
    /// result is the total across all pages. A context created here is disposed in the finally
    /// block even if the query throws.
    /// </summary>
    protected static int _CountAll(OrganizeInfoSC sc, WelveNixDB dbContext = null)
    {
      bool disposeFlag = false;

      if (sc == null)
        sc = new OrganizeInfoSC();
      if (dbContext == null)
      {
        disposeFlag = true;
        dbContext = new WelveNixDB();
      }

      try
      {
        Expression<Func<OrganizeInfo, bool>> predicate = GetCriterion(sc);

        int result = dbContext.OrganizeInfo.Count(predicate);

        return result;
      }
      finally
      {
        if (disposeFlag)
          dbContext.Dispose();
      }
    }

    /// <summary>
    /// With cascadeDelete, rows in seven related sets whose organization is this one are logically
    /// deleted first, and no sub-item check runs. Without it and with isCheck, _IsHaveSub throws if
    /// any such row exists, before DeleteTime is touched.
    /// </summary>
    protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
    {
      if (cascadeDelete)
      {
        // 级联删除
        Expression<Func<Employee.EmployeeInfo, bool>> predicate_EmployeeInfo = PredicateExtensions.True<Employee.EmployeeInfo>();
        // The lambda captures this instance, so OrganizeId is read when the predicate is
        // translated, not when it is built.
        predicate_EmployeeInfo = predicate_EmployeeInfo.And(t => t.MPOrganizeId.OrganizeId == OrganizeId);
        BaseDB<Employee.EmployeeInfo, WelveNixDB>.LogicDeleteAll<OrganizeInfo>(this, predicate_EmployeeInfo, dbContext);
        Expression<Func<DeviceInfo, bool>> predicate_DeviceInfo = PredicateExtensions.True<DeviceInfo>();
        predicate_DeviceInfo = predicate_DeviceInfo.And(t => t.MPOrganizeId.OrganizeId == OrganizeId);
        BaseDB<DeviceInfo, WelveNixDB>.LogicDeleteAll<OrganizeInfo>(this, predicate_DeviceInfo, dbContext);
        Expression<Func<Inspection.InspectionInfo, bool>> predicate_InspectionInfo = PredicateExtensions.True<Inspection.InspectionInfo>();
        predicate_InspectionInfo = predicate_InspectionInfo.And(t => t.MPOrganizeId.OrganizeId == OrganizeId);
        BaseDB<Inspection.InspectionInfo, WelveNixDB>.LogicDeleteAll<OrganizeInfo>(this, predicate_InspectionInfo, dbContext);
        Expression<Func<CostRecord, bool>> predicate_CostRecord = PredicateExtensions.True<CostRecord>();
        predicate_CostRecord = predicate_CostRecord.And(t => t.MPOrganizeId.OrganizeId == OrganizeId);
        BaseDB<CostRecord, WelveNixDB>.LogicDeleteAll<OrganizeInfo>(this, predicate_CostRecord, dbContext);
        Expression<Func<Rel_Org_Point, bool>> predicate_Rel_Org_Point = PredicateExtensions.True<Rel_Org_Point>();
        predicate_Rel_Org_Point = predicate_Rel_Org_Point.And(t => t.MPOrganizeId.OrganizeId == OrganizeId);
        BaseDB<Rel_Org_Point, WelveNixDB>.LogicDeleteAll<OrganizeInfo>(this, predicate_Rel_Org_Point, dbContext);
        Expression<Func<EmployeeBalance, bool>> predicate_EmployeeBalance = PredicateExtensions.True<EmployeeBalance>();
        predicate_EmployeeBalance = predicate_EmployeeBalance.And(t => t.MPOrganizeId.OrganizeId == OrganizeId);
        BaseDB<EmployeeBalance, WelveNixDB>.LogicDeleteAll<OrganizeInfo>(this, predicate_EmployeeBalance, dbContext);
        Expression<Func<TempApply, bool>> predicate_TempApply = PredicateExtensions.True<TempApply>();
        predicate_TempApply = predicate_TempApply.And(t => t.MPOrganizeId.OrganizeId == OrganizeId);
        BaseDB<TempApply, WelveNixDB>.LogicDeleteAll<OrganizeInfo>(this, predicate_TempApply, dbContext);
      }
      else
      {
        // 判别有无子项
        if (isCheck)
          IsHaveSub(dbContext);
      }

      // Set only after the cascade or the check succeeds. Update runs _Update, whose body is
      // empty, so the new DeleteTime reaches the database only when the caller saves the context
      // tracking this entity.
      DeleteTime = DateTime.Now;
      Update(dbContext);
    }

    /// <summary>
    /// Counts related rows in seven sets, in a fixed order, and throws ExistSubElementsException at
    /// the first set with any rows. All seven cases use the same message, so it does not say which
    /// set blocked the delete.
    /// </summary>
    protected void _IsHaveSub(WelveNixDB dbContext)
    {
      Employee.EmployeeInfoSC sc_EmployeeInfo = new Employee.EmployeeInfoSC() { OrganizeIdArr = new long?[] { OrganizeId } };
      int subCount_EmployeeInfo = Employee.EmployeeInfo.CountAll(sc_EmployeeInfo, dbContext);
      if (subCount_EmployeeInfo > 0)
        throw new ExistSubElementsException("该组织机构下存在具体内容,不能删除");
      DeviceInfoSC sc_DeviceInfo = new DeviceInfoSC() { OrganizeIdArr = new long?[] { OrganizeId } };
      int subCount_DeviceInfo = DeviceInfo.CountAll(sc_DeviceInfo, dbContext);
      if (subCount_DeviceInfo > 0)
        throw new ExistSubElementsException("该组织机构下存在具体内容,不能删除");
      Inspection.InspectionInfoSC sc_InspectionInfo = new Inspection.InspectionInfoSC() { OrganizeIdArr = new long?[] { OrganizeId } };
      int subCount_InspectionInfo = Inspection.InspectionInfo.CountAll(sc_InspectionInfo, dbContext);
      if (subCount_InspectionInfo > 0)
        throw new ExistSubElementsException("该组织机构下存在具体内容,不能删除");
      CostRecordSC sc_CostRecord = new CostRecordSC() { OrganizeIdArr = new long?[] { OrganizeId } };
      int subCount_CostRecord = CostRecord.CountAll(sc_CostRecord, dbContext);
      if (subCount_CostRecord > 0)
        throw new ExistSubElementsException("该组织机构下存在具体内容,不能删除");
      Rel_Org_PointSC sc_Rel_Org_Point = new Rel_Org_PointSC() { OrganizeIdArr = new long?[] { OrganizeId } };
      int subCount_Rel_Org_Point = Rel_Org_Point.CountAll(sc_Rel_Org_Point, dbContext);
      if (subCount_Rel_Org_Point > 0)
        throw new ExistSubElementsException("该组织机构下存在具体内容,不能删除");
      EmployeeBalanceSC sc_EmployeeBalance = new EmployeeBalanceSC() { OrganizeIdArr = new long?[] { OrganizeId } };
      int subCount_EmployeeBalance = EmployeeBalance.CountAll(sc_EmployeeBalance, dbContext);
      if (subCount_EmployeeBalance > 0)
        throw new ExistSubElementsException("该组织机构下存在具体内容,不能删除");
      TempApplySC sc_TempApply = new TempApplySC() { OrganizeIdArr = new long?[] { OrganizeId } };
      int subCount_TempApply = TempApply.CountAll(sc_TempApply, dbContext);
      if (subCount_TempApply > 0)
        throw new ExistSubElementsException("该组织机构下存在具体内容,不能删除");
    }

    #endregion
    #region protected

    /// <summary>
    /// Opens and disposes its own context when none is supplied, which is how Create without a
    /// context still gets an id.
    /// </summary>
    protected static long? _NewId(WelveNixDB dbContext = null)
    {
      bool disposeFlag = false;
      if (dbContext == null)
      {
        disposeFlag = true;
        dbContext = new WelveNixDB();
      }
      try
      {
        // A new id is the current maximum plus one, or 1 when the table is empty. The maximum
        // includes logically deleted rows, since no DeleteTime filter is applied here, so their
        // ids are never reused. Rows this context adds count too; two contexts that create before
        // either saves read the same maximum and get the same id.
        long maxValue = new[] { dbContext.OrganizeInfo.Max(t => t.OrganizeId), dbContext.OrganizeInfo.Local.Max(t => t.OrganizeId) }.Max() ?? default(long);
        return Convert.ToInt64(maxValue + 1);
      }
      finally
      {
        if (disposeFlag)
          dbContext.Dispose();
      }
    }

    /// <summary>
    /// Calls LogicDelete with isCheck false. Without cascade, the organization is marked deleted
    /// even if related rows still exist.
    /// </summary>
    protected static void _DeleteByPrimaryKey(String key, bool cascadeDelete, WelveNixDB dbContext)
    {
      long? value = DBTypeHelper.GetInt64(key);
      if (value.HasValue)
      {
        OrganizeInfo temp = TryFind(value, dbContext);
        if (temp != null)
          temp.LogicDelete(false, cascadeDelete, dbContext);
      }
    }

    /// <summary>
    /// Looks up by key with the city, state and type included. It does not apply DeleteTime, so
    /// logically deleted rows are still found. Returns null when no row matches.
    /// </summary>
    protected static OrganizeInfo _TryFind(long? key, WelveNixDB dbContext = null)
    {
      bool disposeFlag = false;
      if (dbContext == null)
      {
        disposeFlag = true;
        dbContext = new WelveNixDB();
      }

      IQueryable<OrganizeInfo> temp = dbContext.OrganizeInfo;
      temp = GetInclude(temp);

      OrganizeInfo result =
        (from t in temp
         where t.OrganizeId == key
         select t).FirstOrDefault();
      if (disposeFlag)
        dbContext.Dispose();

      return result;
    }

    /// <summary>
    /// Defaults run before Add so the entity already has its id and times. With a supplied context
    /// the entity is only added, and the caller must call SaveChanges. With null, SetDefaultValue
    /// gets null, _NewId opens its own context, and a new context here adds and saves immediately.
    /// </summary>
    protected void _Create(WelveNixDB dbContext)
    {
      SetDefaultValue(dbContext);

      if (dbContext == null)
      {
        using (dbContext = new WelveNixDB())
        {
          dbContext.OrganizeInfo.Add(this);
          dbContext.SaveChanges();
        }
      }
      else
      {
        dbContext.OrganizeInfo.Add(this);
      }
    }

    protected void _Update(WelveNixDB dbContext)
    {
    }

    /// <summary>
    /// The inherited IsLogicDelete chooses the path. It is either a logical delete that always
    /// cascades, or marking the entry Deleted, which removes the row only when the context is
    /// saved.
    /// </summary>
    protected void _Delete(WelveNixDB dbContext)
    {
      if (IsLogicDelete)
        LogicDelete(false, true, dbContext);
      else
        dbContext.Entry(this).State = EntityState.Deleted;
    }

    protected void _IsValid(WelveNixDB dbContext)
    {
    }

    #endregion
  }

  /// <summary>
  /// 组织机构(OrganizeInfo)查询实体.
  /// </summary>
  public class OrganizeInfoSC : OrganizeInfoDesignerSC
  {
    #region 手动添加

    /// <summary>
    /// 构造器
    /// </summary>
    public OrganizeInfoSC()
    {
    }
    #endregion
  }

  /// <summary>
  /// 由设计器提供的(OrganizeInfo)查询父类.
  /// </summary>
  public class OrganizeInfoDesignerSC : BaseSC
  {
    /// <summary>
    /// 主查询条件.
    /// </summary>
    internal Expression<Func<OrganizeInfo, bool>> DefaultWhere;
    /// <summary>
    /// 组织机构编号数组.
    /// </summary>
    public virtual long?[] OrganizeIdArr { get; set; }

    /// <summary>
    /// 城市编号数组.
    /// </summary>
    public virtual long?[] CityIdArr { get; set; }
    /// <summary>
    /// 城市编号后台筛选关键字.
    /// </summary>
    public virtual string MPCityIdCityNameLike { get; set; }

    /// <summary>
    /// 组织状态编号 1正常 2停止营业数组.
    /// </summary>
    public virtual long?[] OrganizeStateIdArr { get; set; }

    /// <summary>
    /// 组织类型编号 1灌装中心 2自营大厅 3加盟店 4直营自提站 5委托经营站 6回收站数组.
    /// </summary>
    public virtual long?[] OrganizeTypeIdArr { get; set; }
    /// <summary>
    /// 组织类型编号后台筛选关键字.
    /// </summary>
    public virtual string MPOrganizeTypeIdOrganizeTypeNameLike { get; set; }

    /// <summary>
    /// 组织名称.
    /// </summary>
    public virtual string OrganizeName { get; set; }
    /// <summary>
    /// 组织名称模糊查询关键字.
    /// </summary>
    public virtual string OrganizeNameLike { get; set; }

    /// <summary>
    /// 等级 树中的第x级,从1开始.
    /// </summary>
    public virtual long? NavLevel { get; set; }

    /// <summary>
    /// 父级组织.
    /// </summary>
    public virtual long? ParentId { get; set; }

    /// <summary>
    /// 添加时间始.
    /// </summary>
    public virtual DateTime? AddTimeBegin { get; set; }

    /// <summary>
    /// 添加时间终.
    /// </summary>
    public virtual DateTime? AddTimeEnd { get; set; }

    #region Init

    /// <summary>
    /// 构造器
    /// </summary>
    public OrganizeInfoDesignerSC()
    {
      #region DefaultWhere

      // Builds t => t.DeleteTime == null by hand from the DeleteTime getter. Every new SC
      // therefore starts by hiding logically deleted organizations, and _GetCriterion always ANDs
      // it in.
      ParameterExpression parameter = System.Linq.Expressions.Expression.Parameter(typeof(OrganizeInfo), "t");
      DefaultWhere = System.Linq.Expressions.Expression.Lambda<Func<OrganizeInfo, bool>>(
        System.Linq.Expressions.Expression.Equal(
          System.Linq.Expressions.Expression.Property(
            parameter, typeof(OrganizeInfo).GetMethod("get_DeleteTime")),
          System.Linq.Expressions.Expression.Constant(null, typeof(DateTime?))),
        parameter);

      #endregion
    }
    #endregion
  }
}
