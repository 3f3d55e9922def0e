/*
 * Stores and queries repair records through Entity Framework on a WelveNixDB context, with static
 * search, count, lookup and key helpers plus create and delete operations on an instance. A search
 * runs from SearchAll, SearchOne or CountAll into GetCriterion, which takes the filters built by
 * _GetCriterion from a RepairInfoSC and ANDs on the applicant, state-group and repairer filters.
 * The result is applied to the set with its type, state and city navigations included, then
 * ordered and optionally paged. Creating a record fills AddTime and the key through
 * SetDefaultValue before adding it, and saves only when no context was passed. Deleting marks the
 * entity Deleted, after first either logically deleting its pictures, logs and report pictures or
 * refusing if any exist. Several helpers accept a null context and then create and dispose one of
 * their own.
 */
namespace WelveNix.DBModel.Repair
{

    using LansumCommon;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using WelveNix.DBModel.Area;
    using WelveNix.DBModel.Employee;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Xml.Serialization;

    [Table("[RepairInfo]")]
    public class RepairInfo : BaseDB<RepairInfo, WelveNixDB>
    {
        /// <summary>
        /// Cascade setting for this type, handed to IsAllowCascadeDelete by the constructor.
        /// </summary>
        private Boolean _IsAllowCascadeDelete = false;

        public RepairInfo()
        {
            // Sets the three navigation Specified flags to true before the cascade setting is
            // applied.
            _RepairInfo();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        #region 基础

        #region entities

        #endregion

        #region public

        /// <summary>
        /// 按条件搜索报修记录
        /// </summary>
        public static IList<RepairInfo> SearchAll(RepairInfoSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query at once, while dbContext is still open; with paging set, only
            // the requested page is loaded.
            return _SearchAll(sc, dbContext).ToArray();
        }

        /// <summary>
        /// 查询关联列表
        /// </summary>
        public static IQueryable<RepairInfo> GetInclude(IQueryable<RepairInfo> list)
        {
            return _GetInclude(list);
        }

        /// <summary>
        /// 按条件查找单个报修记录
        /// </summary>
        public static RepairInfo SearchOne(RepairInfoSC sc, WelveNixDB dbContext)
        {
            // dbContext may be null here, in which case _SearchOne opens a short-lived context of
            // its own.
            return _SearchOne(sc, dbContext);
        }

        /// <summary>
        /// 查询所有对象个数（分页用）
        /// </summary>
        /// <param name="sc">搜索条件</param>
        /// <param name="dbContext">数据上下文</param>
        /// <returns>所有对象个数</returns>
        public static int CountAll(RepairInfoSC sc, WelveNixDB dbContext)
        {
            // Counts every match of the same criteria as SearchAll, ignoring PageSize and
            // PageIndex, so a caller can work out the number of pages.
            return _CountAll(sc, dbContext);
        }

        /// <summary>
        /// 根据主键查找报修记录
        /// </summary>
        public static RepairInfo TryFind(long? key, WelveNixDB dbContext)
        {
            // A null dbContext makes _TryFind open a context, load the record with its navigations
            // and dispose the context before returning.
            return _TryFind(key, dbContext);
        }

        /// <summary>
        /// 创建报修记录
        /// </summary>
        public override void Create(WelveNixDB dbContext)
        {
            // With a non-null context the record is only added, so the caller must call
            // SaveChanges; with a null context it is saved at once.
            _Create(dbContext);
        }

        /// <summary>
        /// 创建新主键
        /// </summary>
        public static long? NewId(WelveNixDB dbContext)
        {
            // Uses the same max-plus-one rule that SetDefaultValue relies on when no key is set.
            return _NewId(dbContext);
        }

        /// <summary>
        /// 更新报修记录
        /// </summary>
        public override void Update(WelveNixDB dbContext)
        {
            _Update(dbContext);
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            // Fills AddTime and RepairInfoId only where they are still null.
            _SetDefaultValue(dbContext);
        }

        /// <summary>
        /// 删除报修记录
        /// </summary>
        public override void Delete(WelveNixDB dbContext)
        {
            // Chooses between logical deletion with cascade and a plain Deleted mark, according to
            // IsLogicDelete.
            _Delete(dbContext);
        }

        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="isCheck">是否检查存在子对象</param>
        /// <param name="dbContext">数据上下文</param>
        public override void LogicDelete(Boolean isCheck, Boolean cascadeDelete, WelveNixDB dbContext)
        {
            // isCheck is used only when cascadeDelete is false; with cascade the child rows are
            // logically deleted instead of checked.
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 根据主键删除报修记录
        /// </summary>
        public static void DeleteByPrimaryKey(string key, Boolean cascadeDelete, WelveNixDB dbContext)
        {
            // The key arrives as text; if it cannot be read as a number or no record has it, the
            // call does nothing.
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 是否有下级
        /// </summary>
        public override void IsHaveSub(WelveNixDB dbContext)
        {
            // Throws ExistSubElementsException rather than returning a result, so a caller must
            // catch it to learn that children exist.
            _IsHaveSub(dbContext);
        }

        /// <summary>
        /// 数据保存前操作
        /// </summary>
        public override void IsValid(WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }

        #endregion

        #region protected

        /// <summary>
        /// 查询条件
        /// </summary>
        protected static Expression<Func<RepairInfo, bool>> GetCriterion(RepairInfoSC sc)
        {
            // Starts from the generated criteria and ANDs on more filters. sc.EmployeeInfoId
            // matches a record when it is either the applicant or the repairer. sc.RepairerId must
            // equal the record's repairer. When both are set, both conditions must hold.
            Expression<Func<RepairInfo, bool>> exp = _GetCriterion(sc);

            // 额外处理EmployeeInfoId
            if (sc.EmployeeInfoId.HasValue)
            {
                //记录申请人、维修人（待完成+我的）
                exp = exp.And(t => t.EmployeeInfoId == sc.EmployeeInfoId || t.RepairerId == sc.EmployeeInfoId);
            }

            // 额外处理ScRepairStateId
            if (sc.scRepairStateId.HasValue)
            {
                //待完成
                if (sc.scRepairStateId == 1)
                {
                    // Group 1 (pending, as RepairInfoSC describes it) keeps only records whose
                    // RepairStateId is 1.
                    exp = exp.And(t => t.RepairStateId == 1);
                }
                //未完成
                if (sc.scRepairStateId == 2)
                {
                    // Group 2 (unfinished) keeps records whose state id is one of 2, 3, 4, 5 or 9;
                    // the array is built outside the lambda so the query can use it as a list of
                    // constants.
                    long?[] RepairStateIdArr = new long?[] { 2, 3, 4, 5, 9 };
                    exp = exp.And(t => RepairStateIdArr.Contains(t.RepairStateId));
                }
                //已完成
                if (sc.scRepairStateId == 3)
                {
                    // Group 3 (finished) keeps state ids 6, 7 and 8. Any scRepairStateId other
                    // than 1, 2 or 3 adds no state filter at all.
                    long?[] RepairStateIdArr = new long?[] { 6, 7, 8 };
                    exp = exp.And(t => RepairStateIdArr.Contains(t.RepairStateId));
                }
                
            }

            // 额外处理认领中
            if (sc.RepairerId.HasValue)
            {
                //认领中
                exp = exp.And(t =>  t.RepairerId == sc.RepairerId );
            }




            return exp;
        }

        /// <summary>
        /// 查询排序
        /// </summary>
        protected static IQueryable<RepairInfo> GetOrder(IQueryable<RepairInfo> list, RepairInfoSC sc)
        {
            // Search results use the default ordering unless sc.Sort names another one.
            return _GetOrder(list, sc);
        }

        #endregion

        #region private

        #endregion

        #region 生成

        /// <summary>
        /// 查询条件
        /// </summary>
        protected static Expression<Func<RepairInfo, bool>> _GetCriterion(RepairInfoSC sc)
        {
            // Begins with an always-true predicate so each set filter can be ANDed on; a
            // RepairInfoSC with nothing set matches every record.
            Expression<Func<RepairInfo, bool>> exp = PredicateExtensions.True<RepairInfo>();

            // The same text is used twice. TypeHelper.GetArr turns it into a long? array to match
            // the type id, and it is also matched as a substring of the type name. A record passes
            // if either test holds.
            if (!string.IsNullOrEmpty(sc.MPRepairTypeIdRepairTypeNameLike))
            {
                // Starts the alternative group at false so that only the ORed tests below can make
                // it true.
                Expression<Func<RepairInfo, bool>> expRepairType = PredicateExtensions.False<RepairInfo>();
                long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPRepairTypeIdRepairTypeNameLike);
                expRepairType = expRepairType.Or(t => tempArr.Contains(t.MPRepairTypeId.RepairTypeId));
                expRepairType = expRepairType.Or(t => t.MPRepairTypeId.RepairTypeName.Contains(sc.MPRepairTypeIdRepairTypeNameLike));
                exp = exp.And(expRepairType);
            }

            // Same id-or-name pattern as the repair type filter, applied to the state navigation.
            if (!string.IsNullOrEmpty(sc.MPRepairStateIdRepairStateNameLike))
            {
                Expression<Func<RepairInfo, bool>> expRepairState = PredicateExtensions.False<RepairInfo>();
                long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPRepairStateIdRepairStateNameLike);
                expRepairState = expRepairState.Or(t => tempArr.Contains(t.MPRepairStateId.RepairStateId));
                expRepairState = expRepairState.Or(t => t.MPRepairStateId.RepairStateName.Contains(sc.MPRepairStateIdRepairStateNameLike));
                exp = exp.And(expRepairState);
            }

            // Same id-or-name pattern again, applied to the city navigation.
            if (!string.IsNullOrEmpty(sc.MPCityIdCityNameLike))
            {
                Expression<Func<RepairInfo, bool>> expCity = PredicateExtensions.False<RepairInfo>();
                long?[] tempArr = TypeHelper.GetArr<long?>(sc.MPCityIdCityNameLike);
                expCity = expCity.Or(t => tempArr.Contains(t.MPCityId.CityId));
                expCity = expCity.Or(t => t.MPCityId.CityName.Contains(sc.MPCityIdCityNameLike));
                exp = exp.And(expCity);
            }

            // The id list and the title substring are ORed into one group. For example,
            // RepairInfoIdArr {5} with RepairTitleLike "pump" matches record 5 plus every record
            // whose title contains "pump".
            if (!string.IsNullOrEmpty(sc.RepairTitleLike) || (sc.RepairInfoIdArr != null && sc.RepairInfoIdArr.Length != 0))
            {
                Expression<Func<RepairInfo, bool>> expTitle = PredicateExtensions.False<RepairInfo>();
                if (sc.RepairInfoIdArr != null && sc.RepairInfoIdArr.Length != 0)
                {
                    expTitle = expTitle.Or(t => sc.RepairInfoIdArr.Contains(t.RepairInfoId));
                }
                if (!string.IsNullOrEmpty(sc.RepairTitleLike))
                {
                    expTitle = expTitle.Or(t => t.RepairTitle.Contains(sc.RepairTitleLike));
                }
                exp = exp.And(expTitle);
            }

            // Applied when the array is not null. An empty array makes Contains false for every
            // row, so the search returns nothing.
            if (sc.RepairTypeIdArr != null)
            {
                exp = exp.And(t => sc.RepairTypeIdArr.Contains(t.MPRepairTypeId.RepairTypeId));
            }

            // Exact title match, unlike the substring test of RepairTitleLike.
            if (!string.IsNullOrEmpty(sc.RepairTitle))
            {
                exp = exp.And(t => t.RepairTitle == sc.RepairTitle);
            }

            // The start bound is inclusive and is compared with its time of day as given.
            if (sc.AddTimeBegin.HasValue)
            {
                exp = exp.And(t => t.AddTime >= sc.AddTimeBegin);
            }

            if (sc.AddTimeEnd.HasValue)
            {
                // The end bound covers the whole end day: an AddTimeEnd of day D at 15:00 becomes
                // midnight at the start of D+1, and the filter keeps times strictly before that.
                // The value is computed outside the lambda so the query receives it as a constant.
                DateTime tempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                exp = exp.And(t => t.AddTime < tempDate);
            }

            // As with the type array, null skips this filter and an empty array matches no record.
            if (sc.RepairStateIdArr != null)
            {
                exp = exp.And(t => sc.RepairStateIdArr.Contains(t.MPRepairStateId.RepairStateId));
            }

            // Null skips the city filter; an empty array matches no record.
            if (sc.CityIdArr != null)
            {
                exp = exp.And(t => sc.CityIdArr.Contains(t.MPCityId.CityId));
            }

            return exp;
        }

        /// <summary>
        /// 按条件搜索报修记录
        /// </summary>
        protected static IQueryable<RepairInfo> _SearchAll(RepairInfoSC sc, WelveNixDB dbContext)
        {
            // A null search object is replaced by an empty one, so a null sc returns every record.
            if (sc == null)
            {
                sc = new RepairInfoSC();
            }
            Expression<Func<RepairInfo, bool>> exp = GetCriterion(sc);
            // Includes are added before filtering so the type, state and city navigations are
            // loaded with each record.
            IQueryable<RepairInfo> list = GetInclude(dbContext.RepairInfo);
            list = list.Where(exp);
            // Ordering comes before Skip and Take so that each page is cut from a fixed order.
            list = GetOrder(list, sc);
            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
                // PageIndex counts from 1: PageIndex 3 with PageSize 20 skips 40 rows and takes
                // 20. Paging applies only when both values are set.
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            // The query is returned unexecuted, so dbContext has to stay open until the caller
            // enumerates it.
            return list;
        }

        /// <summary>
        /// 查询关联列表
        /// </summary>
        protected static IQueryable<RepairInfo> _GetInclude(IQueryable<RepairInfo> list)
        {
            // The three foreign-key navigations loaded with every search and TryFind.
            list = list.Include(t => t.MPRepairTypeId);
            list = list.Include(t => t.MPRepairStateId);
            list = list.Include(t => t.MPCityId);
            return list;
        }

        /// <summary>
        /// 查询排序
        /// </summary>
        protected static IQueryable<RepairInfo> _GetOrder(IQueryable<RepairInfo> list, RepairInfoSC sc)
        {
            // With no Sort given, the newest AddTime comes first; otherwise BaseGetOrder applies
            // the order that sc describes.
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
        /// 按条件查找单个报修记录
        /// </summary>
        protected static RepairInfo _SearchOne(RepairInfoSC sc, WelveNixDB dbContext = null)
        {
            // With no context passed, a temporary one is used and disposed once FirstOrDefault has
            // run, so the record comes back already loaded.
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
        /// 查询所有对象个数（分页用）
        /// </summary>
        /// <param name="sc">搜索条件</param>
        /// <param name="dbContext">数据上下文</param>
        /// <returns>所有对象个数</returns>
        protected static int _CountAll(RepairInfoSC sc, WelveNixDB dbContext = null)
        {
            // Tracks whether this method made the context, so the finally block disposes only its
            // own context, even if the query throws.
            bool isNewContext = false;
            if (sc == null)
            {
                sc = new RepairInfoSC();
            }
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                Expression<Func<RepairInfo, bool>> exp = GetCriterion(sc);
                // Counting needs no includes or ordering, so the filter goes straight to the set.
                int count = dbContext.RepairInfo.Where(exp).Count();
                return count;
            }
            finally
            {
                //如果实例是内部生成，内部释放
                if (isNewContext)
                {
                    dbContext.Dispose();
                }
            }
        }

        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="isCheck">是否检查存在子对象</param>
        /// <param name="dbContext">数据上下文</param>
        protected void _LogicDelete(Boolean isCheck, Boolean cascadeDelete, WelveNixDB dbContext)
        {
            //级联删除
            if (cascadeDelete)
            {
                // Selects the picture rows whose parent is this record; LogicDeleteAll receives
                // this record as the owning object.
                Expression<Func<RepairPic, bool>> expRepairPic = PredicateExtensions.True<RepairPic>();
                expRepairPic = expRepairPic.And(t => t.MPRepairInfoId.RepairInfoId == this.RepairInfoId);
                BaseDB<RepairPic, WelveNixDB>.LogicDeleteAll<RepairInfo>(this, expRepairPic, dbContext);

                Expression<Func<RepairLog, bool>> expRepairLog = PredicateExtensions.True<RepairLog>();
                expRepairLog = expRepairLog.And(t => t.MPRepairInfoId.RepairInfoId == this.RepairInfoId);
                // Log rows tied to this record go through the same logical deletion.
                BaseDB<RepairLog, WelveNixDB>.LogicDeleteAll<RepairInfo>(this, expRepairLog, dbContext);

                Expression<Func<RepairReportPic, bool>> expRepairReportPic = PredicateExtensions.True<RepairReportPic>();
                expRepairReportPic = expRepairReportPic.And(t => t.MPRepairInfoId.RepairInfoId == this.RepairInfoId);
                // Report picture rows are the third child set, matching the three sets counted by
                // _IsHaveSub.
                BaseDB<RepairReportPic, WelveNixDB>.LogicDeleteAll<RepairInfo>(this, expRepairReportPic, dbContext);
            }
            else
                //是否做子对象检查
                if (isCheck)
                    this.IsHaveSub(dbContext);

            // Every path that gets here marks this record Deleted, so it is removed when the
            // caller next calls SaveChanges. If IsHaveSub throws, this line is never reached and
            // the record's state is left unchanged.
            dbContext.Entry(this).State = EntityState.Deleted;
        }

        /// <summary>
        /// 是否有下级
        /// </summary>
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
            // Checks the three child tables in turn and throws at the first one that has any row
            // linked to this record. The message is the same for all three.
            if (RepairPic.CountAll(new RepairPicSC { RepairInfoIdArr = new long?[] { this.RepairInfoId } }, dbContext) > 0)
                throw new ExistSubElementsException("该报修信息下存在具体内容,不能删除");
            if (RepairLog.CountAll(new RepairLogSC { RepairInfoIdArr = new long?[] { this.RepairInfoId } }, dbContext) > 0)
                throw new ExistSubElementsException("该报修信息下存在具体内容,不能删除");
            if (RepairReportPic.CountAll(new RepairReportPicSC { RepairInfoIdArr = new long?[] { this.RepairInfoId } }, dbContext) > 0)
                throw new ExistSubElementsException("该报修信息下存在具体内容,不能删除");
        }

        /// <summary>
        /// 创建新主键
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
                // The new key is the current maximum plus one, or 1 on an empty table. Two contexts
                // reading the same maximum before either saves get the same key, because the key
                // is not database generated.
                long result = new[] { dbContext.RepairInfo.Max(t => t.RepairInfoId), dbContext.RepairInfo.Local.Max(t => t.RepairInfoId) }.Max() ?? 0;
                return Convert.ToInt64(result + 1);
            }
            finally
            {
                //如果实例是内部生成，内部释放
                if (isNewContext)
                {
                    dbContext.Dispose();
                }
            }
        }

        /// <summary>
        /// 根据主键删除报修记录
        /// </summary>
        protected static void _DeleteByPrimaryKey(string key, Boolean cascadeDelete, WelveNixDB dbContext)
        {
            // DBTypeHelper.GetInt64 returns a long?, and a result without a value ends the call
            // quietly.
            long? idKey = DBTypeHelper.GetInt64(key);
            if (idKey.HasValue)
            {
                RepairInfo repairInfo = RepairInfo.TryFind(idKey, dbContext);
                if (repairInfo != null)
                {
                    // Passes isCheck false, so with cascadeDelete false the record is marked
                    // Deleted without checking for child rows.
                    repairInfo.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }

        /// <summary>
        /// 根据主键查找报修记录
        /// </summary>
        protected static RepairInfo _TryFind(long? key, WelveNixDB dbContext = null)
        {
            // The lookup goes through GetInclude, so the returned record carries its type, state
            // and city even after a self-made context is disposed.
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            IQueryable<RepairInfo> list = GetInclude(dbContext.RepairInfo);
            RepairInfo result = list.FirstOrDefault(t => t.RepairInfoId == key);
            if (isNewContext)
            {
                dbContext.Dispose();
            }
            return result;
        }

        /// <summary>
        /// 创建报修记录
        /// </summary>
        protected void _Create(WelveNixDB dbContext)
        {
            // 设置默认值
            this.SetDefaultValue(dbContext);

            // SetDefaultValue has already run, so a null context also meant that NewId opened a
            // context of its own to pick the key.
            if (dbContext == null)
            {
                using (dbContext = new WelveNixDB())
                {
                    dbContext.RepairInfo.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                // Adding without saving lets several records be created in one context. Because
                // NewId also reads the context's local entries, a stored maximum of 10 gives the
                // first new record 11 and the second 12.
                dbContext.RepairInfo.Add(this);
            }
        }

        /// <summary>
        /// 更新报修记录
        /// </summary>
        protected void _Update(WelveNixDB dbContext)
        {
        }

        /// <summary>
        /// 删除报修记录
        /// </summary>
        protected void _Delete(WelveNixDB dbContext)
        {
            // A record flagged IsLogicDelete always cascades to its children without the
            // sub-object check. Otherwise only the record itself is marked Deleted and its
            // children are left alone.
            if (this.IsLogicDelete)
            {
                this.LogicDelete(false, true, dbContext);
            }
            else
            {
                dbContext.Entry<RepairInfo>(this).State = EntityState.Deleted;
            }
        }

        /// <summary>
        /// 数据保存前操作
        /// </summary>
        /// <param name="dbContext">数据操作对象</param>
        protected void _IsValid(WelveNixDB dbContext)
        {
        }

        #endregion

        #region 额外生成
        /// <summary>
        /// 报修人
        /// </summary>
        [NotMapped]
        public EmployeeInfo MPApplyName { get; set; }

        /// <summary>
        /// 维修员
        /// </summary>
        [NotMapped]
        public EmployeeInfo MPRepairerName { get; set; }

        /// <summary>
        /// 报修图片
        /// </summary>
        [NotMapped]
        public List<String> RepairImg { get; set; }

        /// <summary>
        /// 报告图片
        /// </summary>
        [NotMapped]
        public List<String> ReportImg { get; set; }

        #endregion

        #region 生成
        /// <summary>
        /// 报修记录ID
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
		public Nullable<Int64> RepairInfoId { get; set; }

        /// <summary>
        /// 报修类型
        /// </summary>
		[System.ComponentModel.DataAnnotations.Schema.ForeignKey("RepairTypeId")]
        public RepairType MPRepairTypeId { get; set; }


        /// <summary>
        /// Not stored or serialized to JSON or XML. XmlSerializer reads a Specified property to
        /// decide whether to write the matching member, and the constructor sets it to true so
        /// MPRepairTypeId is written.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public Boolean MPRepairTypeIdSpecified { get; set; }

		/// <summary>
        /// 报修类型ID
        /// </summary>
        public Nullable<Int64> RepairTypeId { get; set; }

		/// <summary>
        /// 状态
        /// </summary>
		[System.ComponentModel.DataAnnotations.Schema.ForeignKey("RepairStateId")]
        public RepairState MPRepairStateId { get; set; }


        /// <summary>
        /// Same role as MPRepairTypeIdSpecified, for MPRepairStateId.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public Boolean MPRepairStateIdSpecified { get; set; }

		/// <summary>
        /// 状态ID
        /// </summary>
        public Nullable<Int64> RepairStateId { get; set; }

		/// <summary>
        /// 城市
        /// </summary>
		[System.ComponentModel.DataAnnotations.Schema.ForeignKey("CityId")]
        public CityInfo MPCityId { get; set; }


        /// <summary>
        /// Same role again, for MPCityId.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public Boolean MPCityIdSpecified { get; set; }

		/// <summary>
        /// 城市ID
        /// </summary>
        public Nullable<Int64> CityId { get; set; }

		/// <summary>
        /// 报修标题
        /// </summary>
        public String RepairTitle { get; set; }

		/// <summary>
        /// 描述详情
        /// </summary>
        public String RepairDetail { get; set; }

		/// <summary>
        /// 故障位置
        /// </summary>
        public String DefectPosition { get; set; }

		/// <summary>
        /// 提交位置
        /// </summary>
        public String SubmitPosition { get; set; }

		/// <summary>
        /// 报修人
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
		public Nullable<Int64> EmployeeInfoId { get; set; }

		/// <summary>
        /// 维修员
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
		public Nullable<Int64> RepairerId { get; set; }

		/// <summary>
        /// 添加时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
		public Nullable<DateTime> AddTime { get; set; }

		/// <summary>
        /// 完成时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
		public Nullable<DateTime> RepairTime { get; set; }

		/// <summary>
        /// 描述信息
        /// </summary>
        public String RepairReport { get; set; }

		/// <summary>
        /// 费用
        /// </summary>
        [JsonConverter(typeof(Decimal2Convert))]
		public Nullable<Decimal> RepairCost { get; set; }

        /// <summary>
        /// 设置默认值
        /// </summary>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // Keeps any AddTime the caller set; otherwise it stamps the local time.
            AddTime = AddTime ?? DateTime.Now;
            // The key is assigned only when the caller has not set one. NewId is called with the
            // same context, so the key counts the stored rows and those this context is adding,
            // before this record is added.
            RepairInfoId = RepairInfoId ?? NewId(dbContext);
        }

        /// <summary>
        /// Called only by the constructor, so every new instance starts with all three navigations
        /// marked as specified for XML output.
        /// </summary>
        private void _RepairInfo()
        {
            MPRepairTypeIdSpecified = true;
            MPRepairStateIdSpecified = true;
            MPCityIdSpecified = true;
        }


        #endregion

        #endregion
    }
}
