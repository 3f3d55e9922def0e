/*
 * Maps the employee operation log table and provides its static query helpers and instance create
 * and delete methods, each public member forwarding to an underscored protected implementation.
 * Queries flow through _SearchAll: an EmployeeLogSC is turned into a predicate by _GetCriterion,
 * applied to a source already widened by _GetInclude, then ordered by _GetOrder and optionally
 * paged. Search, count, find and id helpers accept a null context and then open and dispose their
 * own WelveNixDB. Create, Delete and LogicDelete with a supplied context only change tracked
 * state, so the caller still has to call SaveChanges on that context.
 */
using LansumCommon;
using LansumCommon.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using System.Linq;
using System.Data.Entity;
using System.Linq.Expressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;
using WelveNix.DBModel;
using System.ComponentModel.DataAnnotations;


namespace WelveNix.DBModel.Employee
{
    /// <summary>
    /// [核心车间员工登录日志]实体类
    /// </summary>
    [Table("[EmployeeLog]")]
    public class EmployeeLog : BaseDB<EmployeeLog, WelveNixDB>
    {

        #region 属性映射
        /// <summary>
        /// [核心车间员工登录日志]主键
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64? LogId { get; set; }

        /// <summary>
        /// [核心车间员工登录日志]员工信息的外键对象
        /// </summary>

        [ForeignKey("EmployeeInfoId")]
        public EmployeeInfo MPEmployeeInfoId { get; set; }

        /// <summary>
        /// 是否需要序列化反序列化EmployeeInfoId及外键对象 默认不序列化
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPEmployeeInfoIdSpecified { get; set; }

        /// <summary>
        /// [核心车间员工登录日志]员工信息
        /// </summary>
        public Int64? EmployeeInfoId { get; set; }

        /// <summary>
        /// [核心车间员工登录日志]职能操作的外键对象
        /// </summary>

        [ForeignKey("OperateId")]
        public PermissionOperate MPOperateId { get; set; }

        /// <summary>
        /// 是否需要序列化反序列化OperateId及外键对象 默认不序列化
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPOperateIdSpecified { get; set; }

        /// <summary>
        /// [核心车间员工登录日志]职能操作
        /// </summary>
        public Int64? OperateId { get; set; }

        /// <summary>
        /// [核心车间员工登录日志]操作时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }

        /// <summary>
        /// [核心车间员工登录日志]客户端IP
        /// </summary>
        public string IP { get; set; }
        #endregion

        /// <summary>
        /// Copied into the inherited IsAllowCascadeDelete by the constructor, so every new log
        /// starts with cascade logical delete turned off.
        /// </summary>
        private bool _IsAllowCascadeDelete = false;   //是否允许级联逻辑删除(可建议软件设计阶段设计)

        /// <summary>
        /// 设置初始默认值函数。
        /// </summary>
        /// <param name="dbContext">DB Context。</param>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // Only fills AddTime when the caller left it null, so an explicitly set operation time
            // is kept.
            AddTime = AddTime ?? DateTime.Now;
        }

        #region 构造函数
        /// <summary>
        /// 构造函数。
        /// </summary>
        public EmployeeLog()
        {
            _EmployeeLog();
            // Runs after _EmployeeLog so the instance is fully initialised before the base flag is
            // set from the private default.
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        /// <summary>
        /// 初始化类的自定义对象。
        /// </summary>
        private void _EmployeeLog()
        {
            // Both Specified flags end up true after construction, whatever the property comments
            // say, so serializers that follow the Specified naming convention, such as
            // XmlSerializer, include the two related objects by default.
            MPEmployeeInfoIdSpecified = true;
            MPOperateIdSpecified = true;
        }
        #endregion

        #region 公开方法
        /// <summary>
        /// 获取所有结果集。
        /// </summary>
        /// <param name="sc">检索条件类。</param>
        /// <param name="dbContext">数据库连接对象。</param>
        /// <returns>结果集。</returns>
        public static IList<EmployeeLog> SearchAll(EmployeeLogSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query immediately, so the returned list no longer depends on the
            // context staying open.
            return _SearchAll(sc, dbContext).ToArray();
        }

        /// <summary>
        /// 获取结果集Includes。
        /// </summary>
        /// <param name="list">结果集。</param>
        /// <returns>结果集Includes。</returns>
        public static IQueryable<EmployeeLog> GetInclude(IQueryable<EmployeeLog> list)
        {
            return _GetInclude(list);
        }

        /// <summary>
        /// 获取单条记录。
        /// </summary>
        /// <param name="sc">检索条件类。</param>
        /// <param name="dbContext">数据库连接对象。</param>
        /// <returns>单条记录。</returns>
        public static EmployeeLog SearchOne(EmployeeLogSC sc, WelveNixDB dbContext)
        {
            return _SearchOne(sc, dbContext);
        }

        /// <summary>
        /// 计算结果集的条数。
        /// </summary>
        /// <param name="sc">检索条件类。</param>
        /// <param name="dbContext">数据库连接对象。</param>
        /// <returns>结果集的条数。</returns>
        public static Int32 CountAll(EmployeeLogSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }

        /// <summary>
        /// 获取检索条件。
        /// </summary>
        /// <param name="sc">检索条件。</param>
        /// <returns>检索条件。</returns>
        protected static Expression<Func<EmployeeLog, bool>> GetCriterion(EmployeeLogSC sc)
        {
            // Kept as a separate overridable-style hook so _SearchAll and _CountAll share exactly
            // the same filter.
            Expression<Func<EmployeeLog, bool>> criterion = _GetCriterion(sc);
            return criterion;
        }

        /// <summary>
        /// 获取排序对象。
        /// </summary>
        /// <param name="list">结果集。</param>
        /// <param name="sc">检索条件类。</param>
        /// <returns>排序结果集。</returns>
        protected static IQueryable<EmployeeLog> GetOrder(IQueryable<EmployeeLog> list, EmployeeLogSC sc)
        {
            // Called by _SearchAll before paging, because LINQ to Entities only accepts Skip on an
            // ordered query.
            return _GetOrder(list, sc);
        }

        /// <summary>
        /// 获取单条记录。
        /// </summary>
        /// <param name="key">主键。</param>
        /// <param name="dbContext">数据库连接对象。</param>
        /// <returns>单条记录。</returns>
        public static EmployeeLog TryFind(Int64? key, WelveNixDB dbContext)
        {
            return _TryFind(key, dbContext);
        }

        /// <summary>
        /// 保存单条记录。
        /// </summary>
        public override void Create(WelveNixDB dbContext)
        {
            // With a supplied context this only adds the entity; it is written when the caller
            // saves that context.
            _Create(dbContext);
        }

        /// <summary>
        /// 生成一个Int64型主键值。
        /// </summary>
        public static Int64? NewId(WelveNixDB dbContext)
        {
            // Delegates to _NewId, which reads the current maximum key and adds one.
            return _NewId(dbContext);
        }

        /// <summary>
        /// 更新单条记录。
        /// </summary>
        public override void Update(WelveNixDB dbContext)
        {
            _Update(dbContext);
        }

        /// <summary>
        /// 设置初始默认值。
        /// </summary>
        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            _SetDefaultValue(dbContext);
        }

        /// <summary>
        /// 删除单条记录。
        /// </summary>
        public override void Delete(WelveNixDB dbContext)
        {
            // Whichever branch _Delete takes, the entity ends up marked Deleted in the given
            // context.
            _Delete(dbContext);
        }

        /// <summary>
        /// 逻辑删除。
        /// </summary>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 利用字符串主键删除。
        /// </summary>
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // The string key is converted to Int64 first; a key that does not convert, or an id
            // with no row, leaves the data untouched.
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 删除时检查是否存在从表记录。
        /// </summary>
        public override void IsHaveSub(WelveNixDB dbContext)
        {
            _IsHaveSub(dbContext);
        }

        /// <summary>
        /// 检查记录是否有效。
        /// </summary>
        public override void IsValid(WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }
        #endregion


        /// <summary>
        /// 获取检索条件。
        /// </summary>
        /// <param name="sc">检索条件。</param> 
        /// <returns>检索条件。</returns> 
        protected static Expression<Func<EmployeeLog, bool>> _GetCriterion(EmployeeLogSC sc)
        {
            //默认检索条件
            Expression<Func<EmployeeLog, bool>> criterion = PredicateExtensions.True<EmployeeLog>();

            //条件一：员工信息
            if (!string.IsNullOrEmpty(sc.MPEmployeeInfoIdLoginNameLike))
            {
                // Starting from False means the two alternatives below are joined by Or, so a row
                // passes if either matches.
                Expression<Func<EmployeeLog, bool>> TempQuery = PredicateExtensions.False<EmployeeLog>();
                Int64?[] tempArr = sc.MPEmployeeInfoIdLoginNameLike.GetArr<Int64?>();
                // The text is also treated as a list of ids, so one input box can hold either
                // employee ids or part of a login name.
                TempQuery = TempQuery.Or(t => tempArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId));
                // The lambda captures sc, so the text comparison is translated into the SQL query
                // rather than run in memory.
                TempQuery = TempQuery.Or(t => t.MPEmployeeInfoId.LoginName.Contains(sc.MPEmployeeInfoIdLoginNameLike));
                // The combined alternatives are joined to the running criterion with And, like
                // every other filter here.
                criterion = criterion.And(TempQuery);
            }
            //条件二：职能操作
            if (!string.IsNullOrEmpty(sc.MPOperateIdOperateNameLike))
            {
                Expression<Func<EmployeeLog, bool>> TempQuery = PredicateExtensions.False<EmployeeLog>();
                Int64?[] tempArr = sc.MPOperateIdOperateNameLike.GetArr<Int64?>();
                // Same id-or-name pattern as the employee filter, applied to the related
                // operation's id and name.
                TempQuery = TempQuery.Or(t => tempArr.Contains(t.MPOperateId.OperateId));
                TempQuery = TempQuery.Or(t => t.MPOperateId.OperateName.Contains(sc.MPOperateIdOperateNameLike));
                criterion = criterion.And(TempQuery);
            }
            //条件三：所属模块
            if (sc.MainModuleIdArr != null)
            {
                // Filters through the related operation, so each log is matched by the module its
                // operation belongs to.
                criterion = criterion.And(t => sc.MainModuleIdArr.Contains(t.MPOperateId.ModuleId));
            }
            //条件四：是否日志记录
            if (sc.MainIsNeedLogArr != null)
            {
                criterion = criterion.And(t => sc.MainIsNeedLogArr.Contains(t.MPOperateId.IsNeedLog));
            }
            //条件五：是否需要登录状态
            if (sc.MainIsNeedLoginArr != null)
            {
                criterion = criterion.And(t => sc.MainIsNeedLoginArr.Contains(t.MPOperateId.IsNeedLogin));
            }
            //条件六：添加时间
            if (sc.MainAddTimeArr != null)
            {
                // Compares the operation's own AddTime, not the log's, and only exact matches from
                // the array pass.
                criterion = criterion.And(t => sc.MainAddTimeArr.Contains(t.MPOperateId.AddTime));
            }
            //条件七：登录日志ID
            if (sc.LogIdArr != null)
            {
                // A null array skips the filter, while an empty array leaves Contains with no
                // matches and returns no rows.
                criterion = criterion.And(t => sc.LogIdArr.Contains(t.LogId));
            }
            //条件八：操作时间 起始时间
            if (sc.AddTimeBegin != null)
            {
                // The begin time is used as given, including any time of day, and the bound is
                // inclusive.
                criterion = criterion.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            //条件九：操作时间 终止时间
            if (sc.AddTimeEnd != null)
            {
                // The end value is moved to midnight at the start of the next day, so 14:30 on day
                // D becomes 00:00 on day D+1 and the strict less-than keeps every log from the
                // whole of day D.
                DateTime TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                criterion = criterion.And(t => t.AddTime < TempDate);
            }
            //条件十：员工信息
            if (sc.EmployeeInfoIdArr != null)
            {
                // Matches on the related employee's key rather than the EmployeeInfoId column,
                // which needs the navigation join.
                criterion = criterion.And(t => sc.EmployeeInfoIdArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId));
            }
            //条件十一：职能操作
            if (sc.OperateIdArr != null)
            {
                criterion = criterion.And(t => sc.OperateIdArr.Contains(t.MPOperateId.OperateId));
            }
            // With no filter set, the criterion is still the starting True predicate and matches
            // every row.
            return criterion;

        }

        /// <summary>
        /// 获取所有结果集。
        /// </summary>
        /// <param name="sc">检索条件类。</param>
        /// <param name="dbContext">数据库连接对象。</param>
        /// <returns>结果集。</returns>
        protected static IQueryable<EmployeeLog> _SearchAll(EmployeeLogSC sc, WelveNixDB dbContext)
        {

            //如果检索条件为null，new新的对象。
            if (sc == null)
            {
                // A null search object is replaced with an empty one, so callers can pass null to
                // get all rows.
                sc = new EmployeeLogSC();
            }
            //获取检索条件
            Expression<Func<EmployeeLog, bool>> criterion = GetCriterion(sc);
            //获得单表的结果集
            IQueryable<EmployeeLog> list = GetInclude(dbContext.EmployeeLog);
            // Include has to be applied before Where and ordering, while the source is still typed
            // as the set, so related operation, module and employee are loaded with each row.
            list = list.Where(criterion);
            list = GetOrder(list, sc);
            // Paging runs only when both values are given and treats PageIndex as 1-based:
            // PageIndex 3 and PageSize 20 skip 40 rows and take 20.
            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            // Returned unexecuted, so callers can still add operators before the query runs.
            return list;

        }

        /// <summary>
        /// 获取结果集Includes。
        /// </summary>
        /// <param name="list">结果集。</param>
        /// <returns>结果集Includes。</returns>
        protected static IQueryable<EmployeeLog> _GetInclude(IQueryable<EmployeeLog> list)
        {
            // Including the nested path to the module also brings the operation along that path.
            list = list.Include(t => t.MPOperateId.MPModuleId);  //核心运营后台模块
            list = list.Include(t => t.MPEmployeeInfoId);  //员工信息
            list = list.Include(t => t.MPOperateId);  //职能操作
            return list;
        }

        /// <summary>
        /// 获取排序对象。
        /// </summary>
        /// <param name="list">结果集。</param>
        /// <returns>排序结果集。</returns>
        protected static IQueryable<EmployeeLog> _GetOrder(IQueryable<EmployeeLog> list, EmployeeLogSC sc)
        {
            // An empty Sort falls back to newest operation time first; any other value is handed
            // to the inherited BaseGetOrder.
            if (string.IsNullOrEmpty(sc.Sort))
            {
                //添默认序
                list = list.OrderByDescending(t => t.AddTime);
            }
            else
            {
                //添加用户自定义序
                list = BaseGetOrder(list, sc);
            }
            return list;
        }

        /// <summary>
        /// 获取单条记录。
        /// </summary>
        /// <param name="sc">检索条件类。</param> 
        /// <param name="dbContext">数据库连接对象。</param>
        /// <returns>单条记录。</returns>
        protected static EmployeeLog _SearchOne(EmployeeLogSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    // FirstOrDefault runs the query inside the using block, so the result is
                    // fetched before the temporary context is disposed.
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }

        /// <summary>
        /// 计算结果集的条数。
        /// </summary>
        /// <param name="sc">检索条件类。</param>
        /// <returns>结果集的条数。</returns>
        protected static Int32 _CountAll(EmployeeLogSC sc, WelveNixDB dbContext = null)
        {
            // Tracks whether this method created the context, so it only disposes a context it
            // owns.
            bool isNewContext = false;
            if (sc == null)
            {
                // Null search conditions are treated as no filter, so the count then covers the
                // whole table.
                sc = new EmployeeLogSC();
            }
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }

            try
            {
                	//获取检索条件
                Expression<Func<EmployeeLog, bool>> criterion = GetCriterion(sc);

                // Counts with the filter only; ordering, Include and PageSize/PageIndex are not
                // applied, so the total ignores paging.
                Int32 count = dbContext.EmployeeLog.Count(criterion);
			    return count;
                

            }
            finally
            {
                // The finally block disposes a self-created context even if the count throws,
                // while a caller's context is left open.
                if (isNewContext)
                    dbContext.Dispose();
            }
        }

        /// <summary>
        /// 获取单条记录。
        /// </summary>
        /// <param name="key">主键。</param> 
        /// <param name="dbContext">数据库连接对象。</param>
        /// <returns>单条记录。</returns>
        protected static EmployeeLog _TryFind(Int64? key, WelveNixDB dbContext = null)
        {
            // Same ownership rule as _CountAll: a context is disposed here only when it was
            // created here.
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            var list = GetInclude(dbContext.EmployeeLog);
            // The lookup goes through GetInclude, so the returned log carries its employee,
            // operation and module, and a null key or unknown id returns null.
            EmployeeLog result = list.FirstOrDefault(t => t.LogId == key);
            if (isNewContext)
                dbContext.Dispose();
            return result;
        }

        #region 接口方法


        /// <summary>
        /// 保持单条记录。
        /// </summary>
        protected void _Create(WelveNixDB dbContext)
        {

            //设置初始值
            SetDefaultValue(dbContext);

            //参数中无DBContext，创建DBContext。
            if (dbContext == null)
            {
                // The using assignment reuses the parameter, and this branch saves at once, unlike
                // the branch below.
                using (dbContext = new WelveNixDB())
                {
                    //将员工登录日志添加至DBContext。
                    dbContext.EmployeeLog.Add(this);
                    //保存DBContext。
                    dbContext.SaveChanges();
                }
            }
            else //参数中有DBContext。
            {
                // Only attaches the entity as Added; nothing is written until the caller saves
                // this context.
                dbContext.EmployeeLog.Add(this);
            }
        }

        /// <summary>
        /// 更新单条记录。
        /// </summary>
        protected void _Update(WelveNixDB dbContext)
        {
        }

        /// <summary>
        /// 删除单条记录。
        /// </summary>
        protected void _Delete(WelveNixDB dbContext)
        {
            //逻辑删除： 1、判断是否允许逻辑删除 2、逻辑删除
            if (IsLogicDelete)
            {
                // Passes cascadeDelete true, so _LogicDelete skips the subtable check and marks
                // the entity Deleted.
                LogicDelete(false, true, dbContext);
            }//彻底删除：（级联删除由数据库实现）
            else
            {
                // Marks the tracked entry Deleted; the row is removed when the context is saved.
                dbContext.Entry(this).State = EntityState.Deleted;
            }
        }

        /// <summary>
        /// 通过一个检索条件逻辑删除对象的方法。1、判断是否允许逻辑删除 2、onDelete事件 3、管理逻辑删除。
        /// </summary>
        /// <param name="isCheck">是否检查引用。</param>
        /// <param name="cascadeDelete">是否级联删除子表。</param>
        /// <param name="dbContext">数据库连接对象。</param>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            //1、判断是删除时级联删除相关关系
            if (cascadeDelete)
            {
                //不做任何操作
            }
            else if (isCheck)      //判断该对象是否有子表：1、如果有：抛异常 2、如果没有：继续删除。
            {
                // The subtable check runs only when cascade is off and isCheck is on.
                IsHaveSub(dbContext);
            }
            // Reached in every case, so after the checks this always marks the entity Deleted in
            // the given context.
            dbContext.Entry(this).State = EntityState.Deleted;
        }

        /// <summary>
        /// 删除时检查是否存在从表记录。
        /// </summary>
        protected void _IsHaveSub(WelveNixDB dbContext)
        {


        }

        /// <summary>
        /// 生成一个Int64型主键值。一般用于主键初始化。
        /// </summary>
        /// <returns>Int64型主键值。</returns>
        protected static Int64? _NewId(WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // An empty table gives a null maximum, replaced by 0, so the first id is 1; with a
                // maximum of 41 the method returns 42.
                Int64? maxId = dbContext.EmployeeLog.Max(t => t.LogId) ?? 0;
                return Convert.ToInt64((maxId + 1));
            }
            finally
            {
                // Disposes only a context opened by this method, including when Max throws.
                if (isNewContext)
                    dbContext.Dispose();
            }
        }

        /// <summary>
        /// 利用字符串主键删除。
        /// </summary>
        /// <param name="key">字符串主键。</param>
        /// <param name="cascadeDelete">是否级联删除子表。</param>
        /// <param name="dbContext">数据库连接对象。</param>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // GetInt64 returns a nullable value, and a null result means the key is ignored.
            Int64? id = key.GetInt64();
            if (id != null)
            {
                // The same context is passed on, so the found entity is tracked by the context the
                // deletion will be saved on.
                EmployeeLog item = TryFind(id, dbContext);
                if (item != null)
                {
                    // Always passes isCheck false, so the subtable check is skipped here.
                    item.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }
        /// <summary>
        ///  检查主键是否存在，如果不存在则添加，如果存在则跳过
        /// </summary>
        protected void _IsValid(WelveNixDB dbContext)
        {
        }
        #endregion

    }
}
