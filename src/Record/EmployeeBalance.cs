/*
 * Maps the EmployeeBalance table, which links an employee and an organization to point and
 * temporary-worker figures, with the same static search, count and find helpers and instance
 * create and delete operations as CostType. GetCriterion adds a filter on the employee's own
 * organization to _GetCriterion. GetInclude loads the employee, the row's organization and the
 * employee's organization. _SearchAll then applies Where, GetOrder and optional paging. A null
 * WelveNixDB makes a helper use a context it creates and disposes. RelId is database-generated, so
 * creation fills in only timestamps.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using LansumCommon;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using WelveNix.DBModel;
using Newtonsoft.Json.Linq;
using WelveNix.DBModel.Employee;
using WelveNix.DBModel.Organize;

namespace WelveNix.DBModel.Record
{
    /// <summary>
    /// One balance row. MPEmployeeInfoId and MPOrganizeId are bound to the EmployeeInfoId and
    /// OrganizeId columns through ForeignKey.
    /// </summary>
    [Table("[EmployeeBalance]")]
    public class EmployeeBalance : BaseDB<EmployeeBalance, WelveNixDB>
    {
        /// <summary>
        /// Cascade setting, false for this class; the constructor copies it into the inherited
        /// IsAllowCascadeDelete.
        /// </summary>
        private bool _IsAllowCascadeDelete = false;

        public EmployeeBalance()
        {
            // Marks both navigation properties as specified for serialization, then applies the
            // cascade flag.
            _EmployeeBalance();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        #region SearchAll

        /// <summary>
        /// 查询全部记录
        /// </summary>	
        public static IList<EmployeeBalance> SearchAll(EmployeeBalanceSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query while dbContext is open; each row arrives with the navigation
            // data loaded by GetInclude.
            return _SearchAll(sc, dbContext).ToArray();
        }

        /// <summary>
        /// 子父关联表非外键导航的子关联表　需重写此方法
        /// </summary>	
        public static IQueryable<EmployeeBalance> GetInclude(IQueryable<EmployeeBalance> list)
        {
            // On top of the row's own employee and organization, this also loads the employee's
            // organization, which is the one MainOrganizeIdArr filters on.
            list = _GetInclude(list).Include(t => t.MPEmployeeInfoId.MPOrganizeId);            
            return list;
        }
        #endregion

        #region SearchOne

        /// <summary>
        /// 查询单表的一条记录
        /// </summary>	
        public static EmployeeBalance SearchOne(EmployeeBalanceSC sc, WelveNixDB dbContext)
        {
            // With no Sort, this is the row with the latest AddTime, since the default order is
            // AddTime descending.
            return _SearchOne(sc, dbContext);
        }

        #endregion

        #region CountAll

        public static int CountAll(EmployeeBalanceSC sc, WelveNixDB dbContext)
        {
            // Counts with the full criteria, MainOrganizeIdArr included, but with no includes,
            // ordering or paging.
            return _CountAll(sc, dbContext);
        }

        #endregion

        #region GetCriterion

        protected static System.Linq.Expressions.Expression<Func<EmployeeBalance, bool>> GetCriterion(EmployeeBalanceSC sc)
        {
            // Extends _GetCriterion. When MainOrganizeIdArr is non-empty, a row is kept only if
            // its employee's organization ID is in the array. An empty array counts as no filter,
            // unlike the ID arrays in _GetCriterion.
            System.Linq.Expressions.Expression<Func<EmployeeBalance, bool>> predicate =_GetCriterion(sc);
            
            // 包含
            if (sc.MainOrganizeIdArr != null && sc.MainOrganizeIdArr.Length != 0)
            {
                // 单可选组织ID
                predicate=predicate.And(t => sc.MainOrganizeIdArr.Contains(t.MPEmployeeInfoId.MPOrganizeId.OrganizeId));
            }
            return predicate;

        }

        #endregion        

        #region GetOrder

        protected static IQueryable<EmployeeBalance> GetOrder(IQueryable<EmployeeBalance> list, EmployeeBalanceSC sc)
        {
            return _GetOrder(list,sc);

        }

        #endregion

        #region TryFind By Key

        /// <summary>
        /// 根据主键查询记录
        /// </summary>
        /// <param name="dbContext"></param>
        public static EmployeeBalance TryFind(long? key, WelveNixDB dbContext)
        {
            // RelId lookup through GetInclude, so the employee and both organizations are loaded
            // too; null when absent.
            return _TryFind(key, dbContext);
        }
        #endregion

        #region Create
        /// <summary>
        /// 创建一条记录
        /// </summary>
        /// <param name="dbContext"></param>
        public override void Create(WelveNixDB dbContext)
        {
            // Fills missing UpdateTime and AddTime, then adds the row; RelId is left to the
            // database.
            _Create(dbContext);
        }

        #endregion

        #region NewId
        /// <summary>
        /// 返回当前表最新的ID
        /// </summary>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        public static long? NewId(WelveNixDB dbContext)
        {
            // One more than the highest stored RelId, or 1 for an empty table.
            return _NewId(dbContext);
        }
        #endregion

        #region Update
        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="dbContext"></param>
        public override void Update(WelveNixDB dbContext)
        {
            _Update(dbContext);            
        }

        #endregion

        #region SetDefaultValue

        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            _SetDefaultValue(dbContext);
        }

        #endregion

        #region Delete

        /// <summary>
        /// 根据主键删除一条记录
        /// </summary>
        /// <param name="dbContext"></param>
        public override void Delete(WelveNixDB dbContext)
        {
            // Uses a cascading LogicDelete when the inherited IsLogicDelete is set; otherwise
            // marks the row Deleted.
            _Delete(dbContext);
        }

        /// <summary>
        /// 根据主键删除记录
        /// </summary>
        /// <param name="isCheck"></param>
        /// <param name="cascadeDelete"></param>
        /// <param name="dbContext"></param>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 根据主键删除记录　引用的关系表在建立的时候必须设置成级联删除
        /// </summary>
        /// <param name="key">主键值</param>
        /// <param name="dbContext"></param>
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // The text key is parsed to a long; an unparsable or unmatched key changes nothing.
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 检查是否拥有下级
        /// </summary>
        /// <param name="dbContext"></param>
        public override void IsHaveSub(WelveNixDB dbContext)
        {
            _IsHaveSub(dbContext);
        }

        #endregion

        #region IsValid

        public override void IsValid(WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }

        #endregion
        #region ColumnAttribute 属性
        /// <summary>
        /// 主键(自增)
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long? RelId { get; set; }
        /// <summary>
        /// 员工信息ID
        /// </summary>
        [ForeignKey("EmployeeInfoId")]
        public WelveNix.DBModel.Employee.EmployeeInfo MPEmployeeInfoId { get; set; }
        /// <summary>
        /// Not mapped, and hidden from JSON and XML itself. The Specified suffix follows the
        /// XmlSerializer and Json.NET convention that decides whether MPEmployeeInfoId is written;
        /// the constructor sets it to true.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPEmployeeInfoIdSpecified { get; set; }
        /// <summary>
        /// 员工信息ID
        /// </summary>
        public long? EmployeeInfoId { get; set; }
        /// <summary>
        /// 组织ID
        /// </summary>
        [ForeignKey("OrganizeId")]
        public WelveNix.DBModel.Organize.OrganizeInfo MPOrganizeId { get; set; }
        /// <summary>
        /// Same role for MPOrganizeId, also set to true by the constructor.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPOrganizeIdSpecified { get; set; }
        /// <summary>
        /// 组织ID
        /// </summary>
        public long? OrganizeId { get; set; }
        /// <summary>
        /// 现有积分
        /// </summary>
        [JsonConverter(typeof(Decimal2Convert))]
        public decimal? Point { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? UpdateTime { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }
        /// <summary>
        /// 临时工数量(时间统一用添加时间筛选)
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public long? TempPerson { get; set; }
        /// <summary>
        /// 临时工开始时间
        /// </summary>
        [JsonConverter(typeof(DateJsonConvert))]
        public DateTime? TempBeginTime { get; set; }
        /// <summary>
        /// 临时工结束时间
        /// </summary>
        [JsonConverter(typeof(DateJsonConvert))]
        public DateTime? TempEndTime { get; set; }
        /// <summary>
        /// 临时工收入
        /// </summary>
        [JsonConverter(typeof(Decimal2Convert))]
        public decimal? TempPoint { get; set; }
        /// <summary>
        /// 新增积分
        /// </summary>
        [JsonConverter(typeof(Decimal2Convert))]
        public decimal? AddPoint { get; set; }
        #endregion

        #region Private Method

        protected void _SetDefaultValue(WelveNixDB dbContext)
        {            
            // Timestamps are filled only when null, so values the caller sets are kept.
            // DateTime.Now gives the server's local time.
            this.UpdateTime = this.UpdateTime ?? DateTime.Now;
            this.AddTime = this.AddTime ?? DateTime.Now;
        }

        private void _EmployeeBalance()
        {
            // Both flags start true, so serializers that honor the Specified convention write the
            // navigation properties unless a caller turns them off.
            MPEmployeeInfoIdSpecified = true;
            MPOrganizeIdSpecified = true;
        }

        protected static System.Linq.Expressions.Expression<Func<EmployeeBalance, bool>> _GetCriterion(EmployeeBalanceSC sc)
        {
            // Seeded with PredicateExtensions.True and narrowed by AND for each filter; an empty
            // EmployeeBalanceSC adds none.
            System.Linq.Expressions.Expression<Func<EmployeeBalance, bool>> predicate = PredicateExtensions.True<EmployeeBalance>();
            //外键模糊字符串
            if (!string.IsNullOrEmpty(sc.MPEmployeeInfoIdLoginNameLike))
            {
                // The LoginNameLike text is used two ways in one OR group. TypeHelper.GetArr turns
                // it into IDs matched against the employee ID, and it is also matched as a
                // substring of the employee's LoginName. A row passes if either matches.
                System.Linq.Expressions.Expression<Func<EmployeeBalance, bool>> predicateLike = PredicateExtensions.False<EmployeeBalance>();
                
                // Converting before the lambda is built makes tempArr a captured value, so Entity
                // Framework never has to translate the TypeHelper call.
                long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPEmployeeInfoIdLoginNameLike);
                predicateLike = predicateLike.Or(t => tempArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId));

                predicateLike = predicateLike.Or(t => t.MPEmployeeInfoId.LoginName.Contains(sc.MPEmployeeInfoIdLoginNameLike));
                predicate = predicate.And(predicateLike);

            }
            //外键模糊字符串
            if (!string.IsNullOrEmpty(sc.MPOrganizeIdOrganizeNameLike))
            {
                // Same two-way match for the organization text, against the row's own organization
                // ID and its OrganizeName.
                System.Linq.Expressions.Expression<Func<EmployeeBalance, bool>> predicateLike = PredicateExtensions.False<EmployeeBalance>();
                
                long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPOrganizeIdOrganizeNameLike);
                predicateLike = predicateLike.Or(t => tempArr.Contains(t.MPOrganizeId.OrganizeId));

                predicateLike = predicateLike.Or(t => t.MPOrganizeId.OrganizeName.Contains(sc.MPOrganizeIdOrganizeNameLike));
                predicate = predicate.And(predicateLike);

            }
            // 等于
            if (sc.RelIdArr != null)
            {
                // 单外键生成
                predicate = predicate.And(t => sc.RelIdArr.Contains(t.RelId));
            } 
            // 等于
            if (sc.EmployeeInfoIdArr != null)
            {
                // 单外键生成
                predicate = predicate.And(t => sc.EmployeeInfoIdArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId));
            } 
            // 时间段
            if (sc.AddTimeBegin.HasValue)
            {
                // The start bound is inclusive and keeps its time of day.
                predicate = predicate.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd.HasValue)
            {
                // The end is widened to the next midnight and compared with <, so the whole end
                // day is included. An end of day D at 15:30 becomes 00:00 of day D+1, and a row
                // added at 23:59 on day D still matches.
                var TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                predicate = predicate.And(t => t.AddTime < TempDate);
            }
            // 等于
            if (sc.OrganizeIdArr != null)
            {
                // 单外键生成
                predicate = predicate.And(t => sc.OrganizeIdArr.Contains(t.MPOrganizeId.OrganizeId));
            }

            // The RelIdArr, EmployeeInfoIdArr and OrganizeIdArr filters apply whenever the array
            // is non-null, so a non-null empty array matches no rows. OrganizeIdArr checks the
            // row's own organization, not the employee's.
            return predicate;

        }

        protected static IQueryable<EmployeeBalance> _SearchAll(EmployeeBalanceSC sc, WelveNixDB dbContext)
        {
            // 进行默认实例化
            if (sc == null)
            {
                sc = new EmployeeBalanceSC();
            }
            System.Linq.Expressions.Expression<Func<EmployeeBalance, bool>> sqlCriteria = GetCriterion(sc); 
            // Starting from the public GetInclude brings the employee, the row's organization and
            // the employee's organization along with each row.
            IQueryable<EmployeeBalance> list = GetInclude(dbContext.EmployeeBalance);                        
            list = list.Where(sqlCriteria);
            list = GetOrder(list,sc); 
            // 分页
            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
                // 1-based paging: PageIndex 1 with PageSize 10 takes the first 10 rows in the
                // chosen order; PageIndex 2 skips those 10.
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            return list;

        }

        protected static IQueryable<EmployeeBalance> _GetInclude(IQueryable<EmployeeBalance> list)
        {

            // Loads the row's own two navigation properties; the public GetInclude adds the
            // employee's organization on top.
            list = list.Include(t => t.MPEmployeeInfoId);
            list = list.Include(t => t.MPOrganizeId);
            return list;
        }

        protected static IQueryable<EmployeeBalance> _GetOrder(IQueryable<EmployeeBalance> list, EmployeeBalanceSC sc)
        {
            if (string.IsNullOrEmpty(sc.Sort))
            {
                // With no Sort, the newest balances come first, ordered by AddTime.
                list = list.OrderByDescending(t => t.AddTime);
            }
            else
            {
                list = BaseGetOrder(list,sc);          
            }

            return list;

        }

        protected static EmployeeBalance _SearchOne(EmployeeBalanceSC sc, WelveNixDB dbContext = null)
        {                                               
            if (dbContext == null)
            {
                // A temporary context is used when none is passed; the query completes inside the
                // using block before disposal.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }

        protected static int _CountAll(EmployeeBalanceSC sc, WelveNixDB dbContext = null)
        {
            // isNewDB makes sure the finally block disposes only a context created here.
            bool isNewDB = false;
            // 进行默认实例化
             if (sc == null)
            {
                sc = new EmployeeBalanceSC();
            }
            if (dbContext == null)
            {
                isNewDB = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                System.Linq.Expressions.Expression<Func<EmployeeBalance, bool>> sqlCriteria = GetCriterion(sc);
                // Conditions on navigation properties are translated into the count query itself,
                // so no Include is needed.
                int result = dbContext.EmployeeBalance.Count(sqlCriteria);
                return result;
            }
            finally
            {
                if (isNewDB)
                {
                    dbContext.Dispose();
                }
            }
        }
        // 如果配置了级联删除　可以重写以下方法
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            if (cascadeDelete)
            {
            }
            else if (isCheck)
            {
                // Runs before the state change, so an exception from IsHaveSub leaves the row
                // unmarked.
                this.IsHaveSub(dbContext);                
            }
            // Only marks the row Deleted in dbContext; removal happens when the caller saves.
            dbContext.Entry(this).State = EntityState.Deleted;
        }
        protected void _IsHaveSub(WelveNixDB dbContext)
        {            
        }
       
        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            bool isNewDB = false;
            if (dbContext == null)
            {
                isNewDB = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // An empty table makes Max return null, which GetValueOrDefault turns into 0, so
                // the result is 1. With a stored maximum of 41, it is 42.
                long lastId = dbContext.EmployeeBalance.Max(t => t.RelId).GetValueOrDefault();
                return Convert.ToInt64(lastId+1);
            }
            finally
            {
                if (isNewDB)
                {
                    dbContext.Dispose();
                }
            }
        }

        /// <summary>
        /// 根据主键删除记录
        /// </summary>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {

            long? idKey = DBTypeHelper.GetInt64(key);
            if (idKey != null)
            {
                // The row is loaded into the same dbContext, so LogicDelete marks that tracked
                // instance.
                var obj = EmployeeBalance.TryFind(idKey, dbContext);
                if (obj != null)
                {
                    // Called with isCheck false, so no dependency check is requested.
                    obj.LogicDelete(false, cascadeDelete, dbContext);

                }
            }
        }

        protected static EmployeeBalance _TryFind(long? key, WelveNixDB dbContext = null)
        {
            bool isNewDB = false;
            if (dbContext == null)
            {
                isNewDB = true;
                dbContext = new WelveNixDB();
            }
            IQueryable<EmployeeBalance> list = GetInclude(dbContext.EmployeeBalance);
            // Loaded through GetInclude, so the employee and both organizations come with the row;
            // null if no RelId matches.
            EmployeeBalance obj = list.FirstOrDefault(t => t.RelId == key);
            // A context created here is disposed before returning, leaving the entity without a
            // live context.
            if (isNewDB)
            {
                dbContext.Dispose();
            }
            return obj;
        }

        protected void _Create(WelveNixDB dbContext)
        {            
            // Timestamps are set before Add; RelId stays null until the database assigns it on
            // save.
            this.SetDefaultValue(dbContext);                      
            if (dbContext == null)
            {
                 // With no caller context, the row is added and saved at once in a short-lived
                 // context.
                 using (dbContext = new WelveNixDB())
                {                   
                    dbContext.EmployeeBalance.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                // With a caller context, the row is only added; it reaches the table when the
                // caller saves.
                dbContext.EmployeeBalance.Add(this);
            }
        }       

        protected void _Update(WelveNixDB dbContext)
        {
            
        }

        protected void _Delete(WelveNixDB dbContext)
        {
            // IsLogicDelete is inherited; when it is set, LogicDelete runs with cascadeDelete true
            // and isCheck false.
            if (this.IsLogicDelete)
            {
                this.LogicDelete(false, true, dbContext);
            }
            else
            {
                dbContext.Entry(this).State = EntityState.Deleted;
            }                
        }

         protected void _IsValid(WelveNixDB dbContext)
        {
        }



        #endregion

        
    }

    #region SearchCondition

    public class EmployeeBalanceSC : EmployeeBalanceDesignerSC
    {
        /// <summary>
        /// Declared on the SC subclass and read only in GetCriterion, where it is matched against
        /// the employee's organization rather than the row's own OrganizeId.
        /// </summary>
        public virtual long?[] MainOrganizeIdArr { get; set; }
        public EmployeeBalanceSC()
        {
        }
    }

    /// <summary>
    /// Search fields read by _GetCriterion; Sort, PageIndex and PageSize come from BaseSC.
    /// </summary>
    public class EmployeeBalanceDesignerSC : BaseSC
    {
        /// <summary>
        /// 主键(自增)
        /// </summary>
        public virtual long?[] RelIdArr { get; set; }
        /// <summary>
        /// 员工信息ID
        /// </summary>
        public virtual long?[] EmployeeInfoIdArr { get; set; }
        /// <summary>
        /// 员工信息ID(模糊字符串)
        /// </summary>
        public virtual string MPEmployeeInfoIdLoginNameLike { get; set; }
        /// <summary>
        /// 添加时间(起始)
        /// </summary>
        public virtual DateTime? AddTimeBegin { get; set; }
        /// <summary>
        /// 添加时间(结束)
        /// </summary>
        public virtual DateTime? AddTimeEnd { get; set; }
        /// <summary>
        /// 组织ID
        /// </summary>
        public virtual long?[] OrganizeIdArr { get; set; }
        /// <summary>
        /// 组织ID(模糊字符串)
        /// </summary>
        public virtual string MPOrganizeIdOrganizeNameLike { get; set; }
    }

    #endregion
}
