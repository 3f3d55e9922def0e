// [CityInfo]  数据库实体层 csharp

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Data.Entity.Validation;

using LansumCommon;


namespace WelveNix.DBModel.Area
{
    /// <summary>
    /// CityInfo数据访问层代码
    /// </summary>
    [Table("[CityInfo]")]
    public class CityInfo : BaseDB<CityInfo, WelveNixDB>
    {
        #region 字段属性
        /// <summary>
        /// CityId is the primary key and is never generated by the database; when it is null at
        /// creation, _SetDefaultValue fills it with NewId, one more than the highest id in the
        /// table or among the context's unsaved entries.
        /// </summary>
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        /// <summary>
        ///字段：CityId bigint(8) 
        /// </summary>
        public Int64? CityId { get; set; }

        /// <summary>
        ///字段：CityName nvarchar(50) 
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        ///字段：ParentId bigint(8) 
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public Int64? ParentId { get; set; }

        /// <summary>
        ///字段：NavLevel bigint(8) 
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public Int64? NavLevel { get; set; }

        /// <summary>
        ///字段：JianPin char(20) 
        /// </summary>
        public string JianPin { get; set; }

        /// <summary>
        ///字段：QuanPin nvarchar(100) 
        /// </summary>
        public string QuanPin { get; set; }
		
        /// <summary>
        ///字段：SortNO bigint(8) 
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public Int64? SortNO { get; set; }

        /// <summary>
        ///字段：AddTime datetime 
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }

        /// <summary>
        ///字段：UpdateTime datetime 
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        ///字段：DeleteTime datetime 
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? DeleteTime { get; set; }

        /// <summary>
        ///字段：IsHot bit(1) 
        /// </summary>
        public bool? IsHot { get; set; }
        #endregion


        //是否允许级联删除
        private bool _IsAllowCascadeDelete = false;
        /// <summary>
        /// Runs the _CityInfo hook, which is empty, and then copies _IsAllowCascadeDelete (false)
        /// into the inherited IsAllowCascadeDelete property, so a new instance starts with cascade
        /// deletion disallowed.
        /// </summary>
        public CityInfo()
        {
            _CityInfo();

            //允许级联删除?
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }


        #region 公有方法

                /// <summary>
        /// 查找所有记录
        /// </summary>
        public static IList<CityInfo> SearchAll(CityInfoSC sc, WelveNixDB dbContext)
        {

            // ToArray runs the filtered, ordered and optionally paged query at once, so the caller
            // gets loaded rows rather than a deferred query tied to dbContext.
            return _SearchAll(sc, dbContext).ToArray();
        }


     				/// <summary>
        /// 获取表关连引用数据
        /// </summary>
        public static IQueryable<CityInfo> GetInclude(IQueryable<CityInfo> list)
        {
            // Passes the query through unchanged; _GetInclude adds no related data, so navigation
            // properties are not eagerly loaded here.
            return _GetInclude(list);
        }

        /// <summary>
        /// 查找匹配的对象
        /// </summary>
        public static CityInfo SearchOne(CityInfoSC sc, WelveNixDB dbContext)
        {
            // Returns the first row of the same filtered, ordered and paged query SearchAll
            // builds, or null when nothing matches; with no sort set that is the row with the
            // highest SortNO.
            return _SearchOne(sc, dbContext);
        }

        /// <summary>
        /// 符合搜索条记录总数
        /// </summary>
        public static int CountAll(CityInfoSC sc, WelveNixDB dbContext)
        {
            // Counts with the filter only: ordering and PageIndex/PageSize are ignored, so the
            // total covers every matching row, not one page.
            return _CountAll(sc, dbContext);
        }

        #endregion
        #region 保护方法

        /// <summary>
        /// 获取搜索谓词
        /// </summary>
        protected static Expression<Func<CityInfo, bool>> GetCriterion(CityInfoSC sc)
        {
            return _GetCriterion(sc);
        }

        /// <summary>
        /// 获取搜索排序
        /// </summary>
        protected static IQueryable<CityInfo> GetOrder(IQueryable<CityInfo> list, CityInfoSC sc)
        {
            // Orders by SortNO descending unless sc.Sort is set, in which case BaseGetOrder
            // decides.
            return _GetOrder(list, sc);
        }
        public static CityInfo TryFind(Int64? key, WelveNixDB dbContext)
        {
            return _TryFind(key, dbContext);
        }
        /// <summary>
        /// Fills defaults and adds the entity; it saves at once only when no context is passed,
        /// otherwise the caller must call SaveChanges.
        /// </summary>
        public override void Create(WelveNixDB dbContext)
        {
            _Create(dbContext);
        }
        /// <summary>
        /// Yields the highest CityId found in the table and in the context's local entries plus
        /// one, or 1 when there are none.
        /// </summary>
        public static Int64? NewId(WelveNixDB dbContext)
        {
            return _NewId(dbContext);
        }
        public override void Update(WelveNixDB dbContext)
        {
            _Update(dbContext);
        }

        /// <summary>
        ///设置默认值
        /// </summary>
        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            _SetDefaultValue(dbContext);
        }

        /// <summary>
        /// Either soft-deletes with cascading or marks the entity Deleted in the context, depending
        /// on the inherited IsLogicDelete flag.
        /// </summary>
        public override void Delete(WelveNixDB dbContext)
        {
            _Delete(dbContext);
        }
        /// <summary>
        /// isCheck asks for the child check and cascadeDelete soft-deletes the children first; when
        /// both are true, cascading wins and the check is skipped.
        /// </summary>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        /// <summary>
        ///通过主键删除对象
        /// </summary>
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // Parses the string key to Int64 and soft-deletes the matching city; an unconvertible
            // key or a missing record makes this a no-op.
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }
        /// <summary>
        ///是否存在子关联对象
        /// </summary>
        public override void IsHaveSub(WelveNixDB dbContext)
        {
            // Throws ExistSubElementsException when any organize, repair or repair log row refers
            // to this city; returns normally otherwise.
            _IsHaveSub(dbContext);
        }
        public override void IsValid(WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }
        #endregion
        #region 内部方法

        /// <summary>
        ///设置默认值
        /// </summary>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // Each default applies only when the field is null, so values set by the caller are
            // kept; NavLevel starts at 1.
            this.NavLevel = this.NavLevel ?? 1;

            // New rows go after the highest SortNO: with a maximum of 7 this gives 8, and on an
            // empty table Max yields null, GetValueOrDefault gives 0 and the result is 1. Because
            // the default order is SortNO descending, newly added cities list first.
            this.SortNO = this.SortNO ?? dbContext.CityInfo.Max(t => t.SortNO).GetValueOrDefault() + 1;

            // AddTime and UpdateTime both take the local clock time, so a new record starts with
            // the two equal unless either was set.
            this.AddTime = this.AddTime ?? DateTime.Now;

            this.UpdateTime = this.UpdateTime ?? DateTime.Now ;
            // The id is assigned last, through NewId, which also looks at entities already added
            // to this context but not yet saved.
            this.CityId = this.CityId ?? NewId(dbContext);
        }

        /// <summary>
        /// 添加或编辑记录之前调用，可在此初始化字段默认值
        /// </summary>
        private void _CityInfo()
        {
        }


        /// <summary>
        /// 获取搜索谓词
        /// </summary>
        protected static Expression<Func<CityInfo, bool>> _GetCriterion(CityInfoSC sc)
        {
            // Starting from an always-true predicate lets each optional condition be ANDed on;
            // with no criteria set, only DefaultWhere restricts the rows.
            Expression<Func<CityInfo, bool>> WhereExpression = PredicateExtensions.True<CityInfo>();

            // The keyword conditions, a name fragment and an id list, form one OR group that is
            // ANDed in as a whole: a row passes if it matches either.
            if (!string.IsNullOrEmpty(sc.CityNameLike)
            || (sc.CityIdArr != null && sc.CityIdArr.Length > 0))
            {
                // An always-false start makes each Or add an alternative; the block is entered
                // only when at least one of the two conditions is set, so the false seed is never
                // used alone.
                Expression<Func<CityInfo, bool>> tmpExpression = PredicateExtensions.False<CityInfo>();

                if (sc.CityIdArr != null && sc.CityIdArr.Length > 0)
                {
                    // Contains over the array is translated to an IN test on CityId.
                    tmpExpression = tmpExpression.Or(t => sc.CityIdArr.Contains(t.CityId));
                }

                if (!string.IsNullOrEmpty(sc.CityNameLike))
				{
					// String Contains becomes a substring match. Example: CityIdArr {3, 5} with
					// CityNameLike set keeps rows with id 3 or 5 plus any row whose name contains
					// the fragment.
					tmpExpression = tmpExpression.Or(t => t.CityName.Contains(sc.CityNameLike));
				}
				

                WhereExpression = WhereExpression.And(tmpExpression);

            }

            // DefaultWhere from the base search condition is always ANDed in, whatever else is
            // set.
            WhereExpression = WhereExpression.And(sc.DefaultWhere);


            				// Exact match on CityName, separate from the CityNameLike substring
            				// test.
            				if (!string.IsNullOrEmpty(sc.CityName))
				{
					WhereExpression = WhereExpression.And(t => t.CityName == sc.CityName);
				}
				

				if (!string.IsNullOrEmpty(sc.CityName))
				{
					WhereExpression = WhereExpression.And(t => t.CityName == sc.CityName);
				}
				

				if (sc.AddTimeBegin != null)
				{
            	    // The begin bound is inclusive.
            	    WhereExpression = WhereExpression.And(t => t.AddTime >= sc.AddTimeBegin);
				}
				// The end bound covers its whole day: any time on that day is moved to midnight
				// starting the next day and compared with <, so a record added late on the end day
				// still matches.
				if (sc.AddTimeEnd != null)
				{
					//小于
					DateTime TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
            	    WhereExpression = WhereExpression.And(t => t.AddTime < TempDate);
				}






            // The expression is returned uncompiled so Entity Framework can translate it to SQL.
            return WhereExpression;
        }

        /// <summary>
        /// 根据查询条件获取数据
        /// </summary>
        protected static IQueryable<CityInfo> _SearchAll(CityInfoSC sc, WelveNixDB dbContext)
        {
            // A null condition becomes a new empty one, so the query runs with only DefaultWhere,
            // the default order and no paging.
            if (sc == null)
            {
                sc = new CityInfoSC();
            }

            // Filter, then order, then page: LINQ to Entities needs an ordered query before Skip,
            // and paging after ordering keeps pages stable.
            Expression<Func<CityInfo, bool>> predicate = GetCriterion(sc);
            IQueryable<CityInfo> list = GetInclude(dbContext.CityInfo);
            list = list.Where(predicate);
            list = GetOrder(list, sc);

            if (sc.PageSize != null && sc.PageIndex != null)
            {
                // PageIndex counts from 1: PageIndex 3 with PageSize 20 skips 40 rows and takes
                // the next 20. Paging applies only when both are set.
                list = list.Skip((sc.PageIndex.Value - 1) * (sc.PageSize.Value)).Take(sc.PageSize.Value);
            }
            // The query is returned unexecuted; callers decide when it runs.
            return list;
        }


        /// <summary>
        /// 获取表关连引用数据
        /// </summary>
        protected static IQueryable<CityInfo> _GetInclude(IQueryable<CityInfo> list)
        {
            return list;
        }

        /// <summary>
        /// 获取搜索排序
        /// </summary>
        protected static IQueryable<CityInfo> _GetOrder(IQueryable<CityInfo> list, CityInfoSC sc)
        {
            // With no sort given, rows come out by SortNO from highest to lowest.
            if (String.IsNullOrEmpty(sc.Sort))
            {
				list = list.OrderByDescending(t => t.SortNO);
			}
			else
			{
				list = BaseGetOrder(list, sc);
			}
            return list;
        }




        /// <summary>
        /// 查找匹配的对象
        /// </summary>
        protected static CityInfo _SearchOne(CityInfoSC sc, WelveNixDB dbContext = null)
        {
            // Without a context a temporary one is opened, and FirstOrDefault runs inside the
            // using block so the query executes before the context is disposed.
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
        /// 符合搜索条件的记录总数
        /// </summary>
        protected static int _CountAll(CityInfoSC sc, WelveNixDB dbContext = null)
        {
            // flag records whether this method created the context, so only a context it owns is
            // disposed.
            bool flag = false;

            if (sc == null)
            {
                sc = new CityInfoSC();
            }

            if (dbContext == null)
            {
                flag = true;
                dbContext = new WelveNixDB();
            }

            try
            {
                Expression<Func<CityInfo, bool>> predicate = GetCriterion(sc);

                // Count with the predicate runs as a single server-side count; no include, order
                // or paging applies.
                int count = dbContext.CityInfo.Count(predicate);

                return count;
            }
            finally
            {
                // The finally block disposes an owned context even when the count throws.
                if (flag)
                {
                    dbContext.Dispose();
                }
            }
        }





        /// <summary>
        /// 删除
        /// </summary>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {

            #region 级联删除=============
            //级联删除
            if (cascadeDelete)
            {
                // Cascading soft-deletes three child sets, each selected by the child's MPCityId
                // navigation pointing at this city: organize records, repair records and repair
                // logs, in that order, all before this city itself is marked.
                Expression<Func<WelveNix.DBModel.Organize.OrganizeInfo, bool>> _ChildWhere;

                _ChildWhere = PredicateExtensions.True<WelveNix.DBModel.Organize.OrganizeInfo>();
                _ChildWhere = _ChildWhere.And(t => t.MPCityId.CityId == CityId);
                BaseDB<WelveNix.DBModel.Organize.OrganizeInfo, WelveNixDB>.LogicDeleteAll(this, _ChildWhere, dbContext);
                Expression<Func<WelveNix.DBModel.Repair.RepairInfo, bool>> _ChildWhere1;

                _ChildWhere1 = PredicateExtensions.True<WelveNix.DBModel.Repair.RepairInfo>();
                _ChildWhere1 = _ChildWhere1.And(t => t.MPCityId.CityId == CityId);
                BaseDB<WelveNix.DBModel.Repair.RepairInfo, WelveNixDB>.LogicDeleteAll(this, _ChildWhere1, dbContext);
                Expression<Func<WelveNix.DBModel.Repair.RepairLog, bool>> _ChildWhere2;

                _ChildWhere2 = PredicateExtensions.True<WelveNix.DBModel.Repair.RepairLog>();
                _ChildWhere2 = _ChildWhere2.And(t => t.MPCityId.CityId == CityId);
                BaseDB<WelveNix.DBModel.Repair.RepairLog, WelveNixDB>.LogicDeleteAll(this, _ChildWhere2, dbContext);
            }
            //彻底删除前判断 ： 有子对象不能删除
            else if (isCheck)
            {
                // Reached only when not cascading and a check is asked for; IsHaveSub throws if
                // any child exists, which stops the method before DeleteTime is set.
                IsHaveSub(dbContext);
            }
            #endregion

            //做假删除
            DeleteTime = DateTime.Now;
            // The row is kept: DeleteTime marks it as deleted, and Update is then called with the
            // same context.
            Update(dbContext);

        }


        /// <summary>
        ///是否存在子关联对象
        /// </summary>
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
            										
            // Each child type is counted through its own CountAll with this city's id in
            // CityIdArr; the first type with any rows throws, so later types are not counted.
            var _OrganizeInfoSC = new WelveNix.DBModel.Organize.OrganizeInfoSC();
            _OrganizeInfoSC.CityIdArr = new Int64?[] { this.CityId };
            int _OrganizeInfoCount = WelveNix.DBModel.Organize.OrganizeInfo.CountAll(_OrganizeInfoSC, dbContext);
            if (_OrganizeInfoCount > 0)
            {
                throw new ExistSubElementsException("该城市下存在具体内容,不能删除");
            }

            					
            var _RepairInfoSC = new WelveNix.DBModel.Repair.RepairInfoSC();
            _RepairInfoSC.CityIdArr = new Int64?[] { this.CityId };
            int _RepairInfoCount = WelveNix.DBModel.Repair.RepairInfo.CountAll(_RepairInfoSC, dbContext);
            if (_RepairInfoCount > 0)
            {
                throw new ExistSubElementsException("该城市下存在具体内容,不能删除");
            }

            					
            var _RepairLogSC = new WelveNix.DBModel.Repair.RepairLogSC();
            _RepairLogSC.CityIdArr = new Int64?[] { this.CityId };
            int _RepairLogCount = WelveNix.DBModel.Repair.RepairLog.CountAll(_RepairLogSC, dbContext);
            if (_RepairLogCount > 0)
            {
                throw new ExistSubElementsException("该城市下存在具体内容,不能删除");
            }

        }

        /// <summary>
        /// 生成新的标识
        /// </summary>
        protected static Int64? _NewId(WelveNixDB dbContext = null)
        {
            bool flag = false;
            if (dbContext == null)
            {
                flag = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // Enumerable.Max skips nulls, so taking the larger of the database maximum and the
                // Local maximum (tracked entities, including ones added but not saved) keeps two
                // Creates on one context from getting the same id. Example: table maximum 10 and a
                // pending entity with 11 give 12; an empty table with nothing pending gives null,
                // then 0, then 1.
                long id = new[] { dbContext.CityInfo.Max(t => t.CityId), dbContext.CityInfo.Local.Max(t => t.CityId) }.Max().GetValueOrDefault();
                return Convert.ToInt64(id + 1);
            }
            finally
            {
                // Only a context created here is disposed.
                if (flag)
                {
                    dbContext.Dispose();
                }
            }

        }
        /// <summary>
        ///通过主键删除对象
        /// </summary>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // A key that does not convert gives null and nothing is deleted.
            Int64? _ID = DBTypeHelper.GetInt64(key);
            if (_ID != null)
            {
                CityInfo t = CityInfo.TryFind(_ID, dbContext);
                if (t != null)
                {
                    // isCheck is false, so without cascadeDelete the city is soft-deleted even
                    // when children still refer to it.
                    t.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }
        /// <summary>
        /// 尝试返回具有相同键的实体,如果找不到,则返回null
        /// </summary>
        protected static CityInfo _TryFind(Int64? key, WelveNixDB dbContext = null)
        {
            bool flag = false;
            if (dbContext == null)
            {
                flag = true;
                dbContext = new WelveNixDB();
            }

            var list = GetInclude(dbContext.CityInfo);
            // Matches on CityId after GetInclude, returning null when no row has that key.
            CityInfo obj = list.FirstOrDefault(t => t.CityId == key);

            // A context opened here is disposed before returning, so the returned entity is no
            // longer tracked by any context.
            if (flag)
            {
                dbContext.Dispose();
            }

            return obj;

        }

        /// <summary>
        /// 添加
        /// </summary>
        protected void _Create(WelveNixDB dbContext)
        {
            // Defaults are set before Add, once the context exists.
            if (dbContext == null)
            {
                // With no context, one is opened just for this call and the new row is saved
                // before it is disposed.
                using (dbContext = new WelveNixDB())
                {
                    SetDefaultValue(dbContext);
                    dbContext.CityInfo.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                // With the caller's context the entity is only added; it is written when the
                // caller calls SaveChanges, which lets several creates share one save.
                SetDefaultValue(dbContext);
                dbContext.CityInfo.Add(this);
            }

        }


        /// <summary>
        /// 更新
        /// </summary>
        protected void _Update(WelveNixDB dbContext)
        {


        }



        /// <summary>
        /// 删除
        /// </summary>
        protected void _Delete(WelveNixDB dbContext)
        {
            // With IsLogicDelete set, deletion becomes a cascading soft delete that also
            // soft-deletes children; otherwise the entity is marked Deleted and the row is removed
            // when the context saves.
            if (this.IsLogicDelete)
            {
                LogicDelete(false, true, dbContext);
            }
            else
            {
            	//使实体处于删除状态
       			dbContext.Entry<CityInfo>(this).State = System.Data.Entity.EntityState.Deleted;
            }

        }

        protected void _IsValid(WelveNixDB dbContext)
        {

        }
        #endregion

	}
}
