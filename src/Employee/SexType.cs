/*
 * Maps the SexType lookup table and gives it the same search, count, find and write helpers as the
 * other BaseDB entities, driven by a SexTypeSC condition object. SexId is not generated by the
 * database, so _SetDefaultValue fills it from _NewId, which looks at both stored rows and rows
 * already added to the context. Deletion here is physical. _LogicDelete either cascades a logical
 * delete onto EmployeeInfo rows that reference the sex or, when asked, refuses with an exception
 * if any exist. It then marks the row Deleted for the caller's SaveChanges.
 */
using WelveNix.DBModel;
using LansumCommon;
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



namespace WelveNix.DBModel.Employee
{
    /// <summary>
    /// 性别
    /// </summary>
    /// <remarks></remarks>	
    /// <history>
    /// 2017-12-26 14：31 Created
    /// </history>  
    [Table("[SexType]")]
    public class SexType : BaseDB<SexType, WelveNixDB>
    {
	
	/// <summary>
	/// SexId
	/// </summary>
	/// <remarks>
	///SexId
	/// </remarks>
	/// <history>
	/// 2017-12-26 14：31 Created
	/// </history>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long? SexId { get; set; }

	/// <summary>
	/// 性别
	/// </summary>
	/// <remarks>
	///性别
	/// </remarks>
	/// <history>
	/// 2017-12-26 14：31 Created
	/// </history>
	public string SexName { get; set; }

	/// <summary>
	/// EnumName
	/// </summary>
	/// <remarks>
	///EnumName
	/// </remarks>
	/// <history>
	/// 2017-12-26 14：31 Created
	/// </history>
	public string EnumName { get; set; }

        /// <summary>
        /// 设定默认值
        /// </summary>
        /// <history>
        /// 2016-03-09 09:22 Created 
        /// </history>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            
            //默认SexId为自增Id
            
            SexId = SexId ?? NewId(dbContext);
        }
        //定义级联删除的属性
        private bool _IsAllowCascadeDelete = false;
        /// <summary>
        /// Copies the class-level cascade setting, false, into the inherited IsAllowCascadeDelete
        /// flag after the per-entity setup call.
        /// </summary>
        public SexType() : base()
        {
            _SexType();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        private void _SexType()
        {
        }

        #region SearchAll
        /// <summary>
        /// 获取符合条件列表
        /// </summary>
        /// <history>
        /// 2016-01-15 10:37 Created
        /// </history>
        public static IList<SexType> SearchAll(SexTypeSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query immediately, so the values in sc are read now.
            return _SearchAll(sc, dbContext).ToArray();
        }


        public static IQueryable<SexType> GetInclude(IQueryable<SexType> list)
        {
            // No navigation properties are loaded for this type.
            return _GetInclude(list);
        }

        /// <summary>
        /// 获取单个SexType
        /// </summary>
        public static SexType SearchOne(SexTypeSC sc, WelveNixDB dbContext)
        {
            // Returns the first match of the sorted search, so with no Sort set it is the row with
            // the highest SexId.
            return _SearchOne(sc, dbContext);
        }

        /// <summary>
        /// 获取符合条件条数
        /// </summary>
        public static int CountAll(SexTypeSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }

        /// <summary>
        /// 生成函数表达式
        /// </summary>
        /// <history>
        /// 2016-01-15 10:37 Created
        /// </history>
        protected static Expression<Func<SexType, bool>> GetCriterion(SexTypeSC sc)
        {
            // Adds no filters beyond the base criteria, and this type has no DeleteTime filter.
            Expression<Func<SexType, bool>> expConvention = _GetCriterion(sc);
            return expConvention;
        }

        /// <summary>
        /// 生成排序函数表达式
        /// </summary>
        protected static IQueryable<SexType> GetOrder(IQueryable<SexType> list, SexTypeSC sc)
        {
            return _GetOrder(list, sc);
        }

        /// <summary>
        /// 查找性别
        /// </summary>
        /// <param name="key">主键</param>  	
        /// <history>
        /// 2016-01-15 10:37 Created
        /// </history>
        public static SexType TryFind(long? key, WelveNixDB dbContext)
        {
            // Finds by SexId; a null dbContext makes _TryFind use and dispose a temporary context.
            return _TryFind(key, dbContext);
        }
        /// <summary>
        /// 生成一条性别信息
        /// </summary>
        /// <history>
        /// 2016-01-15 10:37 Created
        /// </history>
        public override void Create(WelveNixDB dbContext)
        {
            _Create(dbContext);
        }

        /// <summary>
        /// 新标识
        /// </summary>
        public static long? NewId(WelveNixDB dbContext)
        {
            // Used by _SetDefaultValue to supply SexId, because the key is declared
            // DatabaseGeneratedOption.None.
            return _NewId(dbContext);
        }



        /// <summary>
        /// 更新性别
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
            // Called by _Create before the row is added, so a missing SexId is filled in first.
            _SetDefaultValue(dbContext);
        }


        /// <summary>
        /// 删除性别
        /// </summary>
        /// <history>
        /// 2016-01-15 10:37 Created
        /// </history>
        public override void Delete(WelveNixDB dbContext)
        {
            _Delete(dbContext);
        }

	/// <summary>
        /// 逻辑删除性别
        /// </summary>
        /// <param name="isCheck">当record为逻辑删除时是否检查子记录</param>
	/// <remarks></remarks>
        /// <history>
        /// 2017-12-26 14：31 Created
        /// </history>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // Ends with the row marked Deleted rather than stamped; see _LogicDelete.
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
        protected static Expression<Func<SexType, bool>> _GetCriterion(SexTypeSC sc)
        {
            // Seeds with the True predicate; with an empty sc, every row matches.
            Expression<Func<SexType, bool>> expConvention = PredicateExtensions.True<SexType>();
            // SexIdArr and SexNameLike form one OR group started from False. With SexIdArr {1} and
            // SexNameLike "x", rows with SexId 1 and rows whose SexName contains x both match.
            // Empty arrays and empty strings leave the group out.
            if (!string.IsNullOrEmpty(sc.SexNameLike) || (sc.SexIdArr != null && sc.SexIdArr.Length != 0))
            {
                Expression<Func<SexType, bool>> expLike = PredicateExtensions.False<SexType>();
                if (sc.SexIdArr != null && sc.SexIdArr.Length != 0)
                {
                    expLike = expLike.Or(t => sc.SexIdArr.Contains(t.SexId));
                }
                if (!string.IsNullOrEmpty(sc.SexNameLike))
                {
                    expLike = expLike.Or(t => t.SexName.Contains(sc.SexNameLike));
                }
                expConvention = expConvention.And(expLike);
            }
            // Exact match on SexName, ANDed with the OR group above.
            if (!string.IsNullOrEmpty(sc.SexName))
            {
                expConvention = expConvention.And(t => t.SexName == sc.SexName);
            }
            return expConvention;
        }

        /// <summary>
        /// A null sc becomes an empty one, and dbContext must be non-null. Filtering, ordering and
        /// paging are applied in that order because Skip needs sorted input in LINQ to Entities.
        /// </summary>
        protected static IQueryable<SexType> _SearchAll(SexTypeSC sc, WelveNixDB dbContext)
        {
            if (sc == null)
            {
                sc = new SexTypeSC();
            }
            Expression<Func<SexType, bool>> expConvention = GetCriterion(sc);
            IQueryable<SexType> list = GetInclude(dbContext.SexType);
            list = list.Where(expConvention);
            list = GetOrder(list, sc);
            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
                // PageIndex is 1-based: PageIndex 2 with PageSize 10 returns rows 11 to 20.
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            return list;
        }

        protected static IQueryable<SexType> _GetInclude(IQueryable<SexType> list)
        {
            return list;
        }

        protected static IQueryable<SexType> _GetOrder(IQueryable<SexType> list, SexTypeSC sc)
        {
            if (string.IsNullOrEmpty(sc.Sort))
            {
                // Default order is highest SexId first.
                list = list.OrderByDescending(t => t.SexId);
            }
            else
            {
                list = BaseDB<SexType, WelveNixDB>.BaseGetOrder(list, sc);
            }
            return list;
        }

        /// <summary>
        /// A temporary context is disposed right after FirstOrDefault has run the query, so the
        /// returned row is then not tracked by any live context.
        /// </summary>
        protected static SexType _SearchOne(SexTypeSC sc, WelveNixDB dbContext = null)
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
        /// Counts with the same criteria but no ordering or paging. Only a context created here is
        /// disposed, and that happens in finally.
        /// </summary>
        protected static int _CountAll(SexTypeSC sc, WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (sc == null)
            {
                sc = new SexTypeSC();
            }
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                Expression<Func<SexType, bool>> expConvention = GetCriterion(sc);
                return dbContext.SexType.Count(expConvention);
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
        /// With cascadeDelete, the EmployeeInfo rows whose MPSexId has this SexId are passed to the
        /// base LogicDeleteAll. Otherwise, if isCheck is set, _IsHaveSub throws when such rows
        /// exist. Whenever it returns normally, the row is marked Deleted, which needs a non-null
        /// dbContext.
        /// </summary>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            if (cascadeDelete)
            {
                Expression<Func<EmployeeInfo, bool>> expSub = PredicateExtensions.True<EmployeeInfo>();
                // Captures this instance's SexId, so the sub-query matches only employees of this
                // sex.
                expSub = expSub.And(t => t.MPSexId.SexId == SexId);
                BaseDB<EmployeeInfo, WelveNixDB>.LogicDeleteAll<SexType>(this, expSub, dbContext);
            }
            else if (isCheck)
            {
                IsHaveSub(dbContext);
            }
            // The row has no DeleteTime, so it is marked Deleted.
            dbContext.Entry(this).State = EntityState.Deleted;
        }

        /// <summary>
        /// Counts EmployeeInfo rows through EmployeeInfo.CountAll, with SexIdArr holding only this
        /// SexId and using the caller's context. Any count above zero throws
        /// ExistSubElementsException and stops the delete.
        /// </summary>
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
            EmployeeInfoSC employeeInfoSC = new EmployeeInfoSC();
            employeeInfoSC.SexIdArr = new long?[] { SexId };
            int count = EmployeeInfo.CountAll(employeeInfoSC, dbContext);
            if (count > 0)
            {
                throw new ExistSubElementsException("该性别下存在具体内容,不能删除");
            }
        }

        /// <summary>
        /// Takes the larger of the stored maximum and the maximum in the context's Local set, which
        /// includes added but unsaved rows, then adds 1. A stored maximum of 3 plus one unsaved row
        /// with SexId 4 gives 5. Max over long? ignores nulls, so an empty table and an empty Local
        /// give 0 and the new id is 1.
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
                long maxId = new[] { dbContext.SexType.Max(t => t.SexId), dbContext.SexType.Local.Max(t => t.SexId) }.Max().GetValueOrDefault();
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
        /// Parses the text key with DBTypeHelper.GetInt64; no value, or no matching row, means
        /// nothing happens. A found row goes through LogicDelete with isCheck false.
        /// </summary>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            long? id = DBTypeHelper.GetInt64(key);
            if (id.HasValue)
            {
                SexType record = TryFind(id, dbContext);
                if (record != null)
                {
                    record.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }

        /// <summary>
        /// Finds by SexId; a context created here is disposed before the row is returned.
        /// </summary>
        protected static SexType _TryFind(long? key, WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            IQueryable<SexType> list = GetInclude(dbContext.SexType);
            SexType result = list.FirstOrDefault(t => t.SexId == key);
            if (isNewContext)
            {
                dbContext.Dispose();
            }
            return result;
        }

        /// <summary>
        /// SetDefaultValue runs first so SexId is assigned before Add. With no context, NewId and
        /// the insert use separate temporary contexts and the row is saved at once. With a context,
        /// the row is only added, and later creates in the same context see it through Local and
        /// get the next id.
        /// </summary>
        protected void _Create(WelveNixDB dbContext)
        {
            SetDefaultValue(dbContext);
            if (dbContext == null)
            {
                using (dbContext = new WelveNixDB())
                {
                    dbContext.SexType.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                dbContext.SexType.Add(this);
            }
        }

        protected void _Update(WelveNixDB dbContext)
        {
        }

        /// <summary>
        /// IsLogicDelete comes from the base class. When it is true, LogicDelete runs with
        /// cascading; otherwise the row is marked Deleted for the next SaveChanges.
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

    #region SexTypeSC

    /// <summary>
    /// SexType查询条件类
    /// </summary>
    public class SexTypeSC:SexTypeDesignerSC
    {
        public SexTypeSC()
            : base()
        {
        }
    }


    /// <summary>
    /// SexType查询条件设计类
    /// </summary>
    public class SexTypeDesignerSC : BaseSC
    {
		


	    /// <summary>
	    /// SexIdArr
	    /// </summary>
	    /// <remarks>
	    ///SexIdArr
	    /// </remarks>
	    /// <history>
	    /// 2017-12-26 14：31 Created
	    /// </history>
        public virtual long?[] SexIdArr { get; set; }

	    /// <summary>
	    /// 性别
	    /// </summary>
	    /// <remarks>
	    ///性别
	    /// </remarks>
	    /// <history>
	    /// 2017-12-26 14：31 Created
	    /// </history>
        public virtual string SexName { get; set; }

	    /// <summary>
	    /// 通用查询性别
	    /// </summary>
	    /// <remarks>
	    ///通用查询性别
	    /// </remarks>
	    /// <history>
	    /// 2017-12-26 14：31 Created
	    /// </history>
        public virtual string SexNameLike { get; set; }

		
    }

    #endregion

}
