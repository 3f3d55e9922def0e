/*
 * Maps employee addresses to the EmployeeAddress table and provides static query helpers plus the
 * create, update and delete hooks that BaseDB overrides. A search-condition object
 * (EmployeeAddressSC) becomes a predicate in _GetCriterion, and GetCriterion widens it with an
 * organisation filter. That predicate is applied to a query that eagerly loads the employee and
 * its organisation, then sorted and optionally paged. Every search and count also ANDs in
 * DefaultWhere, which keeps only rows whose DeleteTime is null, so logical deletion works by
 * stamping DeleteTime. Write methods given a context only stage changes for the caller to save,
 * while a null context makes Create open, save and dispose its own.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using LansumCommon;
using WelveNix.DBModel;

namespace WelveNix.DBModel.Employee
{
    /// <summary>
    /// 员工地址信息
    /// </summary>
    /// <remarks></remarks>	
    /// <history>
    /// 2017-12-26 14：31 Created
    /// </history>  
    [Table("[EmployeeAddress]")]
    public class EmployeeAddress : BaseDB<EmployeeAddress, WelveNixDB>
    {
	
	/// <summary>
	/// EmployeeAddressId
	/// </summary>
	/// <remarks>
	///EmployeeAddressId
	/// </remarks>
	/// <history>
	/// 2017-12-26 14：31 Created
	/// </history>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long? RelId { get; set; }

	/// <summary>
	/// EmployeeInfoId
	/// </summary>
	/// <remarks>
	///EmployeeInfoId
	/// </remarks>
	/// <history>
	/// 2017-12-26 14：31 Created
	/// </history>
	[ForeignKey("EmployeeInfoId")]
	public EmployeeInfo MPEmployeeInfoId { get; set; }
	
	/// <summary>
	/// 员工
	/// </summary>
	[JsonIgnore]
	[XmlIgnore]
	[NotMapped]
	public bool MPEmployeeInfoIdSpecified {get;set;}

	/// <summary>
	/// EmployeeInfoId
	/// </summary>
	/// <remarks>
	///EmployeeInfoId
	/// </remarks>
	/// <history>
	/// 2017-12-26 14：31 Created
	/// </history>
	public long? EmployeeInfoId { get; set; }

	/// <summary>
	/// UserName
	/// </summary>
	/// <remarks>
	///UserName
	/// </remarks>
	/// <history>
	/// 2017-12-26 14：31 Created
	/// </history>
	public string UserName { get; set; }

	/// <summary>
	/// Ua1
	/// </summary>
	/// <remarks>
	///Ua1
	/// </remarks>
	/// <history>
	/// 2017-12-26 14：31 Created
	/// </history>
	public string UserAddress { get; set; }

	/// <summary>
	/// 用户手机
	/// </summary>
	/// <remarks>
	///用户手机
	/// </remarks>
	/// <history>
	/// 2017-12-26 14：31 Created
	/// </history>
	public string UserMobile { get; set; }

	/// <summary>
	/// IsDefault
	/// </summary>
	/// <remarks>
	///IsDefault
	/// </remarks>
	/// <history>
	/// 2017-12-26 14：31 Created
	/// </history>
	public bool? IsDefault { get; set; }

	/// <summary>
	/// AddTime
	/// </summary>
	/// <remarks>
	///AddTime
	/// </remarks>
	/// <history>
	/// 2017-12-26 14：31 Created
	/// </history>
	[JsonConverter(typeof(DateTimeJsonConvert))]
	public DateTime? AddTime { get; set; }

	/// <summary>
	/// UpdateTime
	/// </summary>
	/// <remarks>
	///UpdateTime
	/// </remarks>
	/// <history>
	/// 2017-12-26 14：31 Created
	/// </history>
	[JsonConverter(typeof(DateTimeJsonConvert))]
	public DateTime? UpdateTime { get; set; }

	/// <summary>
	/// DeleteTime
	/// </summary>
	/// <remarks>
	///DeleteTime
	/// </remarks>
	/// <history>
	/// 2017-12-26 14：31 Created
	/// </history>
	[JsonConverter(typeof(DateTimeJsonConvert))]
	public DateTime? DeleteTime { get; set; }

        /// <summary>
        /// 设定默认值
        /// </summary>
        /// <history>
        /// 2016-03-09 09:22 Created 
        /// </history>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            //默认AddTime为系统当前时间
		AddTime = AddTime ?? DateTime.Now;

	    //默认UpdateTime为系统当前时间
		UpdateTime = UpdateTime ?? DateTime.Now;
        }
        //定义级联删除的属性
        private bool _IsAllowCascadeDelete = false;
        /// <summary>
        /// Runs the per-entity setup, then copies the class-level cascade setting, which is false,
        /// into the inherited IsAllowCascadeDelete flag.
        /// </summary>
        public EmployeeAddress() : base()
        {
            _EmployeeAddress();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        private void _EmployeeAddress()
        {
            // XmlSerializer reads a bool property named after a member plus Specified to decide
            // whether to write that member. Setting it true makes MPEmployeeInfoId serialised
            // unless a caller clears it. JsonIgnore, XmlIgnore and NotMapped keep the flag itself
            // out of JSON, XML and the table.
            MPEmployeeInfoIdSpecified = true;
        }

        #region SearchAll
        /// <summary>
        /// 获取符合条件列表
        /// </summary>
        /// <history>
        /// 2016-01-15 10:37 Created
        /// </history>
        public static IList<EmployeeAddress> SearchAll(EmployeeAddressSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query at once, so the criteria captured from sc are read now and
            // the returned list no longer needs the query to be enumerated later.
            return _SearchAll(sc, dbContext).ToArray();
        }


        /// <summary>
        /// Adds the employee's organisation on top of the employee loaded by _GetInclude, so
        /// results come back with MPEmployeeInfoId and its MPOrganizeId filled in.
        /// </summary>
        public static IQueryable<EmployeeAddress> GetInclude(IQueryable<EmployeeAddress> list)
        {
            IQueryable<EmployeeAddress> result = _GetInclude(list);
            result = result.Include(t=>t.MPEmployeeInfoId.MPOrganizeId);
            return result;
        }

        /// <summary>
        /// 获取单个EmployeeAddress
        /// </summary>
        public static EmployeeAddress SearchOne(EmployeeAddressSC sc, WelveNixDB dbContext)
        {
            // Returns the first row of the sorted search, so with no Sort set it is the newest
            // address by AddTime; a null dbContext is handled with a temporary context in
            // _SearchOne.
            return _SearchOne(sc, dbContext);
        }

        /// <summary>
        /// 获取符合条件条数
        /// </summary>
        public static int CountAll(EmployeeAddressSC sc, WelveNixDB dbContext)
        {
            // Counts matches with the same criteria as SearchAll, but without includes, ordering
            // or paging.
            return _CountAll(sc, dbContext);
        }

        /// <summary>
        /// 生成函数表达式
        /// </summary>
        /// <history>
        /// 2016-01-15 10:37 Created
        /// </history>
        protected static Expression<Func<EmployeeAddress, bool>> GetCriterion(EmployeeAddressSC sc)
        {
            // Starts from the base criteria, which already exclude logically deleted rows through
            // DefaultWhere.
            Expression<Func<EmployeeAddress, bool>> expConvention = _GetCriterion(sc);
            // An empty OrganizeIdArr is skipped here, whereas an empty EmployeeInfoIdArr in
            // _GetCriterion is still applied.
            if (sc.OrganizeIdArr != null && sc.OrganizeIdArr.Length != 0)
            {
                // Filters through the employee's organisation: with OrganizeIdArr {3, 7}, only
                // addresses whose employee has OrganizeId 3 or 7 remain.
                expConvention = expConvention.And(t => sc.OrganizeIdArr.Contains(t.MPEmployeeInfoId.MPOrganizeId.OrganizeId));
            }
            return expConvention;
        }

        /// <summary>
        /// 生成排序函数表达式
        /// </summary>
        protected static IQueryable<EmployeeAddress> GetOrder(IQueryable<EmployeeAddress> list, EmployeeAddressSC sc)
        {
            return _GetOrder(list, sc);
        }

        /// <summary>
        /// 查找员工地址信息
        /// </summary>
        /// <param name="key">主键</param>  	
        /// <history>
        /// 2016-01-15 10:37 Created
        /// </history>
        public static EmployeeAddress TryFind(long? key, WelveNixDB dbContext)
        {
            // Looks up by primary key without applying DefaultWhere, so a row whose DeleteTime is
            // set is still returned.
            return _TryFind(key, dbContext);
        }
        /// <summary>
        /// 生成一条员工地址信息信息
        /// </summary>
        /// <history>
        /// 2016-01-15 10:37 Created
        /// </history>
        public override void Create(WelveNixDB dbContext)
        {
            // See _Create: defaults are filled first, then the entity is added, and only a null
            // context causes an immediate save.
            _Create(dbContext);
        }

        /// <summary>
        /// 新标识
        /// </summary>
        /// <remarks>无效，已经自增，</remarks>
        public static long? NewId(WelveNixDB dbContext)
        {
            // Returns one more than the largest stored RelId, or 1 for an empty table; RelId is
            // identity-generated and _SetDefaultValue does not call this.
            return _NewId(dbContext);
        }



        /// <summary>
        /// 更新员工地址信息
        /// </summary>
        /// <history>
        /// 2016-01-15 10:37 Created
        /// </history>
        public override void Update(WelveNixDB dbContext)
        {
            _Update(dbContext);
        }

        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            // Called by _Create before the entity is added, so AddTime and UpdateTime are set on
            // insert when they were left null.
            _SetDefaultValue(dbContext);
        }


        /// <summary>
        /// 删除员工地址信息
        /// </summary>
        /// <history>
        /// 2016-01-15 10:37 Created
        /// </history>
        public override void Delete(WelveNixDB dbContext)
        {
            // With IsLogicDelete set, the row is stamped instead of removed; see _Delete.
            _Delete(dbContext);
        }

	/// <summary>
        /// 逻辑删除员工地址信息员工地址信息
        /// </summary>
        /// <param name="isCheck">当record为逻辑删除时是否检查子记录</param>
	/// <remarks></remarks>
        /// <history>
        /// 2017-12-26 14：31 Created
        /// </history>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 按关键字删除
        /// </summary>
        /// <history>
        /// 2016-01-15 10:37 Created
        /// </history>
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // Takes the key as text; see _DeleteByPrimaryKey for how a key that yields no value,
            // or matches no row, is ignored.
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 判断是否含有子记录
        /// </summary>
        /// <history>
        /// 2016-01-15 10:37 Created
        /// </history>
        /// <summary>
        /// 是否有子记录
        /// </summary>
        public override void IsHaveSub(WelveNixDB dbContext)
        {
            _IsHaveSub(dbContext);
        }

        /// <summary>
        /// 校验合法性
        /// </summary>
        /// <history>
        /// 2016-05-09 11:10 Created
        /// </history>
        public override void IsValid(WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }
	#endregion

        #region 基础实现
        /// <summary>
        /// 生成基础查询表达式
        /// </summary>
        protected static Expression<Func<EmployeeAddress, bool>> _GetCriterion(EmployeeAddressSC sc)
        {
            // Seeds with the True predicate so each optional filter below can be ANDed on; with an
            // empty sc, only DefaultWhere narrows the result.
            Expression<Func<EmployeeAddress, bool>> expConvention = PredicateExtensions.True<EmployeeAddress>();
            // The employee text filter is an OR group. An address matches when its employee's id
            // is in the array TypeHelper.GetArr builds from the text, or when its employee's
            // LoginName contains the text.
            if (!string.IsNullOrEmpty(sc.MPEmployeeInfoIdLoginNameLike))
            {
                // The group starts from False, so it matches only when at least one OR branch
                // holds.
                Expression<Func<EmployeeAddress, bool>> expEmployee = PredicateExtensions.False<EmployeeAddress>();
                long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPEmployeeInfoIdLoginNameLike);
                expEmployee = expEmployee.Or(t => tempArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId));
                expEmployee = expEmployee.Or(t => t.MPEmployeeInfoId.LoginName.Contains(sc.MPEmployeeInfoIdLoginNameLike));
                expConvention = expConvention.And(expEmployee);
            }
            // RelIdArr and UserNameLike share one OR group, added only when either is given. With
            // RelIdArr {5} and UserNameLike "Li", rows with RelId 5 and rows whose UserName
            // contains Li both match.
            if (!string.IsNullOrEmpty(sc.UserNameLike) || (sc.RelIdArr != null && sc.RelIdArr.Length != 0))
            {
                Expression<Func<EmployeeAddress, bool>> expLike = PredicateExtensions.False<EmployeeAddress>();
                if (sc.RelIdArr != null && sc.RelIdArr.Length != 0)
                {
                    expLike = expLike.Or(t => sc.RelIdArr.Contains(t.RelId));
                }
                if (!string.IsNullOrEmpty(sc.UserNameLike))
                {
                    expLike = expLike.Or(t => t.UserName.Contains(sc.UserNameLike));
                }
                expConvention = expConvention.And(expLike);
            }
            // DefaultWhere is t.DeleteTime == null, so every search and count built from here
            // leaves out logically deleted addresses.
            expConvention = expConvention.And(sc.DefaultWhere);
            // Only null skips this filter: an empty array is still applied and then matches no
            // rows.
            if (sc.EmployeeInfoIdArr != null)
            {
                expConvention = expConvention.And(t => sc.EmployeeInfoIdArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId));
            }
            // UserName is an exact match, ANDed with the substring group above, so when both are
            // set both must hold.
            if (!string.IsNullOrEmpty(sc.UserName))
            {
                expConvention = expConvention.And(t => t.UserName == sc.UserName);
            }
            if (sc.IsDefault.HasValue)
            {
                // With IsDefault false, rows holding null do not match, because null equals
                // neither true nor false.
                expConvention = expConvention.And(t => t.IsDefault == sc.IsDefault);
            }
            if (sc.AddTimeBegin.HasValue)
            {
                // AddTimeBegin is inclusive and compared with its time of day as given.
                expConvention = expConvention.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd.HasValue)
            {
                // Makes the end date cover its whole day: midnight of the following day becomes an
                // exclusive bound. So an end of 15:30 on some day still keeps rows added at 23:59
                // that day.
                DateTime TempDate = sc.AddTimeEnd.Value.AddDays(1d).Date;
                expConvention = expConvention.And(t => t.AddTime < TempDate);
            }
            return expConvention;
        }

        /// <summary>
        /// Builds the full search query without running it; dbContext must not be null. A null sc
        /// is replaced by an empty one, so only DefaultWhere and the default ordering apply.
        /// </summary>
        protected static IQueryable<EmployeeAddress> _SearchAll(EmployeeAddressSC sc, WelveNixDB dbContext)
        {
            if (sc == null)
            {
                sc = new EmployeeAddressSC();
            }
            // Uses GetCriterion rather than _GetCriterion so that the organisation filter is
            // included.
            Expression<Func<EmployeeAddress, bool>> expConvention = GetCriterion(sc);
            IQueryable<EmployeeAddress> list = GetInclude(dbContext.EmployeeAddress);
            list = list.Where(expConvention);
            // Ordering comes before paging because LINQ to Entities only supports Skip on sorted
            // input.
            list = GetOrder(list, sc);
            // Paging needs both values; if either is missing, every matching row is returned.
            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
                // PageIndex is 1-based: PageIndex 3 with PageSize 20 skips 40 rows and takes rows
                // 41 to 60.
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            return list;
        }

        /// <summary>
        /// Loads the employee of each address together with the address.
        /// </summary>
        protected static IQueryable<EmployeeAddress> _GetInclude(IQueryable<EmployeeAddress> list)
        {
            list = list.Include(t => t.MPEmployeeInfoId);
            return list;
        }

        protected static IQueryable<EmployeeAddress> _GetOrder(IQueryable<EmployeeAddress> list, EmployeeAddressSC sc)
        {
            // Without a Sort value, the newest addresses by AddTime come first; otherwise ordering
            // is delegated to the base class using sc.
            if (string.IsNullOrEmpty(sc.Sort))
            {
                list = list.OrderByDescending(t => t.AddTime);
            }
            else
            {
                list = BaseDB<EmployeeAddress, WelveNixDB>.BaseGetOrder(list, sc);
            }
            return list;
        }

        /// <summary>
        /// A null context is replaced by a temporary one inside using. FirstOrDefault runs the
        /// query before the using block disposes that context, so the returned entity is no longer
        /// attached to a live context.
        /// </summary>
        protected static EmployeeAddress _SearchOne(EmployeeAddressSC sc, WelveNixDB dbContext = null)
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
        /// Count runs directly on the table with the criteria, without includes, ordering or
        /// paging. A context created here is disposed in finally even if the query throws; a
        /// passed-in context is left open.
        /// </summary>
        protected static int _CountAll(EmployeeAddressSC sc, WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (sc == null)
            {
                sc = new EmployeeAddressSC();
            }
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                Expression<Func<EmployeeAddress, bool>> expConvention = GetCriterion(sc);
                return dbContext.EmployeeAddress.Count(expConvention);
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
        /// Stamps DeleteTime, after which DefaultWhere keeps the address out of searches and
        /// counts. The child check runs only when cascading is off and isCheck is true. Update is
        /// called after the stamp, and the new value reaches the database when the context tracking
        /// this entity saves.
        /// </summary>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            if (!cascadeDelete && isCheck)
            {
                IsHaveSub(dbContext);
            }
            DeleteTime = DateTime.Now;
            Update(dbContext);
        }

        protected void _IsHaveSub(WelveNixDB dbContext)
        {
        }

        /// <summary>
        /// Takes the largest RelId stored in the database; rows added to the context but not yet
        /// saved are not considered. Max on an empty table gives null, which GetValueOrDefault
        /// turns into 0, so the result is 1.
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
                long maxId = dbContext.EmployeeAddress.Max(t => t.RelId).GetValueOrDefault();
                return Convert.ToInt64(maxId + 1L);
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
        /// The key is parsed with DBTypeHelper.GetInt64. When that yields no value, or no row has
        /// that RelId, nothing happens; a found row is logically deleted without the child check.
        /// </summary>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            long? id = DBTypeHelper.GetInt64(key);
            if (id.HasValue)
            {
                EmployeeAddress record = TryFind(id, dbContext);
                if (record != null)
                {
                    record.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }

        /// <summary>
        /// The query goes through GetInclude, so the employee and organisation come loaded, and it
        /// does not apply DefaultWhere. A context created here is disposed before the result is
        /// returned.
        /// </summary>
        protected static EmployeeAddress _TryFind(long? key, WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            IQueryable<EmployeeAddress> list = GetInclude(dbContext.EmployeeAddress);
            EmployeeAddress result = list.FirstOrDefault(t => t.RelId == key);
            if (isNewContext)
            {
                dbContext.Dispose();
            }
            return result;
        }

        /// <summary>
        /// SetDefaultValue runs first so that AddTime and UpdateTime are set before the entity is
        /// added.
        /// </summary>
        protected void _Create(WelveNixDB dbContext)
        {
            SetDefaultValue(dbContext);
            // With no context, a new one is opened, the row is added and saved at once, and the
            // context is disposed. With a context, the row is only added and the caller must call
            // SaveChanges.
            if (dbContext == null)
            {
                using (dbContext = new WelveNixDB())
                {
                    dbContext.EmployeeAddress.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                dbContext.EmployeeAddress.Add(this);
            }
        }

        protected void _Update(WelveNixDB dbContext)
        {
        }

        /// <summary>
        /// IsLogicDelete comes from the base class. When it is true, the row is stamped with
        /// cascading on instead of being removed; otherwise it is marked Deleted and removed on the
        /// next SaveChanges of dbContext.
        /// </summary>
        protected void _Delete(WelveNixDB dbContext)
        {
            if (IsLogicDelete)
            {
                LogicDelete(false, true, dbContext);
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

    #region EmployeeAddressSC

    /// <summary>
    /// EmployeeAddress查询条件类
    /// </summary>
    public class EmployeeAddressSC:EmployeeAddressDesignerSC
    {

        /// <summary>
	    /// 机构标识
	    /// </summary>
        public virtual long?[] OrganizeIdArr { get; set; }


        public EmployeeAddressSC()
            : base()
        {
        }
    }

    /// <summary>
    /// EmployeeAddress查询条件设计类
    /// </summary>
    public class EmployeeAddressDesignerSC : BaseSC
    {
		


	    /// <summary>
	    /// 员工地址标识
	    /// </summary>
	    /// <remarks>
	    ///员工地址标识
	    /// </remarks>
	    /// <history>
	    /// 2017-12-26 14：31 Created
	    /// </history>
        public virtual long?[] RelIdArr { get; set; }

	    /// <summary>
	    /// EmployeeInfoId
	    /// </summary>
	    /// <remarks>
	    ///EmployeeInfoId
	    /// </remarks>
	    /// <history>
	    /// 2017-12-26 14：31 Created
	    /// </history>
        public virtual long?[] EmployeeInfoIdArr { get; set; }
	    /// <summary>
        /// 员工     	
        /// </summary>
        public virtual string MPEmployeeInfoIdLoginNameLike { get; set; }
	    /// <summary>
	    /// UserName
	    /// </summary>
	    /// <remarks>
	    ///UserName
	    /// </remarks>
	    /// <history>
	    /// 2017-12-26 14：31 Created
	    /// </history>
        public virtual string UserName { get; set; }

	    /// <summary>
	    /// 用户名称
	    /// </summary>
	    /// <remarks>
	    ///用户名称
	    /// </remarks>
	    /// <history>
	    /// 2017-12-26 14：31 Created
	    /// </history>
        public virtual string UserNameLike { get; set; }

        /// <summary>
	    /// 设为默认地址
	    /// </summary>
	    /// <remarks>
	    ///IsDefault
	    /// </remarks>
	    /// <history>
	    /// 2017-12-26 14：31 Created
	    /// </history>
        public virtual bool? IsDefault { get; set; }
        

	    /// <summary>
	    /// 添加时间,区间开始
	    /// </summary>
	    /// <remarks>
	    ///AddTime
	    /// </remarks>
	    /// <history>
	    /// 2017-12-26 14：31 Created
	    /// </history>
        public virtual DateTime? AddTimeBegin { get; set; }

	    /// <summary>
	    /// 添加时间,区间结束
	    /// </summary>
	    /// <remarks>
	    ///AddTime
	    /// </remarks>
	    /// <history>
	    /// 2017-12-26 14：31 Created
	    /// </history>
        public virtual DateTime? AddTimeEnd { get; set; }

		
	/// <summary>
	/// Holds the predicate t =&gt; t.DeleteTime == null, which _GetCriterion ANDs into every
	/// search. Because it is internal, only code in this assembly can read or replace it.
	/// </summary>
	internal Expression<Func<EmployeeAddress,bool>> DefaultWhere;
        public EmployeeAddressDesignerSC()
        {
            // Builds the expression tree by hand: a lambda over parameter t compares the
            // DeleteTime getter with a typed null constant, using DateTime's equality operator in
            // lifted form. liftToNull is false, so the result is a plain bool: a row with
            // DeleteTime null yields true, and any set DeleteTime yields false.
            var par_t=Expression.Parameter(typeof(EmployeeAddress),"t");
                DefaultWhere=Expression.Lambda<Func<EmployeeAddress,bool>>(Expression.Equal(Expression.Property(par_t,typeof(EmployeeAddress).GetMethod("get_DeleteTime")),Expression.Constant(default(DateTime?),typeof(DateTime?)),false,typeof(DateTime).GetMethod("op_Equality",new Type[]{typeof(DateTime),typeof(DateTime)})),new ParameterExpression[]{par_t});
        	}
    }

    #endregion


}
