/*
 * Maps the PermissionModule table through Entity Framework and wraps querying, creation, id
 * allocation and deletion around it. A search object (PermissionModuleSC) becomes a predicate in
 * _GetCriterion, and _SearchAll then adds ordering and optional paging; SearchAll, SearchOne and
 * CountAll build on those steps. Create fills in defaults, including a new ModuleId worked out
 * from saved and pending rows, before adding the entity. LogicDelete stamps DeleteTime after
 * either logically deleting or checking the linked PermissionOperate and TipInfo rows, and every
 * new search object filters out rows whose DeleteTime is set. Each public method hands straight
 * off to a protected underscore version.
 */
using LansumCommon;
using LansumCommon.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WelveNix.DBModel.Employee
{
    #region 实现类
    /// <summary>
    /// 模块
    /// </summary>
    [Table("[PermissionModule]")]
    public class PermissionModule : BaseDB<PermissionModule, WelveNixDB>
    {
		private bool _IsAllowCascadeDelete = false;
		public PermissionModule()
			: base()
		{
			// Runs the empty _PermissionModule hook, then copies the private flag (false) into
			// IsAllowCascadeDelete.
			this._PermissionModule();
			this.IsAllowCascadeDelete = this._IsAllowCascadeDelete;
        }

		public static IList<PermissionModule> SearchAll(PermissionModuleSC sc, WelveNixDB dbContext)
		{
			// ToArray runs the query at once, so the result no longer depends on the context
			// staying open.
			return _SearchAll(sc, dbContext).ToArray();
		}

		public static IQueryable<PermissionModule> GetInclude(IQueryable<PermissionModule> list)
		{
			return _GetInclude(list);
		}

		public static PermissionModule SearchOne(PermissionModuleSC sc, WelveNixDB dbContext)
		{
			return _SearchOne(sc, dbContext);
		}

		public static int CountAll(PermissionModuleSC sc, WelveNixDB dbContext)
		{
			return _CountAll(sc, dbContext);
		}

		protected static Expression<Func<PermissionModule, bool>> GetCriterion(PermissionModuleSC sc)
		{
			var predicate = _GetCriterion(sc);
			return predicate;
		}
		
		protected static IQueryable<PermissionModule> GetOrder(IQueryable<PermissionModule> list, PermissionModuleSC sc)
		{
			return _GetOrder(list, sc);
		}

		public static PermissionModule TryFind(long? key, WelveNixDB dbContext)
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

		public override void LogicDelete(bool isCheck,bool cascadeDelete, WelveNixDB dbContext)
		{
			_LogicDelete(isCheck,cascadeDelete, dbContext);
		}

		public static void DeleteByPrimaryKey(string key,bool cascadeDelete, WelveNixDB dbContext)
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
		
        #region 字段

        /// <summary>
        /// The database does not generate this key, so _SetDefaultValue fills it from NewId when it
        /// is null.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long? ModuleId { get; set; }
		/// <summary>
        /// 父模块（NULL代表模块）
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public long? ParentModuleId { get; set; }
		/// <summary>
        /// 是否系统模块（不能修改）
        /// </summary>
        public bool? IsSystem { get; set; }
		/// <summary>
        /// 模块名称
        /// </summary>
        public string ModuleName { get; set; }
		/// <summary>
        /// 代码定位
        /// </summary>
        public string URL { get; set; }
		/// <summary>
        /// 序号
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public long? SortNO { get; set; }
		/// <summary>
        /// 添加时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }
		/// <summary>
        /// 修改时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? UpdateTime { get; set; }
		/// <summary>
        /// 删除时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? DeleteTime { get; set; }
		#endregion

		protected void _SetDefaultValue(WelveNixDB dbContext)
		{
			// Each default applies only when the property is still null, so values the caller set
			// are kept. ModuleId is set last, by NewId.
			IsSystem = IsSystem == null ? false : IsSystem;
			// A new row is placed after the current highest SortNO. For example, a highest value
			// of 5 gives 6, and an empty table (Max is null) gives 0+1 = 1.
			SortNO = SortNO == null ? (dbContext.PermissionModule.Max(t=>t.SortNO)??0)+1 : SortNO;
			AddTime = AddTime == null ? DateTime.Now : AddTime;
			UpdateTime = UpdateTime == null ? DateTime.Now : UpdateTime;
			ModuleId = ModuleId == null ? NewId(dbContext) : ModuleId;
		}

        private void _PermissionModule()
        {
        }

		protected static Expression<Func<PermissionModule , bool>> _GetCriterion(PermissionModuleSC sc)
		{
			// The predicate starts as always-true, and each supplied filter is ANDed onto it.
			Expression<Func<PermissionModule , bool>> predicate = PredicateExtensions.True<PermissionModule>();
			
			#region
			
			
			// ModuleIdArr and ModuleNameLike are ORed with each other before being ANDed in. For
			// example, ModuleIdArr {3} with a name fragment matches module 3 and also any module
			// whose name contains the fragment. Starting from False means that only the filters
			// actually supplied can add matches.
			if (!string.IsNullOrEmpty(sc.ModuleNameLike) || (sc.ModuleIdArr != null && sc.ModuleIdArr.Length != 0))
            {
                Expression<Func<PermissionModule, bool>> temp = PredicateExtensions.False<PermissionModule>();
                if (sc.ModuleIdArr != null && sc.ModuleIdArr.Length != 0)
                {
                    temp = temp.Or(t => sc.ModuleIdArr.Contains(t.ModuleId));
                }
                if (!string.IsNullOrEmpty(sc.ModuleNameLike))
                {
					temp = temp.Or(t => t.ModuleName.Contains(sc.ModuleNameLike));
                }
                predicate = predicate.And(temp);
				
			}
			
			// DefaultWhere is built in the search object's constructor as DeleteTime == null, so
			// logically deleted modules are excluded from searches and counts.
			predicate = predicate.And(sc.DefaultWhere);	
			
			if (sc.ParentModuleId.HasValue)
            {
                predicate = predicate.And(t => t.ParentModuleId == sc.ParentModuleId);
            }
			
			if (sc.IsSystem.HasValue)
            {
                predicate = predicate.And(t => t.IsSystem == sc.IsSystem);
            }
			
			if (!string.IsNullOrEmpty(sc.ModuleName))
            {
                predicate = predicate.And(t => t.ModuleName == sc.ModuleName);
            }
			
			#region
			
			if (!string.IsNullOrEmpty(sc.ModuleName))
            {
                predicate = predicate.And(t => t.ModuleName == sc.ModuleName);
            }
			#endregion
			
			#region 匹配
			
			if (!string.IsNullOrEmpty(sc.URL))
            {
                predicate = predicate.And(t => t.URL == sc.URL);
            }
			#endregion
			
			
			
			if (sc.AddTimeBegin.HasValue)
            {
                predicate = predicate.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd.HasValue)
            {
                // The end date becomes midnight at the start of the following day and is used with
                // <, so rows added at any time on the end day are included.
                DateTime TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                predicate = predicate.And(t => t.AddTime < TempDate);
            }
			
			
			#endregion

			return predicate;
		}

		protected static IQueryable<PermissionModule> _SearchAll(PermissionModuleSC sc, WelveNixDB dbContext)
		{
			if (sc == null)
			{
				// A null search object means no filters beyond the default not-deleted condition.
				sc = new PermissionModuleSC();
			}
			var predicate = GetCriterion(sc);
			// The query stays deferred here; nothing is sent to the database until the caller
			// enumerates it.
			var list = GetInclude(dbContext.PermissionModule);
			list = list.Where(predicate);
			
			
			list = GetOrder(list, sc);
            // Paging applies only when both values are present, and PageIndex counts from 1. For
            // example, PageIndex 3 with PageSize 20 skips 40 rows and takes 20. Ordering is
            // applied first so that pages are stable.
            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
			return list;
		}

		protected static IQueryable<PermissionModule> _GetInclude(IQueryable<PermissionModule> list)
		{
			return list;
		}
    
		protected static IQueryable<PermissionModule> _GetOrder(IQueryable<PermissionModule> list, PermissionModuleSC sc)
		{
			if (string.IsNullOrEmpty(sc.Sort))
			{
                // With no Sort given, the highest SortNO comes first.
                list = list.OrderByDescending(t => t.SortNO);
			}
			else
			{
				list = BaseGetOrder(list, sc);
			} 	
			return list;
		}

		protected static PermissionModule _SearchOne(PermissionModuleSC sc, WelveNixDB dbContext = null)
		{
			if (dbContext == null)
			{
				using (WelveNixDB tempContext = new WelveNixDB())
				{
					// FirstOrDefault runs the query inside the using block, before the temporary
					// context is disposed.
					return _SearchAll(sc, tempContext).FirstOrDefault();
				}
			}
			return _SearchAll(sc, dbContext).FirstOrDefault();
		}

		protected static int _CountAll(PermissionModuleSC sc, WelveNixDB dbContext = null)
		{
			bool isNewContext = false;
			if (sc == null)
            {
                sc = new PermissionModuleSC();
            }
			if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
			try
            {
				var predicate = GetCriterion(sc);
                // Counts the filtered rows directly. Ordering, includes and paging are not
                // applied, so the total ignores PageIndex and PageSize.
                int count = dbContext.PermissionModule.Count(predicate);
                return count;
			}
            finally
            {
                if (isNewContext)
                {
                    // Only a context created here is disposed; a context passed in by the caller
                    // stays open.
                    dbContext.Dispose();
                }
            }
		}
		
		protected void _LogicDelete(bool isCheck,bool cascadeDelete, WelveNixDB dbContext)
		{
			if (cascadeDelete)
			{
			// With cascade, the PermissionOperate and then the TipInfo rows linked to this module
			// through MPModuleId are logically deleted through the shared base helper.
			Expression<Func<PermissionOperate, bool>> whereExpPermissionOperateByMPModuleId = PredicateExtensions.True<PermissionOperate>();
			whereExpPermissionOperateByMPModuleId = whereExpPermissionOperateByMPModuleId.And(t => t.MPModuleId.ModuleId == this.ModuleId);
			BaseDB<PermissionOperate, WelveNixDB>.LogicDeleteAll<PermissionModule>(this, whereExpPermissionOperateByMPModuleId, dbContext);Expression<Func<WelveNix.DBModel.Tips.TipInfo, bool>> whereExpTipInfoByMPModuleId = PredicateExtensions.True<WelveNix.DBModel.Tips.TipInfo>();
			whereExpTipInfoByMPModuleId = whereExpTipInfoByMPModuleId.And(t => t.MPModuleId.ModuleId == this.ModuleId);
			BaseDB<WelveNix.DBModel.Tips.TipInfo, WelveNixDB>.LogicDeleteAll<PermissionModule>(this, whereExpTipInfoByMPModuleId, dbContext);	
			}
			else if (isCheck)
			{
			// Without cascade, and with isCheck set, IsHaveSub throws if any child rows exist,
			// which stops the method before DeleteTime is set.
			this.IsHaveSub(dbContext);
			}     
			this.DeleteTime = DateTime.Now;
			// Update ends in an empty _Update, and no SaveChanges happens here, so the new
			// DeleteTime reaches the database only when the caller's context saves.
			this.Update(dbContext);
		}
		
		protected void _IsHaveSub(WelveNixDB dbContext)
		{
			var tempPermissionOperateSC = new PermissionOperateSC();
			// Reuses the child search objects' ModuleIdArr filter to count the rows that belong to
			// this module only.
			tempPermissionOperateSC.ModuleIdArr = new long?[]{this.ModuleId};
			var countPermissionOperate = PermissionOperate.CountAll(tempPermissionOperateSC, dbContext);
			if (countPermissionOperate > 0)
			{
			// Throws on the first kind of child found, so TipInfo is not counted when
			// PermissionOperate rows exist.
			throw new LansumCommon.ExistSubElementsException("该模块下存在具体内容,不能删除");
			}			var tempTipInfoSC = new WelveNix.DBModel.Tips.TipInfoSC();
			tempTipInfoSC.ModuleIdArr = new long?[]{this.ModuleId};
			var countTipInfo = WelveNix.DBModel.Tips.TipInfo.CountAll(tempTipInfoSC, dbContext);
			if (countTipInfo > 0)
			{
			throw new LansumCommon.ExistSubElementsException("该模块下存在具体内容,不能删除");
			}			}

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
				// Takes the larger of the saved maximum and the maximum among entities added to
				// this context but not yet saved, so several Creates before one SaveChanges get
				// distinct ids. For example, a saved max of 10 with a pending 11 gives 12. When
				// both are empty, both Max calls return null, ?? gives 0, and the result is 1.
				var maxId = new[] { dbContext.PermissionModule.Max(t => t.ModuleId), dbContext.PermissionModule.Local.Max(t => t.ModuleId) }.Max()??0;
				return Convert.ToInt64(maxId + 1);
			}
			finally
			{
				if (isNewContext)
				{
					dbContext.Dispose();
				}
			}
		}

		protected static void _DeleteByPrimaryKey(string key,bool cascadeDelete, WelveNixDB dbContext)
		{	
            // A key that does not convert to a number, or an id with no matching row, makes the
            // call do nothing without error.
            long? tempModuleId = DBTypeHelper.GetInt64(key);
			if (tempModuleId != null)
            {
                var model = TryFind(tempModuleId, dbContext);
                if (model != null)
                {
                    // isCheck is passed as false, so with cascadeDelete off no child check runs
                    // before the module is marked deleted.
                    model.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
		}

		protected static PermissionModule _TryFind(long? key, WelveNixDB dbContext = null)
		{
			bool isNewContext = false;
			if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
			var list = GetInclude(dbContext.PermissionModule);
			// This lookup does not apply DefaultWhere, so a module that is already logically
			// deleted can still be found.
			var model = list.FirstOrDefault(t => t.ModuleId == key);
			if (isNewContext)
            {
                // When a temporary context was used, it is disposed before returning, and the
                // entity is returned without a live context tracking it.
                dbContext.Dispose();
            }
			return model;
		}
		
		        protected void _Create(WelveNixDB dbContext)
        {
            // Without a context, the row is saved immediately in a temporary one. With a context,
            // it is only added, and the caller must call SaveChanges.
            if (dbContext == null)
            {
                using (dbContext = new WelveNixDB())
                {
                    // Defaults must come before Add so that the ModuleId key is set when the
                    // entity starts being tracked.
                    SetDefaultValue(dbContext);
                    dbContext.PermissionModule.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                SetDefaultValue(dbContext);
                dbContext.PermissionModule.Add(this);
            }
        }

        protected void _Update(WelveNixDB dbContext)
        {
        }

        protected void _Delete(WelveNixDB dbContext)
        {
            // In logic-delete mode the cascade is forced on, so linked PermissionOperate and
            // TipInfo rows are marked deleted too.
            if (IsLogicDelete)
            {
                LogicDelete(false, true, dbContext);
            }
            else
            {
                // Only marks the entity for removal; the row goes away when the caller's context
                // saves.
                dbContext.Entry(this).State = EntityState.Deleted;
            }
        }
        
		protected void _IsValid(WelveNixDB dbContext)
		{
        }    
	}
    #endregion

    #region 查询条件类
    /// <summary>
    /// This is the search object that callers pass to SearchAll, SearchOne and CountAll. All of its
    /// filters come from the designer base class.
    /// </summary>
    public class PermissionModuleSC : PermissionModuleDesignerSC
    {



    }
    #endregion

    #region 设计器类
    public class PermissionModuleDesignerSC : BaseSC
    {
        /// <summary>
        /// This field is ANDed into every predicate from _GetCriterion, and it can be replaced only
        /// from within the same assembly.
        /// </summary>
        internal Expression<Func<PermissionModule, bool>> DefaultWhere;



		/// <summary>
		/// Matched with Contains and ORed together with ModuleNameLike rather than ANDed with it.
		/// </summary>
		public virtual long?[] ModuleIdArr { get; set; }
		/// <summary>
        /// 父模块（NULL代表模块）
        /// </summary>
        public virtual long? ParentModuleId { get; set; }
		/// <summary>
        /// 是否系统模块（不能修改）
        /// </summary>
        public virtual bool? IsSystem { get; set; }
		/// <summary>
        /// 模块名称
        /// </summary>
        public virtual string ModuleName { get; set; }
		/// <summary>
		/// Substring match on ModuleName, unlike ModuleName, which requires an exact match.
		/// </summary>
		public virtual string ModuleNameLike { get; set; }
		/// <summary>
        /// 代码定位
        /// </summary>
        public virtual string URL { get; set; }
		/// <summary>
        /// 添加时间
        /// </summary>
        public virtual DateTime? AddTimeBegin { get; set; }
		/// <summary>
        /// 添加时间
        /// </summary>
        public virtual DateTime? AddTimeEnd { get; set; }

        public PermissionModuleDesignerSC()
        {
			// Builds the expression t => t.DeleteTime == null as an expression tree, so Entity
			// Framework can translate it to SQL. The constant is typed DateTime? to match the
			// property.
			ParameterExpression parameter = Expression.Parameter(typeof(PermissionModule), "t");
            Expression left = Expression.Property(parameter, typeof(PermissionModule).GetMethod("get_" + "DeleteTime"));
            Expression right = Expression.Constant(null, typeof(DateTime?));
            Expression filter = Expression.Equal(left, right);
            DefaultWhere = Expression.Lambda<Func<PermissionModule, bool>>(filter, new ParameterExpression[1] { parameter });

		}
    }
    #endregion
}
