/*
 * Maps cost records to the [CostRecord] table through Entity Framework and gives static search,
 * count, lookup and id helpers, plus instance create and delete methods; each public member
 * delegates to a protected underscore method. A search turns a CostRecordSC into one predicate in
 * _GetCriterion, and _SearchAll adds eager loading of five related entities, ordering and optional
 * paging. _SearchOne builds on _SearchAll, and _CountAll uses the same predicate on its own.
 * Helpers given a null WelveNixDB create their own context and dispose it themselves. With a
 * supplied context, Create and Delete only stage changes, so the caller must call SaveChanges.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using WelveNix.DBModel.Organize;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using WelveNix.DBModel.Employee;
using LansumCommon;
namespace WelveNix.DBModel.Record
{
    [Table("[CostRecord]")]
    public class CostRecord : BaseDB<CostRecord, WelveNixDB>
    {
        /// <summary>
        /// Starts false and is copied into the inherited IsAllowCascadeDelete by the constructor.
        /// </summary>
        private bool _IsAllowCascadeDelete = false;
        /// <summary>
        /// Sets every Specified flag to true before copying the cascade setting, so each new
        /// instance starts with all five navigation properties marked as specified.
        /// </summary>
        public CostRecord()
        {
            _CostRecord();
            this.IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }
        /// <summary>
        /// ToArray runs the query at once against the given context. A null sc is allowed and means
        /// no filter, default order and no paging.
        /// </summary>
        public static IList<CostRecord> SearchAll(CostRecordSC sc, WelveNixDB dbContext)
        {
            return _SearchAll(sc, dbContext).ToArray();
        }
        public static IQueryable<CostRecord> GetInclude(IQueryable<CostRecord> list)
        {
            return _GetInclude(list);
        }
        public static CostRecord SearchOne(CostRecordSC sc, WelveNixDB dbContext)
        {
            return _SearchOne(sc, dbContext);
        }
        public static int CountAll(CostRecordSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }
        protected static Expression<Func<CostRecord, bool>> GetCriterion(CostRecordSC sc)
        {
            Expression<Func<CostRecord, bool>> p = _GetCriterion(sc);
            return p;
        }
        protected static IQueryable<CostRecord> GetOrder(IQueryable<CostRecord> list, CostRecordSC sc)
        {
            return _GetOrder(list, sc);
        }
        /// <summary>
        /// A null dbContext is allowed; the lookup then uses a short-lived context of its own.
        /// </summary>
        public static CostRecord TryFind(long? key, WelveNixDB dbContext)
        {
            return _TryFind(key, dbContext);
        }
        public override void Create(WelveNixDB dbContext)
        {
            _Create(dbContext);
        }
        /// <summary>
        /// Returns one more than the largest RelId in the table, or 1 when the table is empty.
        /// </summary>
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
        /// <summary>
        /// Identity column, so the database assigns the value when the row is inserted.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long? RelId { get; set; }
        [ForeignKey("OrganizeId")]
        public OrganizeInfo MPOrganizeId { get; set; }
        /// <summary>
        /// Not mapped and hidden from JSON and XML. XmlSerializer's "{Member}Specified" convention
        /// reads such a bool to decide whether MPOrganizeId is written.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPOrganizeIdSpecified { get; set; }
        public long? OrganizeId { get; set; }
        [ForeignKey("EmployeeInfoId")]
        public EmployeeInfo MPEmployeeInfoId { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPEmployeeInfoIdSpecified { get; set; }
        public long? EmployeeInfoId { get; set; }
        [ForeignKey("CostTypeId")]
        public CostType MPCostTypeId { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPCostTypeIdSpecified { get; set; }
        public long? CostTypeId { get; set; }
        /// <summary>
        /// Like MPSubAccountId below, this points at EmployeeInfo, so the search filters for both
        /// compare against EmployeeInfoId and LoginName.
        /// </summary>
        [ForeignKey("PosId")]
        public EmployeeInfo MPPosId { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPPosIdSpecified { get; set; }
        public long? PosId { get; set; }
        [ForeignKey("SubAccountId")]
        public EmployeeInfo MPSubAccountId { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPSubAccountIdSpecified { get; set; }
        public long? SubAccountId { get; set; }
        [JsonConverter(typeof(Decimal2Convert))]
        public decimal? Point { get; set; }
        [JsonConverter(typeof(Decimal2Convert))]
        public decimal? Amount { get; set; }
        public string DevinceNO { get; set; }
        [JsonConverter(typeof(Decimal2Convert))]
        public decimal? ExtraPoint { get; set; }
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public long? SignTime { get; set; }
        [JsonConverter(typeof(Decimal2Convert))]
        public decimal? PointBalance { get; set; }
        /// <summary>
        /// Fills AddTime with the local time only when it is null, so a caller-supplied time is
        /// kept.
        /// </summary>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            this.AddTime = this.AddTime ?? DateTime.Now;
        }


        private void _CostRecord()
        {
            this.MPOrganizeIdSpecified = true;
            this.MPEmployeeInfoIdSpecified = true;
            this.MPCostTypeIdSpecified = true;
            this.MPPosIdSpecified = true;
            this.MPSubAccountIdSpecified = true;
        }

        /// <summary>
        /// Starts from an always-true predicate and ANDs on one clause for each filter that is set,
        /// so an empty filter matches every row. Each text filter is its own OR group that starts
        /// from false. A row passes the group when its related key is among the ids
        /// TypeHelper.GetArr extracts from the text, or when the related name contains the text. A
        /// null or empty string skips that filter entirely.
        /// </summary>
        protected static Expression<Func<CostRecord, bool>> _GetCriterion(CostRecordSC sc)
        {
            Expression<Func<CostRecord, bool>> criteria = PredicateExtensions.True<CostRecord>();
            if (!string.IsNullOrEmpty(sc.MPOrganizeIdOrganizeNameLike))
            {
                Expression<Func<CostRecord, bool>> organizeCriteria = PredicateExtensions.False<CostRecord>();
                // The same text feeds both the id match and the substring match.
                long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPOrganizeIdOrganizeNameLike);
                organizeCriteria = PredicateExtensions.Or<CostRecord>(organizeCriteria, t => tempArr.Contains(t.MPOrganizeId.OrganizeId));
                organizeCriteria = PredicateExtensions.Or<CostRecord>(organizeCriteria, t => t.MPOrganizeId.OrganizeName.Contains(sc.MPOrganizeIdOrganizeNameLike));
                criteria = PredicateExtensions.And<CostRecord>(criteria, organizeCriteria);
            }
            if (!string.IsNullOrEmpty(sc.MPEmployeeInfoIdLoginNameLike))
            {
                Expression<Func<CostRecord, bool>> employeeCriteria = PredicateExtensions.False<CostRecord>();
                long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPEmployeeInfoIdLoginNameLike);
                employeeCriteria = PredicateExtensions.Or<CostRecord>(employeeCriteria, t => tempArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId));
                employeeCriteria = PredicateExtensions.Or<CostRecord>(employeeCriteria, t => t.MPEmployeeInfoId.LoginName.Contains(sc.MPEmployeeInfoIdLoginNameLike));
                criteria = PredicateExtensions.And<CostRecord>(criteria, employeeCriteria);
            }
            if (!string.IsNullOrEmpty(sc.MPCostTypeIdCostNameLike))
            {
                Expression<Func<CostRecord, bool>> costTypeCriteria = PredicateExtensions.False<CostRecord>();
                long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPCostTypeIdCostNameLike);
                costTypeCriteria = PredicateExtensions.Or<CostRecord>(costTypeCriteria, t => tempArr.Contains(t.MPCostTypeId.CostTypeId));
                costTypeCriteria = PredicateExtensions.Or<CostRecord>(costTypeCriteria, t => t.MPCostTypeId.CostName.Contains(sc.MPCostTypeIdCostNameLike));
                criteria = PredicateExtensions.And<CostRecord>(criteria, costTypeCriteria);
            }
            if (!string.IsNullOrEmpty(sc.MPPosIdLoginNameLike))
            {
                Expression<Func<CostRecord, bool>> posCriteria = PredicateExtensions.False<CostRecord>();
                long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPPosIdLoginNameLike);
                posCriteria = PredicateExtensions.Or<CostRecord>(posCriteria, t => tempArr.Contains(t.MPPosId.EmployeeInfoId));
                posCriteria = PredicateExtensions.Or<CostRecord>(posCriteria, t => t.MPPosId.LoginName.Contains(sc.MPPosIdLoginNameLike));
                criteria = PredicateExtensions.And<CostRecord>(criteria, posCriteria);
            }
            if (!string.IsNullOrEmpty(sc.MPSubAccountIdLoginNameLike))
            {
                Expression<Func<CostRecord, bool>> subAccountCriteria = PredicateExtensions.False<CostRecord>();
                long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPSubAccountIdLoginNameLike);
                subAccountCriteria = PredicateExtensions.Or<CostRecord>(subAccountCriteria, t => tempArr.Contains(t.MPSubAccountId.EmployeeInfoId));
                subAccountCriteria = PredicateExtensions.Or<CostRecord>(subAccountCriteria, t => t.MPSubAccountId.LoginName.Contains(sc.MPSubAccountIdLoginNameLike));
                criteria = PredicateExtensions.And<CostRecord>(criteria, subAccountCriteria);
            }
            // A non-null array always applies, even an empty one, and an empty array matches no
            // rows. These array filters compare through the navigation property's key, not through
            // the foreign key column.
            if (sc.RelIdArr != null)
                criteria = PredicateExtensions.And<CostRecord>(criteria, t => sc.RelIdArr.Contains(t.RelId));
            if (sc.OrganizeIdArr != null)
                criteria = PredicateExtensions.And<CostRecord>(criteria, t => sc.OrganizeIdArr.Contains(t.MPOrganizeId.OrganizeId));
            if (sc.EmployeeInfoIdArr != null)
                criteria = PredicateExtensions.And<CostRecord>(criteria, t => sc.EmployeeInfoIdArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId));
            if (sc.CostTypeIdArr != null)
                criteria = PredicateExtensions.And<CostRecord>(criteria, t => sc.CostTypeIdArr.Contains(t.MPCostTypeId.CostTypeId));
            if (sc.PosIdArr != null)
                criteria = PredicateExtensions.And<CostRecord>(criteria, t => sc.PosIdArr.Contains(t.MPPosId.EmployeeInfoId));
            if (sc.SubAccountIdArr != null)
                criteria = PredicateExtensions.And<CostRecord>(criteria, t => sc.SubAccountIdArr.Contains(t.MPSubAccountId.EmployeeInfoId));
            // Inclusive lower bound on the full date and time.
            if(sc.AddTimeBegin.HasValue)
                criteria = PredicateExtensions.And<CostRecord>(criteria, t => t.AddTime >= sc.AddTimeBegin);
            // The end bound is moved to midnight at the start of the following day and compared
            // with "<", so the whole end day is included. For example, day N at 14:30 becomes
            // 00:00 of day N+1.
            if (sc.AddTimeEnd.HasValue)
            {
                // Copied to a local so the expression captures a plain DateTime value rather than
                // the nullable property.
                DateTime TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                criteria = PredicateExtensions.And<CostRecord>(criteria, t => t.AddTime < TempDate);
            }
            return criteria;
        }

        /// <summary>
        /// Applies includes, then the filter, then ordering, then paging. Ordering must come before
        /// Skip, because LINQ to Entities only supports Skip on sorted input.
        /// </summary>
        protected static IQueryable<CostRecord> _SearchAll(CostRecordSC sc, WelveNixDB dbContext)
        {
            if (sc == null)
            {
                sc = new CostRecordSC();
            }
            Expression<Func<CostRecord, bool>> criteria = GetCriterion(sc);
            IQueryable<CostRecord> queryResult = GetInclude(dbContext.CostRecord);
            queryResult = queryResult.Where(criteria);
            queryResult = GetOrder(queryResult, sc);
            // Paging applies only when both values are set, and PageIndex is 1-based. For example,
            // PageIndex 3 with PageSize 20 skips 40 rows and takes 20.
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                queryResult =
                queryResult.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            return queryResult;
        }
        /// <summary>
        /// Eager-loads all five navigation properties. This keeps them filled in even after a
        /// short-lived context, as in _TryFind, has been disposed.
        /// </summary>
        protected static IQueryable<CostRecord> _GetInclude(IQueryable<CostRecord> list)
        {
            list = list.Include(t => t.MPOrganizeId);
            list = list.Include(t => t.MPEmployeeInfoId);
            list = list.Include(t => t.MPCostTypeId);
            list = list.Include(t => t.MPPosId);
            list = list.Include(t => t.MPSubAccountId);
            return list;
        }
        /// <summary>
        /// With no Sort given, the newest AddTime comes first; otherwise ordering is left to
        /// BaseGetOrder using sc.
        /// </summary>
        protected static IQueryable<CostRecord> _GetOrder(IQueryable<CostRecord> list, CostRecordSC sc)
        {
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
        /// With no context, FirstOrDefault runs inside the using block, so the row and its included
        /// relations are loaded before the temporary context is disposed.
        /// </summary>
        protected static CostRecord _SearchOne(CostRecordSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            CostRecord result = _SearchAll(sc, dbContext).FirstOrDefault();
            return result;
        }

        /// <summary>
        /// Counts with the same predicate as _SearchAll but with no includes, ordering or paging,
        /// so PageSize and PageIndex do not affect the result.
        /// </summary>
        protected static int _CountAll(CostRecordSC sc, WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (sc == null)
            {
                sc = new CostRecordSC();
            }
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                Expression<Func<CostRecord, bool>> criteria = GetCriterion(sc);
                int result = dbContext.CostRecord.Where(criteria).Count();
                return result;
            }

            finally
            {
                // Only a context created here is disposed; a caller's context stays open.
                if (isNewContext)
                {
                    dbContext.Dispose();
                }
            }
        }
        /// <summary>
        /// Whatever the flags are, this ends by marking the entity Deleted in dbContext, so the row
        /// is removed on the next SaveChanges. The cascade branch takes no action, and IsHaveSub
        /// has an empty body here. dbContext must be non-null for the Entry call.
        /// </summary>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            if (cascadeDelete)
            {

            }
            else if (isCheck)
            {
                this.IsHaveSub(dbContext);
            }
            dbContext.Entry(this).State = EntityState.Deleted;
        }

        protected void _IsHaveSub(WelveNixDB dbContext)
        {
        }
        /// <summary>
        /// Reads the maximum RelId and adds one. For example, a maximum of 41 gives 42, and an
        /// empty table gives 0 + 1 = 1. Nothing is inserted or reserved.
        /// </summary>
        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                long result = dbContext.CostRecord.Max(t => t.RelId) == null ? 0l : dbContext.CostRecord.Max(t => t.RelId).Value;
                return Convert.ToInt64(result + 1);
            }
            finally
            {
                if (isNewContext)
                {
                    dbContext.Dispose();
                }
            }
        }
        /// <summary>
        /// Parses the key with DBTypeHelper.GetInt64. When the key does not parse or no row
        /// matches, the method returns without doing anything.
        /// </summary>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            long? primaryKey = DBTypeHelper.GetInt64(key);
            if (primaryKey != null)
            {
                CostRecord model = TryFind(primaryKey, dbContext);
                if (model != null)
                {
                    // Passes isCheck false, so IsHaveSub is not called on this path.
                    model.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }
        /// <summary>
        /// Looks up by RelId with all relations included. When the context is created here, the
        /// returned entity is no longer tracked by any open context.
        /// </summary>
        protected static CostRecord _TryFind(long? key, WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            IQueryable<CostRecord> list = GetInclude(dbContext.CostRecord);
            CostRecord result = list.FirstOrDefault(t => t.RelId == key);
            if (isNewContext)
            {
                dbContext.Dispose();
            }
            return result;
        }
        /// <summary>
        /// SetDefaultValue runs first so AddTime is set before the insert. With no context, the
        /// record is saved at once in a temporary context. With a context, it is only added, and
        /// the caller's SaveChanges performs the insert.
        /// </summary>
        protected void _Create(WelveNixDB dbContext)
        {
            SetDefaultValue(dbContext);
            if (dbContext == null)
            {
                using (dbContext = new WelveNixDB())
                {
                    dbContext.CostRecord.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                dbContext.CostRecord.Add(this);
            }
        }
        /// <summary>
        /// Empty body, so Update neither attaches nor saves anything.
        /// </summary>
        protected void _Update(WelveNixDB dbContext)
        {
        }
        /// <summary>
        /// Both branches end with the entity marked Deleted in dbContext. The IsLogicDelete path
        /// goes through LogicDelete with cascade set to true and no sub-record check.
        /// </summary>
        protected void _Delete(WelveNixDB dbContext)
        {
            if (this.IsLogicDelete)
            {
                this.LogicDelete(false, true, dbContext);
            }
            else
            {
                dbContext.Entry(this).State = EntityState.Deleted;
            }
        }
        /// <summary>
        /// Empty body, so IsValid performs no checks on a CostRecord.
        /// </summary>
        protected void _IsValid(WelveNixDB dbContext)
        {
        }
    }
    /// <summary>
    /// The filter object every search, count and single-row lookup above accepts. Its filter fields
    /// come from CostRecordDesignerSC, and Sort, PageSize and PageIndex are inherited through
    /// BaseSC.
    /// </summary>
    public class CostRecordSC : CostRecordDesignerSC
    {
        public CostRecordSC()
        {
        }
    }
    /// <summary>
    /// Each *Arr property filters by exact key when non-null. Each *Like string matches either ids
    /// parsed from it or a substring of the related name. AddTimeBegin and AddTimeEnd bound
    /// AddTime, with the end day counted whole.
    /// </summary>
    public class CostRecordDesignerSC : BaseSC
    {
        public virtual long?[] RelIdArr { get; set; }
        public virtual long?[] OrganizeIdArr { get; set; }
        public virtual string MPOrganizeIdOrganizeNameLike { get; set; }
        public virtual long?[] EmployeeInfoIdArr { get; set; }
        public virtual string MPEmployeeInfoIdLoginNameLike { get; set; }
        public virtual long?[] CostTypeIdArr { get; set; }
        public virtual string MPCostTypeIdCostNameLike { get; set; }
        public virtual long?[] PosIdArr { get; set; }
        public virtual string MPPosIdLoginNameLike { get; set; }
        public virtual long?[] SubAccountIdArr { get; set; }
        public virtual string MPSubAccountIdLoginNameLike { get; set; }
        public virtual DateTime? AddTimeBegin { get; set; }
        public virtual DateTime? AddTimeEnd { get; set; }
        
        public CostRecordDesignerSC()
        {
        }
    }
}
