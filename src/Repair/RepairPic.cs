/*
 * Stores image URLs with an add time, each linked to a parent RepairInfo, in the RepairPic table
 * through Entity Framework, with static query helpers and instance write helpers built on BaseDB.
 * RepairPicSC holds the filters: _GetCriterion builds one predicate from them, and _SearchAll adds
 * eager loading of the parent RepairInfo, ordering and optional paging on top. SearchAll,
 * SearchOne and CountAll work in the caller's context or in one they create and dispose for the
 * call. Create with a caller's context and the delete paths only change tracking state, so nothing
 * reaches the database until the caller saves. SetDefaultValue assigns the id from _NewId before
 * the entity is added.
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
    /// The public members delegate to underscore-prefixed protected implementations; those marked
    /// override are declared by BaseDB.
    /// </summary>
    [Table("[RepairPic]")]
        /// <summary>
        /// 报修图片
        /// </summary>
    public class RepairPic:BaseDB<RepairPic, WelveNixDB>
    {
        /// <summary>
        ///  是否允许级联删除
        /// </summary>
        private bool _IsAllowCascadeDelete = false;
        /// <summary>
        /// 构造
        /// </summary>
		public RepairPic()
        {
		    // Sets MPRepairInfoIdSpecified to true for every new instance; the flag is not mapped
		    // to a column and is left out of JSON and XML output.
		    _RepairPic();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }
        /// <summary>
        /// 查找所有
        /// </summary>
        /// <param name="sc">查询条件</param>
        /// <param name="dbContext">数据控制器【可空】</param>
        /// <returns>序列</returns>
		public static IList<RepairPic> SearchAll(RepairPicSC sc, WelveNixDB dbContext)
        {
            // A temporary context is used when none is given; ToArray runs the query before the
            // using block disposes that context, which a deferred IQueryable would not survive.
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
        public static IQueryable<RepairPic> GetInclude(IQueryable<RepairPic> list)
        {
            // SearchAll, SearchOne and TryFind read through this, so each row arrives with its
            // parent RepairInfo loaded.
            return _GetInclude(list);
        }
        /// <summary>
        /// 查找一个
        /// </summary>
        /// <param name="sc">查询条件</param>
        /// <param name="dbContext">数据控制器【可空】</param>
        /// <returns>对象</returns>
        public static RepairPic SearchOne(RepairPicSC sc, WelveNixDB dbContext)
        {
            // Returns the first row of the filtered, ordered query, or null when nothing matches;
            // paging fields in sc still apply first.
            return _SearchOne(sc, dbContext);
        }
        /// <summary>
        /// 统计数量
        /// </summary>
        /// <param name="sc">查询条件</param>
        /// <param name="dbContext">数据控制器【可空】</param>
        /// <returns>数量</returns>
        public static int CountAll(RepairPicSC sc, WelveNixDB dbContext)
        {
            // Uses the same predicate as SearchAll but skips ordering and paging, so the count
            // covers every matching row.
            return _CountAll(sc, dbContext);
        }
        /// <summary>
        /// 获取条件
        /// </summary>
        protected static Expression<Func<RepairPic, bool>> GetCriterion(RepairPicSC sc)
        {
            return _GetCriterion(sc);
        }
        /// <summary>
        /// 获取排序方式
        /// </summary>
        /// <param name="list">序列</param>
        /// <returns>排序</returns>
        protected static IQueryable<RepairPic> GetOrder(IQueryable<RepairPic> list, RepairPicSC sc)
        {
            return _GetOrder(list, sc);
        }
        /// <summary>
        /// 主键查找
        /// </summary>
        /// <param name="key">主键</param>
        /// <param name="dbContext">数据控制器【可空】</param>
        /// <returns>对象</returns>
		public static RepairPic TryFind(long? key, WelveNixDB dbContext)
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
            // The key is passed as text and parsed in _DeleteByPrimaryKey.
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
        public long? RepairPicId { get; set; }
         

	    /// <summary>
	    /// 外键对象
	    /// </summary>
	    [ForeignKey("RepairInfoId")]
        public RepairInfo MPRepairInfoId { get; set; }
        /// <summary>
        /// FK Specified
        /// </summary>
        [JsonIgnore()][XmlIgnore()][NotMapped]
        public bool MPRepairInfoIdSpecified { get; set; } 

            
	    /// <summary>
	    /// 报修id
	    /// </summary>
        public long? RepairInfoId { get; set; }
         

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
            // Fills only values still null, so an AddTime or id set beforehand is kept.
            AddTime = AddTime == null ? DateTime.Now : AddTime;
            // NewId uses the same context, so pending entities already added to it are taken into
            // account when the next id is picked.
            RepairPicId = RepairPicId == null ? NewId(dbContext) : RepairPicId;
        }

        private void _RepairPic()
        {
            MPRepairInfoIdSpecified = true;
        }
             
        /// <summary>
        /// 获取条件
        /// </summary>
        protected static Expression<Func<RepairPic, bool>> _GetCriterion(RepairPicSC sc)
        {
		    // Starts from a predicate that is always true and ANDs one clause for each filter that
		    // is set; with no filter every row matches.
		    Expression<Func<RepairPic, bool>> criterion = PredicateExtensions.True<RepairPic>();

            // The same text is used two ways and joined by OR: it is passed to TypeHelper.GetArr
            // to get parent RepairInfo ids, and it is matched as a substring of the parent's
            // RepairTitle. A row passes if either matches.
            if (!string.IsNullOrEmpty(sc.MPRepairInfoIdRepairTitleLike)) 
			{
                // Starting from false makes the OR chain accept only rows that meet at least one
                // of the branches below.
                Expression<Func<RepairPic, bool>> repairInfoWhere = PredicateExtensions.False<RepairPic>();
                long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPRepairInfoIdRepairTitleLike);
                repairInfoWhere = PredicateExtensions.Or<RepairPic>(repairInfoWhere, t => tempArr.Contains(t.MPRepairInfoId.RepairInfoId));
                repairInfoWhere = PredicateExtensions.Or<RepairPic>(repairInfoWhere, t => t.MPRepairInfoId.RepairTitle.Contains(sc.MPRepairInfoIdRepairTitleLike));
				criterion = PredicateExtensions.And<RepairPic>(criterion, repairInfoWhere);
            }
		 
			// A null array skips this filter; an empty array matches no rows.
			if (sc.RepairPicIdArr != null) 
			{
                criterion = PredicateExtensions.And<RepairPic>(criterion, t => sc.RepairPicIdArr.Contains(t.RepairPicId));
            }
            if (sc.RepairInfoIdArr != null) 
			{
                // Compares against the key of the parent navigation, not the RepairInfoId column.
                criterion = PredicateExtensions.And<RepairPic>(criterion, t => sc.RepairInfoIdArr.Contains(t.MPRepairInfoId.RepairInfoId));
            }
			
            if (sc.AddTimeBegin.HasValue) 
			{
                // Inclusive lower bound compared with the full timestamp.
                criterion = PredicateExtensions.And<RepairPic>(criterion, t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd.HasValue) 
			{
                // The end bound becomes midnight at the start of the following day and is used
                // exclusively, so the whole end day is included; an end of day D at 09:00 still
                // keeps rows from late on day D.
                var TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                criterion = PredicateExtensions.And<RepairPic>(criterion, t => t.AddTime < TempDate);
            }
            return criterion;
        }


        /// <summary>
        /// 查找所有
        /// </summary>
        /// <param name="sc">查询条件</param>
        /// <param name="dbContext">数据控制器</param>
        /// <returns>序列</returns>
        protected static IQueryable<RepairPic> _SearchAll(RepairPicSC sc, WelveNixDB dbContext)
        {
            // A null sc becomes an empty one, which means no filters, the default ordering and no
            // paging.
            sc = sc == null ? new RepairPicSC() : sc;
            Expression<Func<RepairPic, bool>> predicate = GetCriterion(sc);
            IQueryable<RepairPic> list = GetInclude(dbContext.RepairPic);
	        list = list.Where<RepairPic>(predicate);
            // Ordering must come before Skip and Take, because Entity Framework pages only ordered
            // queries and the page contents depend on that order.
            list = GetOrder(list, sc);

	        // Paging applies only when both values are present, and PageIndex counts from 1. For
	        // example, PageIndex 2 with PageSize 10 skips 10 rows and takes rows 11 to 20.
	        if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
	            list = list.Skip<RepairPic>(((sc.PageIndex.Value - 1)*sc.PageSize.Value)).Take<RepairPic>(sc.PageSize.Value);
            }
            // Still deferred; the query runs when the caller enumerates it.
            return list;
        }

        /// <summary>
        /// 按照外键获取导航属性
        /// </summary>
		protected static IQueryable<RepairPic> _GetInclude(IQueryable<RepairPic> list)
        {
            // Loads the parent RepairInfo eagerly, so MPRepairInfoId stays filled after TryFind
            // disposes its own context.
            list = list.Include(t => t.MPRepairInfoId);
            return list;
        }

        /// <summary>
        /// 获取排序方式
        /// </summary>
        /// <param name="list">序列</param>
        /// <returns>排序</returns>
        protected static IQueryable<RepairPic> _GetOrder(IQueryable<RepairPic> list, RepairPicSC sc)
        {
            // With no Sort value the newest AddTime comes first; otherwise BaseGetOrder orders by
            // what sc describes.
            if (string.IsNullOrEmpty(sc.Sort))
            {
                list = list.OrderByDescending<RepairPic, DateTime?>(t => t.AddTime);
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
        protected static RepairPic _SearchOne(RepairPicSC sc, WelveNixDB dbContext = null)
        {
            // FirstOrDefault runs inside the using block, so the temporary context is still open
            // while the query executes.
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
        protected static int _CountAll(RepairPicSC sc, WelveNixDB dbContext = null)
        {
            // Tracks whether this method created the context, so finally disposes only its own
            // context and never the caller's.
            bool isNewContext = false;
            sc = sc == null ? new RepairPicSC() : sc;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                Expression<Func<RepairPic, bool>> predicate = GetCriterion(sc);
                var count = dbContext.RepairPic.Count(predicate);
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
            // A cascade delete skips the IsHaveSub check; without cascade the check runs only when
            // isCheck is true.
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
            // Marks the row Deleted, so it is removed on the caller's next SaveChanges; dbContext
            // cannot be null here.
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
            // Ownership works as in _CountAll: the context is disposed in finally only if it was
            // created here.
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // The next id is one above the larger of the highest id saved in the table and the
                // highest id tracked in the context's Local view, so unsaved added entities are
                // counted. For example, a table maximum of 12 with no pending entities gives 13;
                // an empty table with nothing tracked gives null for both, 0 after
                // GetValueOrDefault, and 1.
                return Convert.ToInt64(new[] { dbContext.RepairPic.Max<RepairPic, long?>(t => t.RepairPicId), dbContext.RepairPic.Local.Max<RepairPic, long?>(t => t.RepairPicId) }.Max().GetValueOrDefault() + 1);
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
            // A key that DBTypeHelper.GetInt64 turns into null, or one that matches no row, leaves
            // the context unchanged.
            long? paraKey = DBTypeHelper.GetInt64(key);
            if (paraKey != null)
            {
                var model = TryFind(paraKey, dbContext);
                if (model != null)
                {
                    // isCheck is false, so the IsHaveSub check is skipped whatever cascadeDelete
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
        protected static RepairPic _TryFind(long? key, WelveNixDB dbContext = null)
        {
            // A context is created and owned here only when none was passed.
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
		    IQueryable<RepairPic> list = GetInclude(dbContext.RepairPic);
            // The parent is loaded with the row; when the context was created here it is disposed
            // before the return, leaving the entity untracked.
            var result = list.FirstOrDefault<RepairPic>(t => t.RepairPicId == key);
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
            // Runs first in both branches, so the id and AddTime exist before the entity is added.
            SetDefaultValue(dbContext);
            // A null context means a new one that adds and saves at once; with a caller's context
            // the entity is only added and waits for the caller's SaveChanges.
            if (dbContext == null)
            {
                using (dbContext = new WelveNixDB())
                {
                    dbContext.RepairPic.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else 
            {
                dbContext.RepairPic.Add(this);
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
            // If the base IsLogicDelete flag is true, the call goes through LogicDelete with
            // cascade set, skipping the IsHaveSub check; otherwise the entity is marked Deleted
            // directly. With this class's LogicDelete, both branches end in the Deleted state.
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
	public class RepairPicSC:RepairPicDesignerSC
     {
        /// <summary>
        /// 构造
        /// </summary>
		public RepairPicSC()
        {
        }
     }

    /// <summary>
    /// 查询构造器
    /// </summary>
    public class RepairPicDesignerSC : BaseSC
    {
        /// <summary>
        /// Null leaves the own key unfiltered; an empty array matches nothing.
        /// </summary>
        public virtual long?[] RepairPicIdArr { get; set; }
        /// <summary>
        /// Matched against the parent RepairInfo key through the navigation; null skips this filter
        /// and an empty array matches nothing.
        /// </summary>
        public virtual long?[] RepairInfoIdArr { get; set; }
        /// <summary>
        /// RepairTitle 模糊匹配
        /// </summary> 
        public virtual string MPRepairInfoIdRepairTitleLike { get; set; }
        /// <summary>
        /// Inclusive lower bound on AddTime.
        /// </summary>
        public virtual DateTime? AddTimeBegin { get; set; }
        /// <summary>
        /// Only its date counts: every time on that day is included.
        /// </summary>
        public virtual DateTime? AddTimeEnd { get; set; }
    
        /// <summary>
        /// 构造
        /// </summary>
		public RepairPicDesignerSC()
        {
        }
    }

}
