/*
 * Stores image URLs with an add time, each linked to a parent RepairLog, in the RepairLogPic table
 * through Entity Framework, and wraps reads and writes in static and instance helpers built on
 * BaseDB. A RepairLogPicSC carries the filters: _GetCriterion turns them into one predicate, and
 * _SearchAll adds eager loading of the parent log, ordering and optional paging. SearchAll,
 * SearchOne and CountAll run that query either in the caller's context or in a short-lived one
 * they create and dispose themselves. Create with a caller's context and the delete methods only
 * stage changes, with Add or EntityState.Deleted, so the caller must still call SaveChanges. Ids
 * are not produced by the database: SetDefaultValue asks _NewId for one before the entity is
 * added.
 */
using LansumCommon;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using System.Xml.Serialization;
using LansumCommon.Json;
using System.Linq;
using System.Linq.Expressions;




namespace WelveNix.DBModel.Repair
{
    /// <summary>
    /// Each public method forwards to an underscore-prefixed protected implementation; the ones
    /// marked override are declared by BaseDB.
    /// </summary>
    [Table("[RepairLogPic]")]
        /// <summary>
        /// RepairLogPic
        /// </summary>
    public class RepairLogPic:BaseDB<RepairLogPic, WelveNixDB>
    {
        /// <summary>
        ///  是否允许级联删除
        /// </summary>
        private bool _IsAllowCascadeDelete = false;
        /// <summary>
        /// 构造
        /// </summary>
		public RepairLogPic()
        {
		    // Sets MPRepairLogIdSpecified to true for every new instance; that flag is not mapped
		    // to a column and is left out of JSON and XML output.
		    _RepairLogPic();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }
        /// <summary>
        /// 查找所有
        /// </summary>
        /// <param name="sc">查询条件</param>
        /// <param name="dbContext">数据控制器【可空】</param>
        /// <returns>序列</returns>
		public static IList<RepairLogPic> SearchAll(RepairLogPicSC sc, WelveNixDB dbContext)
        {
            // With no context, a temporary one is opened, and ToArray runs the query before the
            // using block disposes it; an unevaluated IQueryable returned from here would run
            // against a disposed context.
            if (dbContext == null)
            {
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).ToArray();
                }
            }
            return _SearchAll(sc, dbContext).ToArray();
        }
        /// <summary>
        /// 获取导航属性
        /// </summary>
        /// <param name="list">序列</param>
        /// <returns>序列</returns>
        public static IQueryable<RepairLogPic> GetInclude(IQueryable<RepairLogPic> list)
        {
            // SearchAll, SearchOne and TryFind read through this, so the parent RepairLog comes
            // back in the same query.
            return _GetInclude(list);
        }
        /// <summary>
        /// 查找一个
        /// </summary>
        /// <param name="sc">查询条件</param>
        /// <param name="dbContext">数据控制器【可空】</param>
        /// <returns>对象</returns>
        public static RepairLogPic SearchOne(RepairLogPicSC sc, WelveNixDB dbContext)
        {
            // Returns the first row of _SearchAll's filtered, ordered query, or null when nothing
            // matches; any paging fields in sc still apply before the first row is taken.
            return _SearchOne(sc, dbContext);
        }
        /// <summary>
        /// 统计数量
        /// </summary>
        /// <param name="sc">查询条件</param>
        /// <param name="dbContext">数据控制器【可空】</param>
        /// <returns>数量</returns>
        public static int CountAll(RepairLogPicSC sc, WelveNixDB dbContext)
        {
            // Uses the same predicate as SearchAll but no ordering or paging, so PageSize and
            // PageIndex do not limit the count.
            return _CountAll(sc, dbContext);
        }
        /// <summary>
        /// 获取条件
        /// </summary>
        protected static Expression<Func<RepairLogPic, bool>> GetCriterion(RepairLogPicSC sc)
        {
            return _GetCriterion(sc);
        }
        /// <summary>
        /// 获取排序方式
        /// </summary>
        /// <param name="list">序列</param>
        /// <returns>排序</returns>
        protected static IQueryable<RepairLogPic> GetOrder(IQueryable<RepairLogPic> list, RepairLogPicSC sc)
        {
            return _GetOrder(list, sc);
        }
        /// <summary>
        /// 主键查找
        /// </summary>
        /// <param name="key">主键</param>
        /// <param name="dbContext">数据控制器【可空】</param>
        /// <returns>对象</returns>
		public static RepairLogPic TryFind(long? key, WelveNixDB dbContext)
        {
            return _TryFind(key, dbContext);
        }
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="dbContext">数据控制器【不可空】</param>
        public override void Create(WelveNixDB dbContext)
        {
            _Create(dbContext);
        }
        /// <summary>
        /// 新的主键
        /// </summary>
        /// <param name="dbContext">数据控制器【可空】</param>
        /// <returns>操作结果</returns>
        public static long? NewId(WelveNixDB dbContext)
        {
            return _NewId(dbContext);
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="dbContext">数据控制器【不可空】</param>
        public override void Update(WelveNixDB dbContext)
        {
            _Update(dbContext);
        }
        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="dbContext">数据控制器【不可空】</param>
        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            _SetDefaultValue(dbContext);
        }
        /// <summary>
        /// 物理删除
        /// </summary>
        /// <param name="dbContext">数据控制器【不可空】</param>
        public override void Delete(WelveNixDB dbContext)
        {
            _Delete(dbContext);
        }
        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="isCheck">是否判断级联</param>
        /// <param name="cascadeDelete">级联删除【可空】</param>
        /// <param name="dbContext">数据控制器【不可空】</param>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }
        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="key">主键</param>
        /// <param name="cascadeDelete">级联删除【可空】</param>
        /// <param name="dbContext">数据控制器</param>
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // The key is text here and is parsed in _DeleteByPrimaryKey.
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }
        /// <summary>
        /// 是否被其他表外键关系
        /// </summary>
        /// <param name="dbContext">数据控制器【可空】</param>
        public override void IsHaveSub(WelveNixDB dbContext)
        {
            _IsHaveSub(dbContext);
        }
        /// <summary>
        /// 是否有效
        /// </summary>
        /// <param name="dbContext">数据控制器【可空】</param>
        public override void IsValid(WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }
        


        #region Properties


	    /// <summary>
	    /// 主键
	    /// </summary>
	    [Key][DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long? RepairLogPicId { get; set; }
         

	    /// <summary>
	    /// 外键对象
	    /// </summary>
	    [ForeignKey("RepairLogId")]
        public RepairLog MPRepairLogId { get; set; }
        /// <summary>
        /// FK Specified
        /// </summary>
        [JsonIgnore()][XmlIgnore()][NotMapped]
        public bool MPRepairLogIdSpecified { get; set; } 

            
        /// <summary>
        /// Foreign key column named by the ForeignKey attribute on MPRepairLogId; it holds the key
        /// of the same parent row that the navigation points to.
        /// </summary>
        public long? RepairLogId { get; set; }
         

	    /// <summary>
	    /// img地址
	    /// </summary>
        public string ImgUrl { get; set; }
         

	    /// <summary>
	    /// 添加时间
	    /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }
         

                #endregion

        #region Methods

        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="dbContext">数据控制器</param>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // Fills only values still null, so an AddTime or id already set by the caller is kept.
            AddTime = AddTime == null ? DateTime.Now : AddTime;
            // The id comes from the same context, so entities already added to it but not yet
            // saved are counted when the next id is chosen.
            RepairLogPicId = RepairLogPicId == null ? NewId(dbContext) : RepairLogPicId;
        }

        private void _RepairLogPic()
        {
            MPRepairLogIdSpecified = true;
        }
             
        /// <summary>
        /// 获取条件
        /// </summary>
        protected static Expression<Func<RepairLogPic, bool>> _GetCriterion(RepairLogPicSC sc)
        {
		    // Starts from a predicate that is always true and ANDs one clause for each filter that
		    // is set; with no filters every row matches.
		    Expression<Func<RepairLogPic, bool>> criterion = PredicateExtensions.True<RepairLogPic>();

            // One text value drives two alternatives joined by OR: it is passed to
            // TypeHelper.GetArr to get parent log ids, and it is also matched as a substring of
            // the parent's RepairTitle. A row passes if either one holds.
            if (!string.IsNullOrEmpty(sc.MPRepairLogIdRepairTitleLike)) 
			{
                // Starting from false means the OR chain accepts only rows that meet at least one
                // of the two branches below.
                Expression<Func<RepairLogPic, bool>> repairLogWhere = PredicateExtensions.False<RepairLogPic>();
                long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPRepairLogIdRepairTitleLike);
                repairLogWhere = PredicateExtensions.Or<RepairLogPic>(repairLogWhere, t => tempArr.Contains(t.MPRepairLogId.RepairLogId));
                repairLogWhere = PredicateExtensions.Or<RepairLogPic>(repairLogWhere, t => t.MPRepairLogId.RepairTitle.Contains(sc.MPRepairLogIdRepairTitleLike));
				criterion = PredicateExtensions.And<RepairLogPic>(criterion, repairLogWhere);
            }
		 
			// A null array skips this filter, while an empty array leaves no id to match, so
			// nothing is returned.
			if (sc.RepairLogPicIdArr != null) 
			{
                criterion = PredicateExtensions.And<RepairLogPic>(criterion, t => sc.RepairLogPicIdArr.Contains(t.RepairLogPicId));
            }
            if (sc.RepairLogIdArr != null) 
			{
                // Compares against the key of the parent navigation rather than the RepairLogId
                // column.
                criterion = PredicateExtensions.And<RepairLogPic>(criterion, t => sc.RepairLogIdArr.Contains(t.MPRepairLogId.RepairLogId));
            }
			
            if (sc.AddTimeBegin.HasValue) 
			{
                // The lower bound is inclusive and is compared with the full timestamp.
                criterion = PredicateExtensions.And<RepairLogPic>(criterion, t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd.HasValue) 
			{
                // The end bound is moved to midnight at the start of the next day and used
                // exclusively, so the whole end day is included whatever its time part. For
                // example, an end of day D at 15:30 keeps rows up to, but not including, the start
                // of day D+1.
                var TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                criterion = PredicateExtensions.And<RepairLogPic>(criterion, t => t.AddTime < TempDate);
            }
            return criterion;
        }


        /// <summary>
        /// 查找所有
        /// </summary>
        /// <param name="sc">查询条件</param>
        /// <param name="dbContext">数据控制器</param>
        /// <returns>序列</returns>
        protected static IQueryable<RepairLogPic> _SearchAll(RepairLogPicSC sc, WelveNixDB dbContext)
        {
            // A null sc is replaced by an empty one, which means no filters, the default ordering
            // and no paging.
            sc = sc == null ? new RepairLogPicSC() : sc;
            Expression<Func<RepairLogPic, bool>> predicate = GetCriterion(sc);
            IQueryable<RepairLogPic> list = GetInclude(dbContext.RepairLogPic);
	        list = list.Where<RepairLogPic>(predicate);
            // Ordering comes before Skip and Take because Entity Framework pages only ordered
            // queries, and the contents of a page depend on that order.
            list = GetOrder(list, sc);

	        // Paging needs both values, and PageIndex counts from 1. For example, PageIndex 3 with
	        // PageSize 20 skips 40 rows and takes the next 20.
	        if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
	            list = list.Skip<RepairLogPic>(((sc.PageIndex.Value - 1)*sc.PageSize.Value)).Take<RepairLogPic>(sc.PageSize.Value);
            }
            // The query is still deferred here and runs only when the caller enumerates it.
            return list;
        }

        /// <summary>
        /// 按照外键获取导航属性
        /// </summary>
		protected static IQueryable<RepairLogPic> _GetInclude(IQueryable<RepairLogPic> list)
        {
            // Loads the parent RepairLog eagerly, so MPRepairLogId is already filled when TryFind
            // disposes its temporary context.
            list = list.Include(t => t.MPRepairLogId);
            return list;
        }

        /// <summary>
        /// 获取排序方式
        /// </summary>
        /// <param name="list">序列</param>
        /// <returns>排序</returns>
        protected static IQueryable<RepairLogPic> _GetOrder(IQueryable<RepairLogPic> list, RepairLogPicSC sc)
        {
            // Without a Sort value the newest AddTime comes first; otherwise BaseGetOrder orders
            // by what sc describes.
            if (string.IsNullOrEmpty(sc.Sort))
            {
                list = list.OrderByDescending<RepairLogPic, DateTime?>(t => t.AddTime);
            }
            else
            {
                list = BaseGetOrder(list, sc);
            }
            return list;
        }
        /// <summary>
        /// 查找一个
        /// </summary>
        /// <param name="sc">查询条件</param>
        /// <param name="dbContext">数据控制器</param>
        /// <returns>对象</returns>
        protected static RepairLogPic _SearchOne(RepairLogPicSC sc, WelveNixDB dbContext = null)
        {
            // The temporary context lives only for this call, and FirstOrDefault runs the query
            // inside the using block.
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
        /// 统计数量
        /// </summary>
        /// <param name="sc">查询条件</param>
        /// <param name="dbContext">数据控制器</param>
        /// <returns>数量</returns>
        protected static int _CountAll(RepairLogPicSC sc, WelveNixDB dbContext = null)
        {
            // isNewContext records whether this method owns the context, so the finally block
            // disposes only a context it created and never the caller's.
            bool isNewContext = false;
            sc = sc == null ? new RepairLogPicSC() : sc;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                Expression<Func<RepairLogPic, bool>> predicate = GetCriterion(sc);
                var count = dbContext.RepairLogPic.Count(predicate);
                return count;
            }
            finally
            {
              if (isNewContext == true)
              {
                  dbContext.Dispose();
              }
            }
        }
        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="isCheck">是否判断级联</param>
        /// <param name="cascadeDelete">级联删除【可空】</param>
        /// <param name="dbContext">数据控制器</param>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // When cascadeDelete is true the IsHaveSub check is skipped; when it is false the
            // check runs only if isCheck is true.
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
            // Marks the row Deleted in dbContext, so it is removed on the caller's next
            // SaveChanges; a null dbContext cannot be used here.
            dbContext.Entry(this).State = EntityState.Deleted;
        }
        /// <summary>
        /// 是否被其他表外键关系
        /// </summary>
        /// <param name="dbContext">数据控制器</param>
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
        }
        /// <summary>
        /// 新的主键
        /// </summary>
        /// <param name="dbContext">数据控制器</param>
        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            // As in _CountAll, the context is disposed in finally only when it was created here.
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // The next id is one above the larger of two values: the highest id saved in the
                // table and the highest id among entities tracked in the context, including added
                // but unsaved ones. For example, a table maximum of 7 and a pending entity with 9
                // give 10. With an empty table and nothing tracked, both maxima are null,
                // GetValueOrDefault gives 0 and the result is 1.
                return Convert.ToInt64(new[] { dbContext.RepairLogPic.Max<RepairLogPic, long?>(t => t.RepairLogPicId), dbContext.RepairLogPic.Local.Max<RepairLogPic, long?>(t => t.RepairLogPicId) }.Max().GetValueOrDefault() + 1);
            }
            finally
            {
              if (isNewContext == true)
              {
                  dbContext.Dispose();
              }
            }
        }

        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="key">主键</param>
        /// <param name="cascadeDelete">级联删除</param>
        /// <param name="dbContext">数据控制器</param>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // If DBTypeHelper.GetInt64 returns null for the key, or no row has that key, the call
            // ends with nothing marked.
            long? paraKey = DBTypeHelper.GetInt64(key);
            if (paraKey != null)
            {
                var model = TryFind(paraKey, dbContext);
                if (model != null)
                {
                    // Passing isCheck as false skips the IsHaveSub check whatever cascadeDelete
                    // is.
                    model.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }
        /// <summary>
        /// 主键查找
        /// </summary>
        /// <param name="key">主键</param>
        /// <param name="dbContext">数据控制器</param>
        protected static RepairLogPic _TryFind(long? key, WelveNixDB dbContext = null)
        {
            // The context is owned here only when none was passed, and only that one is disposed.
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
		    IQueryable<RepairLogPic> list = GetInclude(dbContext.RepairLogPic);
            // The entity comes back with its parent loaded; if the context was created here it is
            // disposed before the return, so the result is no longer tracked.
            var result = list.FirstOrDefault<RepairLogPic>(t => t.RepairLogPicId == key);
            if (isNewContext == true)
            {
                dbContext.Dispose();
            }
            return result;
        }
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="dbContext">数据控制器</param>
        protected void _Create(WelveNixDB dbContext)
        {
            // Runs before Add in both branches, so the id and AddTime are set before the entity is
            // tracked.
            SetDefaultValue(dbContext);
            // With no context, a new one adds the entity and saves at once; with a caller's
            // context the entity is only added and stays pending until the caller calls
            // SaveChanges.
            if (dbContext == null)
            {
                using (dbContext = new WelveNixDB())
                {
                    dbContext.RepairLogPic.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else 
            {
                dbContext.RepairLogPic.Add(this);
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="dbContext">数据控制器</param>
        protected void _Update(WelveNixDB dbContext)
        {
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dbContext">数据控制器</param>
        protected void _Delete(WelveNixDB dbContext)
        {
            // When the base IsLogicDelete flag is true, the call goes through LogicDelete with
            // cascade set, which skips the IsHaveSub check; otherwise the entity is marked Deleted
            // directly. With this class's LogicDelete, both paths end in the same Deleted state.
            if (this.IsLogicDelete == true)
            {
                this.LogicDelete(false, true, dbContext);
            }
            else
            {
                dbContext.Entry(this).State = EntityState.Deleted;
            }
        }

        /// <summary>
        /// 是否有效
        /// </summary>
        /// <param name="dbContext">数据控制器</param>
        protected void _IsValid(WelveNixDB dbContext)
        {
        }

        #endregion
    }

    
    
    /// <summary>
    /// 查询构造器
    /// </summary>
	public class RepairLogPicSC:RepairLogPicDesignerSC
     {
        /// <summary>
        /// 构造
        /// </summary>
		public RepairLogPicSC()
        {
        }
     }

    /// <summary>
    /// 查询构造器
    /// </summary>
    public class RepairLogPicDesignerSC : BaseSC
    {
        /// <summary>
        /// Null leaves the own key unfiltered; an empty array matches nothing.
        /// </summary>
        public virtual long?[] RepairLogPicIdArr { get; set; }
        /// <summary>
        /// Matched against the parent log's key through the navigation; null skips this filter and
        /// an empty array matches nothing.
        /// </summary>
        public virtual long?[] RepairLogIdArr { get; set; }
        /// <summary>
        /// RepairTitle 模糊匹配
        /// </summary> 
        public virtual string MPRepairLogIdRepairTitleLike { get; set; }
        /// <summary>
        /// Inclusive lower bound on AddTime.
        /// </summary>
        public virtual DateTime? AddTimeBegin { get; set; }
        /// <summary>
        /// Only the date part counts: every time on this day is included, and later days are not.
        /// </summary>
        public virtual DateTime? AddTimeEnd { get; set; }
    
        /// <summary>
        /// 构造
        /// </summary>
		public RepairLogPicDesignerSC()
        {
        }
    }

}
