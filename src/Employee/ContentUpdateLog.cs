/*
 * Stores one content-change record (class name, primary key value, old and new content, employee
 * id and add time) and gives static helpers to query and count these records. A ContentUpdateLogSC
 * criteria object goes through GetCriterion to build a filter. _SearchAll then adds includes, the
 * filter, ordering and optional paging. SearchOne and CountAll build on the same criteria. Create,
 * Delete and LogicDelete act on a WelveNixDB context. Delete paths only mark the entity Deleted,
 * and Create with a given context only adds it, so the caller must call SaveChanges. Several
 * helpers open and dispose their own context when passed null.
 */
using LansumCommon;
using LansumCommon.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
namespace WelveNix.DBModel.Employee
{
    /// <summary>
    /// 内容变更日志
    /// </summary>
    [Table("[ContentUpdateLog]")]
    public class ContentUpdateLog : BaseDB<ContentUpdateLog, WelveNixDB>
    {

        /// <summary>
        /// Cascade deletion is off for this entity; the constructor copies this value into the base
        /// IsAllowCascadeDelete property.
        /// </summary>
        bool _IsAllowCascadeDelete = false;
        public ContentUpdateLog()
        {
            // The empty initialisation hook runs before the cascade flag is copied, so anything it
            // set on that flag would be overwritten.
            _ContentUpdateLog();
            this.IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        public static IList<WelveNix.DBModel.Employee.ContentUpdateLog> SearchAll(ContentUpdateLogSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query at once, so dbContext must still be open here; the deferred
            // query from _SearchAll cannot be returned after its context is gone.
            return _SearchAll(sc, dbContext).ToArray();
        }

        public static IQueryable<WelveNix.DBModel.Employee.ContentUpdateLog> GetInclude(IQueryable<WelveNix.DBModel.Employee.ContentUpdateLog> list)
        {
            return _GetInclude(list);
        }

        public static WelveNix.DBModel.Employee.ContentUpdateLog SearchOne(ContentUpdateLogSC sc, WelveNixDB dbContext)
        {
            return _SearchOne(sc, dbContext);
        }

        public static int CountAll(ContentUpdateLogSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }

        protected static System.Linq.Expressions.Expression<Func<WelveNix.DBModel.Employee.ContentUpdateLog, bool>> GetCriterion(ContentUpdateLogSC sc)
        {
            // _SearchAll and _CountAll go through this wrapper rather than _GetCriterion directly.
            System.Linq.Expressions.Expression<Func<WelveNix.DBModel.Employee.ContentUpdateLog, bool>> predicate = _GetCriterion(sc);
            return predicate;
        }

        protected static IQueryable<WelveNix.DBModel.Employee.ContentUpdateLog> GetOrder(IQueryable<WelveNix.DBModel.Employee.ContentUpdateLog> list, ContentUpdateLogSC sc)
        {
            return _GetOrder(list, sc);
        }

        public static WelveNix.DBModel.Employee.ContentUpdateLog TryFind(long? key, WelveNixDB dbContext)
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

        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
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

        /// <summary>
        /// 变更内容id
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long? ContentUpdateLogId { get; set; }

        /// <summary>
        /// 主键值
        /// </summary>
        public String PrimaryId { get; set; }

        /// <summary>
        /// 类名
        /// </summary>
        public String ClassFullName { get; set; }

        /// <summary>
        /// 新值
        /// </summary>
        public String NewContent { get; set; }

        /// <summary>
        /// 旧内容
        /// </summary>
        public String OldContent { get; set; }

        /// <summary>
        /// 新增人
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public long? EmployeeInfoId { get; set; }

        /// <summary>
        /// 新增时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }


        /// <summary>
        /// Only a null AddTime is filled, with local time, so a time the caller already set is
        /// kept.
        /// </summary>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            this.AddTime = this.AddTime ?? DateTime.Now;
        }

        //构造函数
        void _ContentUpdateLog()
        {

        }

        //获得查询条件
        protected static System.Linq.Expressions.Expression<Func<WelveNix.DBModel.Employee.ContentUpdateLog, bool>> _GetCriterion(ContentUpdateLogSC sc)
        {
            // Starts from an always-true predicate and ANDs in each criterion that is set, so
            // default criteria match every row.
            System.Linq.Expressions.Expression<Func<WelveNix.DBModel.Employee.ContentUpdateLog, bool>> predicate = PredicateExtensions.True<WelveNix.DBModel.Employee.ContentUpdateLog>();
            if (sc.ContentUpdateLogIdArr != null)
            {
                // A non-null but empty id array matches no rows, because Contains is false for
                // every record.
                predicate = predicate.And(t => sc.ContentUpdateLogIdArr.Contains(t.ContentUpdateLogId));
            }
            if (!string.IsNullOrEmpty(sc.NewContent))
            {
                // An exact equality match, not a substring search; null or empty NewContent
                // applies no filter.
                predicate = predicate.And(t => t.NewContent == sc.NewContent);
            }
            if (sc.AddTimeBegin != null)
            {
                predicate = predicate.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd != null)
            {
                // The end bound covers the whole end day: any time on day D becomes midnight at
                // the start of D+1, compared with <. It is held in a local so the expression
                // captures a fixed DateTime.
                DateTime TempDate = sc.AddTimeEnd.Value.AddDays(1).Date; predicate = predicate.And(t => t.AddTime < TempDate);
            }
            return predicate;
        }

        /// <summary>
        /// 查询 内容变更日志
        /// </summary>
        protected static IQueryable<WelveNix.DBModel.Employee.ContentUpdateLog> _SearchAll(ContentUpdateLogSC sc, WelveNixDB dbContext)
        {
            // A null criteria object means no filter, the default ordering and no paging.
            if (sc == null)
            {
                sc = new ContentUpdateLogSC();
            }
            var predicate = GetCriterion(sc);
            IQueryable<WelveNix.DBModel.Employee.ContentUpdateLog> list = GetInclude(dbContext.ContentUpdateLog);
            list = list.Where(predicate);
            list = GetOrder(list, sc);
            // Paging is applied only when both PageSize and PageIndex are set, and PageIndex
            // counts from 1.
            if (sc.PageSize != null && sc.PageIndex != null && sc.PageSize.HasValue && sc.PageIndex != null)
            {
                // Example: PageIndex 3 with PageSize 20 skips 40 rows and takes 20. Ordering is
                // applied first, so pages are stable under that order.
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            // The query is returned unexecuted; the caller decides when it runs.
            return list;
        }

        //获得包含连接
        protected static IQueryable<WelveNix.DBModel.Employee.ContentUpdateLog> _GetInclude(IQueryable<WelveNix.DBModel.Employee.ContentUpdateLog> list)
        {
            return list;
        }

        //获得排序
        protected static IQueryable<WelveNix.DBModel.Employee.ContentUpdateLog> _GetOrder(IQueryable<WelveNix.DBModel.Employee.ContentUpdateLog> list, ContentUpdateLogSC sc)
        {
            // With no Sort text, the newest AddTime comes first; otherwise the base BaseGetOrder
            // handles the Sort value.
            if (string.IsNullOrEmpty(sc.Sort))
            {
                list = list.OrderByDescending(t => t.AddTime);
            }
            else
            { list = BaseGetOrder(list, sc); }
            return list;
        }

        /// <summary>
        /// 查询一个 内容变更日志
        /// </summary>
        protected static WelveNix.DBModel.Employee.ContentUpdateLog _SearchOne(ContentUpdateLogSC sc, WelveNixDB dbContext = null)
        {
            // Without a context, a temporary one is used, and FirstOrDefault runs inside the using
            // block before disposal. The returned entity is then not tracked by any live context.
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
        /// 统计 内容变更日志
        /// </summary>
        protected static int _CountAll(ContentUpdateLogSC sc, WelveNixDB dbContext = null)
        {
            // isDispose records ownership: only a context created here is disposed, and the
            // finally block disposes it even if the count query throws.
            bool isDispose = false;
            if (sc == null)
            {
                sc = new ContentUpdateLogSC();
            }
            if (dbContext == null)
            {
                isDispose = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                Expression<Func<WelveNix.DBModel.Employee.ContentUpdateLog, bool>> predicate = GetCriterion(sc);
                // The count ignores ordering and paging, so it gives the total number of matches
                // whatever PageSize says.
                int count = dbContext.ContentUpdateLog.Where(predicate).Count();
                return count;
            }
            finally
            {
                if (isDispose)
                {
                    dbContext.Dispose();
                }
            }

        }

        //逻辑删除
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // With cascadeDelete the reference check is skipped. Otherwise the check runs only
            // when isCheck is true. In every case the entity is then marked Deleted.
            if (cascadeDelete)
            {
            }
            else if (isCheck)
            {
                IsHaveSub(dbContext);
            }
            // Only the entity state changes here; the row is removed when the caller saves
            // dbContext.
            dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
        }

        /// <summary>
        /// 验证是否有其他出现引用此对象
        /// </summary>
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
        }

        /// <summary>
        /// 生成id
        /// </summary>
        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            bool isDispose = false;
            if (dbContext == null)
            {
                isDispose = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // Max over the nullable key gives null on an empty table, which ?? turns into 0,
                // so the first id is 1. If the highest id is 41, the result is 42.
                return Convert.ToInt64((dbContext.ContentUpdateLog.Max(t => t.ContentUpdateLogId) ?? 0) + 1);
            }
            finally
            {
                if (isDispose)
                {
                    dbContext.Dispose();
                }
            }
        }

        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // Nothing happens unless the string parses to an Int64 key.
            var keyValue = DBTypeHelper.GetInt64(key);
            if (keyValue != null)
            {
                ContentUpdateLog item = TryFind(DBTypeHelper.GetInt64(key), dbContext);
                if (item != null)
                {
                    // Passes isCheck false, so no reference check runs; cascadeDelete is passed
                    // through unchanged.
                    item.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }

        //查询一个内容变更日志
        protected static WelveNix.DBModel.Employee.ContentUpdateLog _TryFind(long? key, WelveNixDB dbContext = null)
        {
            // Unlike _CountAll, an owned context here is disposed without try/finally, after the
            // lookup has run.
            bool isDispose = false;
            if (dbContext == null)
            {
                isDispose = true;
                dbContext = new WelveNixDB();
            }
            IQueryable<WelveNix.DBModel.Employee.ContentUpdateLog> list = GetInclude(dbContext.ContentUpdateLog);
            // The includes from GetInclude are applied before the key lookup, so a found record
            // carries the same related data as search results.
            var result = list.FirstOrDefault(t => t.ContentUpdateLogId == key);
            if (isDispose)
            {
                dbContext.Dispose();
            }
            return result;
        }

        //保存内容变更日志
        protected void _Create(WelveNixDB dbContext)
        {
            // Defaults are set first so AddTime is filled before insertion. Without a context, a
            // new one adds the record and saves it at once. With a context, the record is only
            // added, and saving is left to the caller.
            this.SetDefaultValue(dbContext); if (dbContext == null)
            {
                using (dbContext = new WelveNixDB())
                {
                    dbContext.ContentUpdateLog.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                dbContext.ContentUpdateLog.Add(this);
            }
        }

        //修改内容变更日志
        protected void _Update(WelveNixDB dbContext)
        {
        }

        //删除内容变更日志   不允许级联删除
        protected void _Delete(WelveNixDB dbContext)
        {
            // IsLogicDelete comes from the base class. When true, LogicDelete is called with
            // cascadeDelete true, which skips reference checks. Both branches end by marking the
            // entity Deleted in dbContext.
            if (IsLogicDelete)
            {
                this.LogicDelete(false, true, dbContext);
            }
            else
            {
                dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
            }
        }

        /// <summary>
        /// 验证内容变更日志
        /// </summary>
        protected void _IsValid(WelveNixDB dbContext)
        {
        }


    }
//SearchCriteriaClass
public class ContentUpdateLogSC : ContentUpdateLogDesignerSC
{
	/// <summary>
	/// The criteria type callers pass to the search methods; every filter property lives on
	/// ContentUpdateLogDesignerSC.
	/// </summary>
	public ContentUpdateLogSC(){}
}

    /// <summary>
    /// 查询条件
    /// </summary>
    public class ContentUpdateLogDesignerSC : BaseSC
    {

        //变更内容id主键集合
        public virtual Nullable<long>[] ContentUpdateLogIdArr { get; set; }

        //新值
        public virtual String NewContent { get; set; }

        //新增时间开始
        public virtual Nullable<DateTime> AddTimeBegin { get; set; }

        //新增时间结束
        public virtual Nullable<DateTime> AddTimeEnd { get; set; }

    }

}
