/*
 * Maps the RepairLog table to an entity that links to a repair info, a repair type and a city, and
 * supports query, count, lookup, insert and delete. Each public or overriding member forwards to a
 * protected underscore method that holds the logic. Queries go from a RepairLogSC through
 * _GetCriterion to one predicate, then _SearchAll adds eager loads, ordering and paging, and the
 * search, one-row and count methods all reuse that path. Insert fills AddTime and a max-plus-one
 * id before adding the row. Delete marks the row Deleted, after either cascading to RepairLogPic
 * rows or refusing when any exist.
 */
using LansumCommon;
using Newtonsoft.Json;
using WelveNix.DBModel.Area;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace WelveNix.DBModel.Repair
{
    /// <summary>
    /// 报修日志实例
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("[RepairLog]")]
    public class RepairLog : BaseDB<RepairLog, WelveNixDB>
    {
        /// <summary>
        /// Copied into the inherited IsAllowCascadeDelete by the constructor, so every new instance
        /// starts with that flag false.
        /// </summary>
        private bool _IsAllowCascadeDelete = false;

        public RepairLog()
        {
            // Sets all three navigation Specified flags to true before the cascade flag is
            // assigned.
            _RepairLog();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        /// <summary>
        /// 查询报修日志实例
        /// </summary>
        /// <param name="sc">报修日志参数</param>
        public static IList<RepairLog> SearchAll(RepairLogSC sc, DBModel.WelveNixDB dbContext)
        {
            // ToArray runs the query right away, so the rows and their included parents are loaded
            // while dbContext is still open.
            return _SearchAll(sc, dbContext).ToArray();
        }

        /// <summary>
        /// Eager-loads the repair info, repair type and city for each row; _SearchAll and _TryFind
        /// both build on this.
        /// </summary>
        public static IQueryable<RepairLog> GetInclude(IQueryable<RepairLog> list)
        {
            return _GetInclude(list);
        }

        /// <summary>
        /// 查询报修日志实例
        /// </summary>
        /// <param name="sc">报修日志参数</param>
        public static RepairLog SearchOne(RepairLogSC sc, DBModel.WelveNixDB dbContext)
        {
            return _SearchOne(sc, dbContext);
        }

        /// <summary>
        /// 统计报修日志
        /// </summary>
        /// <param name="sc">报修日志参数</param>
        static public int CountAll(RepairLogSC sc, DBModel.WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }

        protected static Expression<Func<RepairLog, bool>> GetCriterion(RepairLogSC sc)
        {
            Expression<Func<RepairLog, bool>> p = _GetCriterion(sc);
            return p;
        }

        protected static IQueryable<RepairLog> GetOrder(IQueryable<RepairLog> list, RepairLogSC sc)
        {
            return _GetOrder(list, sc);
        }

        /// <summary>
        /// 尝试获取报修日志实例
        /// </summary>
        public static RepairLog TryFind(long? key, DBModel.WelveNixDB dbContext)
        {
            return _TryFind(key, dbContext);
        }

        /// <summary>
        /// With a non-null context the row is only added and the caller must call SaveChanges; with
        /// null a private context is opened and saved.
        /// </summary>
        public override void Create(DBModel.WelveNixDB dbContext)
        {
            _Create(dbContext);
        }

        /// <summary>
        /// Returns one more than the largest id in the table and in rows added to the context but
        /// not yet saved.
        /// </summary>
        public static long? NewId(WelveNixDB dbContext)
        {
            return _NewId(dbContext);
        }

        public override void Update(DBModel.WelveNixDB dbContext)
        {
            _Update(dbContext);
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public override void SetDefaultValue(DBModel.WelveNixDB dbContext)
        {
            _SetDefaultValue(dbContext);
        }

        public override void Delete(DBModel.WelveNixDB dbContext)
        {
            _Delete(dbContext);
        }

        /// <summary>
        /// Runs the cascade or child check and then marks this entity Deleted; nothing is written
        /// until the context is saved.
        /// </summary>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, DBModel.WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        /// <summary>
        /// A key that does not parse as a number, or that matches no row, leaves the context
        /// unchanged without an error.
        /// </summary>
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, DBModel.WelveNixDB dbContext)
        {
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }

        public override void IsHaveSub(DBModel.WelveNixDB dbContext)
        {
            _IsHaveSub(dbContext);
        }

        /// <summary>
        /// 验证
        /// </summary>
        public override void IsValid(DBModel.WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }

        /// <summary>
        /// 报修日志标识
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        public long? RepairLogId { get; set; }

        /// <summary>
        /// 真实父级引用
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("RepairInfoId")]
        public WelveNix.DBModel.Repair.RepairInfo MPRepairInfoId { get; set; }

        /// <summary>
        /// MPRepairInfoId是否指定的标志
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool MPRepairInfoIdSpecified { get; set; }

        /// <summary>
        /// 报修信息标识
        /// </summary>
        public long? RepairInfoId { get; set; }

        /// <summary>
        /// 真实父级引用
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("RepairTypeId")]
        public WelveNix.DBModel.Repair.RepairType MPRepairTypeId { get; set; }

        /// <summary>
        /// MPRepairTypeId是否指定的标志
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool MPRepairTypeIdSpecified { get; set; }

        /// <summary>
        /// 报修类型标识
        /// </summary>
        public long? RepairTypeId { get; set; }

        /// <summary>
        /// 真实父级引用
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("CityId")]
        public WelveNix.DBModel.Area.CityInfo MPCityId { get; set; }

        /// <summary>
        /// MPCityId是否指定的标志
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool MPCityIdSpecified { get; set; }

        /// <summary>
        /// 城市标识
        /// </summary>
        public long? CityId { get; set; }

        /// <summary>
        /// 报修标题
        /// </summary>
        public string RepairTitle { get; set; }

        /// <summary>
        /// 报修详情
        /// </summary>
        public string RepairDetail { get; set; }

        /// <summary>
        /// 提交位置
        /// </summary>
        public string SubmitPosition { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }

        
        /// <summary>
        /// Existing values are kept, and only null ones are filled; AddTime takes the local clock
        /// time.
        /// </summary>
        protected void _SetDefaultValue(DBModel.WelveNixDB dbContext)
        {
            AddTime = AddTime ?? DateTime.Now;
            // Called from _Create before Add, so the id is set in code; the key is declared as not
            // generated by the database.
            RepairLogId = RepairLogId ?? NewId(dbContext);
        }

        /// <summary>
        /// Sets the three Specified flags to true on every new instance.
        /// </summary>
        private void _RepairLog()
        {
            MPRepairInfoIdSpecified = true;
            MPRepairTypeIdSpecified = true;
            MPCityIdSpecified = true;
        }

        /// <summary>
        /// Each filled-in field of sc adds one condition joined with And, so a row must meet all of
        /// them; a blank RepairLogSC yields the starting predicate alone.
        /// </summary>
        protected static System.Linq.Expressions.Expression<System.Func<RepairLog, bool>> _GetCriterion(RepairLogSC sc)
        {
            System.Linq.Expressions.Expression<System.Func<RepairLog, bool>> wherelambda = PredicateExtensions.True<RepairLog>();
            // One search text checks two things: TypeHelper.GetArr turns the same text into an id
            // array, and the group is built with Or, so a row matches if its repair info id is in
            // that array or its repair info title contains the text.
            if (!string.IsNullOrEmpty(sc.MPRepairInfoIdRepairTitleLike))
            {
                Expression<Func<RepairLog, bool>> repairInfoWhere = PredicateExtensions.False<RepairLog>();
                var tempArr = TypeHelper.GetArr<Int64?>(sc.MPRepairInfoIdRepairTitleLike);
                repairInfoWhere = repairInfoWhere.Or(t => tempArr.Contains(t.MPRepairInfoId.RepairInfoId));
                repairInfoWhere = repairInfoWhere.Or(t => t.MPRepairInfoId.RepairTitle.Contains(sc.MPRepairInfoIdRepairTitleLike));
                wherelambda = wherelambda.And(repairInfoWhere);
            }
            // Same id-or-name pattern as the repair info block, applied to the repair type id and
            // its RepairTypeName.
            if (!string.IsNullOrEmpty(sc.MPRepairTypeIdRepairTypeNameLike))
            {
                Expression<Func<RepairLog, bool>> repairTypeWhere = PredicateExtensions.False<RepairLog>();
                var tempArr = TypeHelper.GetArr<Int64?>(sc.MPRepairTypeIdRepairTypeNameLike);
                repairTypeWhere = repairTypeWhere.Or(t => tempArr.Contains(t.MPRepairTypeId.RepairTypeId));
                repairTypeWhere = repairTypeWhere.Or(t => t.MPRepairTypeId.RepairTypeName.Contains(sc.MPRepairTypeIdRepairTypeNameLike));
                wherelambda = wherelambda.And(repairTypeWhere);
            }
            // Same id-or-name pattern, applied to the city id and CityName.
            if (!string.IsNullOrEmpty(sc.MPCityIdCityNameLike))
            {
                Expression<Func<RepairLog, bool>> cityWhere = PredicateExtensions.False<RepairLog>();
                var tempArr = TypeHelper.GetArr<Int64?>(sc.MPCityIdCityNameLike);
                cityWhere = cityWhere.Or(t => tempArr.Contains(t.MPCityId.CityId));
                cityWhere = cityWhere.Or(t => t.MPCityId.CityName.Contains(sc.MPCityIdCityNameLike));
                wherelambda = wherelambda.And(cityWhere);
            }
            // The own-id list and the title text join by Or inside one group, so with both set a
            // row passes if either matches; an empty id array is treated like a missing one.
            if (!string.IsNullOrEmpty(sc.RepairTitleLike) || (sc.RepairLogIdArr != null && sc.RepairLogIdArr.Any()))
            {
                var repairLogWhere = PredicateExtensions.False<RepairLog>();
                if (sc.RepairLogIdArr != null && sc.RepairLogIdArr.Any())
                {
                    repairLogWhere = repairLogWhere.Or(t => sc.RepairLogIdArr.Contains(t.RepairLogId));
                }
                if (!string.IsNullOrEmpty(sc.RepairTitleLike))
                {
                    repairLogWhere = repairLogWhere.Or(t => t.RepairTitle.Contains(sc.RepairTitleLike));
                }
                wherelambda = wherelambda.And(repairLogWhere);
            }
            // Unlike RepairLogIdArr, a non-null empty array is still applied, and Contains on an
            // empty array matches no rows.
            if (sc.RepairInfoIdArr != null)
            {
                wherelambda = wherelambda.And(t => sc.RepairInfoIdArr.Contains(t.MPRepairInfoId.RepairInfoId));
            }
            if (sc.RepairTypeIdArr != null)
            {
                wherelambda = wherelambda.And(t => sc.RepairTypeIdArr.Contains(t.MPRepairTypeId.RepairTypeId));
            }
            // Exact, whole-string title match, unlike the contains search on RepairTitleLike.
            if (!string.IsNullOrEmpty(sc.RepairTitle))
            {
                wherelambda = wherelambda.And(t => t.RepairTitle == sc.RepairTitle);
            }
            if (!string.IsNullOrEmpty(sc.RepairTitle))
            {
                wherelambda = wherelambda.And(t => t.RepairTitle == sc.RepairTitle);
            }
            if (sc.CityIdArr != null)
            {
                wherelambda = wherelambda.And(t => sc.CityIdArr.Contains(t.MPCityId.CityId));
            }
            // Inclusive lower bound, compared with the full time of day.
            if (sc.AddTimeBegin != null)
            {
                wherelambda = wherelambda.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd != null)
            {
                // The end date is moved to midnight of the next day and compared with <, so any
                // end value on day D keeps every row from all of day D, whatever time the value
                // holds.
                var TempDate = (sc.AddTimeEnd.Value.AddDays(1)).Date;
                wherelambda = wherelambda.And(t => t.AddTime < TempDate);
            }
            return wherelambda;
        }

        /// <summary>
        /// A null sc is replaced by a blank one, so the call returns every row, newest first,
        /// without paging.
        /// </summary>
        protected static IQueryable<RepairLog> _SearchAll(RepairLogSC sc, DBModel.WelveNixDB dbContext)
        {
            if (sc == null) sc = new RepairLogSC();
            Expression<Func<RepairLog, bool>> p = GetCriterion(sc);
            IQueryable<RepairLog> list = GetInclude(dbContext.RepairLog);
            list = list.Where(p);
            list = GetOrder(list, sc);

            // Paging applies only when both values are set; PageIndex counts from 1, so PageIndex
            // 3 with PageSize 20 skips 40 rows and takes 20.
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);    //分页
            }
            return list;
        }

        /// <summary>
        /// Include needs the navigation properties, so it is applied before Where, which can read
        /// parent fields such as RepairTitle and CityName.
        /// </summary>
        protected static IQueryable<RepairLog> _GetInclude(IQueryable<RepairLog> list)
        {
            list = list.Include(t => t.MPRepairInfoId);
            list = list.Include(t => t.MPRepairTypeId);
            list = list.Include(t => t.MPCityId);
            return list;
        }

        /// <summary>
        /// With no Sort text the newest AddTime comes first; otherwise the inherited BaseGetOrder
        /// decides the order from sc.
        /// </summary>
        protected static IQueryable<RepairLog> _GetOrder(IQueryable<RepairLog> list, RepairLogSC sc)
        {
            //根据“排序..”的参数运算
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
        /// With no context a temporary one is opened and disposed after the first row is read.
        /// </summary>
        protected static RepairLog _SearchOne(RepairLogSC sc, DBModel.WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                using (DBModel.WelveNixDB tempContext = new DBModel.WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }

        /// <summary>
        /// A context made here is disposed in finally, even if the count query throws; a context
        /// passed in is left open.
        /// </summary>
        protected static int _CountAll(RepairLogSC sc, DBModel.WelveNixDB dbContext = null)
        {
            bool IsNewDB = false;
            if (sc == null) sc = new RepairLogSC();
            if (dbContext == null)
            {
                IsNewDB = true;
                dbContext = new DBModel.WelveNixDB();
            }

            try
            {

                // Count takes the same predicate as _SearchAll, with no includes, ordering or
                // paging, so the total ignores PageSize and PageIndex.
                Expression<Func<RepairLog, bool>> p = GetCriterion(sc);
                int count = dbContext.RepairLog.Count(p);
                return count;
            }
            finally
            {
                if (IsNewDB) dbContext.Dispose();
            }

        }

        /// <summary>
        /// cascadeDelete takes priority: the RepairLogPic rows whose parent is this log are passed
        /// to LogicDeleteAll, and isCheck is then ignored.
        /// </summary>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            if (cascadeDelete)
            {
                Expression<Func<RepairLogPic, bool>> repairLogPicWhere = PredicateExtensions.True<RepairLogPic>();
                repairLogPicWhere = repairLogPicWhere.And(t => t.MPRepairLogId.RepairLogId == this.RepairLogId);
                BaseDB<RepairLogPic, WelveNixDB>.LogicDeleteAll(this, repairLogPicWhere, dbContext);
            }
            else if (isCheck)
            {
                // IsHaveSub throws when child pictures exist, so the line that marks this entity
                // Deleted is never reached.
                IsHaveSub(dbContext);
            }

            // Reached after a cascade, after a passed check, or right away when both flags are
            // false.
            dbContext.Entry(this).State = EntityState.Deleted;
        }

        /// <summary>
        /// Counts RepairLogPic rows filtered by this log's id through RepairLogIdArr and throws
        /// ExistSubElementsException if there is at least one.
        /// </summary>
        protected void _IsHaveSub(DBModel.WelveNixDB dbContext)
        {
            RepairLogPicSC sc = null;
            int subRepairLogPicNum = 0;

            sc = new RepairLogPicSC();
            sc.RepairLogIdArr = new long?[] { this.RepairLogId };
            subRepairLogPicNum = RepairLogPic.CountAll(sc, dbContext);
            if (subRepairLogPicNum > 0)
            {
                throw new ExistSubElementsException("该报修日志下存在具体内容,不能删除");
            }
        }

        /// <summary>
        /// A context created here is disposed in finally; a context passed in stays open.
        /// </summary>
        protected static long? _NewId(DBModel.WelveNixDB dbContext = null)
        {
            bool IsNewDB = false;
            if (dbContext == null)
            {
                IsNewDB = true;
                dbContext = new DBModel.WelveNixDB();
            }
            try
            {
                // Both maxima are taken and then the larger one: if the table's largest id is 41
                // and an unsaved added row holds 42, the result is 43; with no rows both are null,
                // so 0 is used and the first id is 1.
                long maxId = new[] { dbContext.RepairLog.Max(t => t.RepairLogId), dbContext.RepairLog.Local.Max(t => t.RepairLogId) }.Max() ?? 0;
                return Convert.ToInt64(maxId + 1);
            }
            finally
            {
                if (IsNewDB) dbContext.Dispose();
            }
        }

        /// <summary>
        /// DBTypeHelper.GetInt64 turns the text key into an id; a null result ends the call.
        /// </summary>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, DBModel.WelveNixDB dbContext)
        {
            long? id = DBTypeHelper.GetInt64(key);
            if (id != null)
            {
                RepairLog inst = TryFind(id, dbContext);
                if (inst != null)
                {
                    // isCheck is false, so when cascadeDelete is false the row is marked Deleted
                    // without counting its pictures.
                    inst.LogicDelete(isCheck: false, cascadeDelete: cascadeDelete, dbContext: dbContext);
                }
            }
        }

        /// <summary>
        /// Looks the row up with its three parents eagerly loaded; with no context it opens one and
        /// disposes it after the query.
        /// </summary>
        protected static RepairLog _TryFind(long? key, DBModel.WelveNixDB dbContext = null)
        {
            bool IsNewDB = false;
            if (dbContext == null)
            {
                IsNewDB = true;
                dbContext = new DBModel.WelveNixDB();
            }

            var list = GetInclude(dbContext.RepairLog);

            var result = list.FirstOrDefault(t => t.RepairLogId == key);
            if (IsNewDB)
            {
                dbContext.Dispose();
            }
            return result;
        }

        protected void _Create(DBModel.WelveNixDB dbContext)
        {


            // Runs before Add so AddTime and RepairLogId are set when the entity enters the
            // context, and NewId counts other added rows.
            SetDefaultValue(dbContext);


            // On this branch the variable is set to a new context that is disposed after the
            // single SaveChanges.
            if (dbContext == null)
            {
                using (dbContext = new WelveNixDB())
                {
                    dbContext.RepairLog.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                dbContext.RepairLog.Add(this);
            }
        }

        protected void _Update(DBModel.WelveNixDB dbContext)
        {
        }

        /// <summary>
        /// The inherited IsLogicDelete picks the path: when true, deletion goes through LogicDelete
        /// with cascade on; otherwise the entity is marked Deleted directly and its pictures are
        /// left as they are.
        /// </summary>
        protected void _Delete(DBModel.WelveNixDB dbContext)
        {
            if (IsLogicDelete)
            {
                LogicDelete(isCheck: false, cascadeDelete: true, dbContext: dbContext);
            }
            else
            {
                dbContext.Entry(this).State = EntityState.Deleted;
            }
        }

        protected void _IsValid(DBModel.WelveNixDB dbContext)
        {
        }
    }
}
