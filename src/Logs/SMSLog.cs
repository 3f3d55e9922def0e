/*
 * Stores one sent text message record (type, mobile number, content, return code, success flag,
 * code and add time) as an Entity Framework entity, and supplies the search, count, create and
 * delete operations the base class exposes. A search turns a SMSLogSC into a predicate through
 * GetCriterion, applies it to the SMSLog set with the SMSType navigation included, orders it
 * through GetOrder, then pages it. SearchOne and CountAll reuse the same predicate. Several
 * helpers accept a null context and then open and dispose their own WelveNixDB. With a passed
 * context, Create and the delete methods only stage changes, and the caller must call SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using LansumCommon;
using LansumCommon.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using System.Data.Entity.Spatial;
using System.ComponentModel.DataAnnotations.Schema;

namespace WelveNix.DBModel.Logs
{
    /// <summary>
    /// 短信日志
    /// </summary>
    [Table("[SMSLog]")]
    public class SMSLog : BaseDB<SMSLog, WelveNixDB>
    {
        /// <summary>
        /// Copied into the inherited IsAllowCascadeDelete by the constructor, so every new SMSLog
        /// starts with cascade delete disallowed.
        /// </summary>
        private bool _IsAllowCascadeDelete = false;

        public SMSLog()
        {
            // Runs before the cascade flag is copied and sets MPSMSTypeIdSpecified to true on
            // every new instance.
            _SMSLog();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        public static IList<SMSLog> SearchAll(SMSLogSC sc, WelveNixDB dbContext)
        {
            // ToArray executes the query immediately, while dbContext is still open, so callers
            // get a filled list rather than a deferred query.
            return _SearchAll(sc, dbContext).ToArray();
        }

        public static IQueryable<SMSLog> GetInclude(IQueryable<SMSLog> list)
        {
            // Every search and TryFind passes through here, so each returned SMSLog carries its
            // SMSType navigation loaded eagerly.
            return _GetInclude(list);
        }

        public static SMSLog SearchOne(SMSLogSC sc, WelveNixDB dbContext)
        {
            return _SearchOne(sc, dbContext);
        }

        public static int CountAll(SMSLogSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }

        protected static Expression<Func<SMSLog, bool>> GetCriterion(SMSLogSC sc)
        {
            // Extra conditions can be And-ed onto where here; _SearchAll and _CountAll both call
            // this method, so such conditions change results and counts alike.
            Expression<Func<SMSLog, bool>> where = _GetCriterion(sc);
            //扩展读取条件

            return where;
        }

        protected static IQueryable<SMSLog> GetOrder(IQueryable<SMSLog> list, SMSLogSC sc)
        {
            return _GetOrder(list, sc);
        }

        /// <summary>
        /// 获取主键符合条件的记录,无则返回null
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        public static SMSLog TryFind(long? key, WelveNixDB dbContext)
        {
            // Looks up by primary key only and ignores every search criterion, unlike SearchOne.
            return _TryFind(key, dbContext);
        }

        /// <summary>
        /// 从数据库中创建一条记录
        /// </summary>
        /// <param name="dbContext"></param>
        public override void Create(WelveNixDB dbContext)
        {
            _Create(dbContext);
        }

        public static long? NewId(WelveNixDB dbContext)
        {
            // The next id is only computed and nothing is inserted, so two callers can receive the
            // same value.
            return _NewId(dbContext);
        }

        /// <summary>
        /// 将更改提交到数据库
        /// </summary>
        /// <param name="dbContext"></param>
        public override void Update(WelveNixDB dbContext)
        {
            _Update(dbContext);
        }

        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            // Fills in AddTime when it is null; Create calls this before adding the entity.
            _SetDefaultValue(dbContext);

        }

        public override void Delete(WelveNixDB dbContext)
        {
            _Delete(dbContext);
        }

        /// <summary>
        /// 执行删除记录，依据SysConfig.IsLogicDelete而执行逻辑或物理删除；对级联删除有效；
        /// </summary>
        /// <param name="isCheck">是否验证是否有子项目被引用</param>
        /// <param name="cascadeDelete">级联删除</param>
        /// <param name="dbContext"></param>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete( isCheck,cascadeDelete,dbContext);
        }

        public static void DeleteByPrimaryKey(String key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // The key arrives as text; a key that yields no Int64 or matches no row causes no
            // change.
            _DeleteByPrimaryKey(key,  cascadeDelete, dbContext);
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
        /// 主键Id
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long? SMSLogId { get; set; }
        /// <summary>
        /// Navigation to the SMSType row referenced by SMSTypeId; filters and the SMSTypeIdArr
        /// check read the type id through this object.
        /// </summary>
        [ForeignKey("SMSTypeId")]
        public SMSType MPSMSTypeId { get; set; }

        [JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        [NotMapped]
        public bool MPSMSTypeIdSpecified { get; set; }

        /// <summary>
        /// 短信类别
        /// </summary>
        public long? SMSTypeId { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 短信内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 增加时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }

        /// <summary>
        /// 返回代码
        /// </summary>
        public string RetCode { get; set; }

        /// <summary>
        /// 成功
        /// </summary>
        public bool? IsSuccess { get; set; }

        /// <summary>
        /// 验证码
        /// </summary>
        public string Code { get; set; }
        //--------------------DB--------------------

        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="dbContext"></param>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // A caller-set AddTime is kept, otherwise the local current time is used; the default
            // sort orders by this value.
            AddTime = AddTime ?? DateTime.Now;
        }

        private void _SMSLog()
        {
            MPSMSTypeIdSpecified = true;
        }

        //-------------------------------DB---------------------------- 

        protected static Expression<Func<SMSLog, bool>> _GetCriterion(SMSLogSC sc)
        {
            // Starts from an always-true predicate, so an empty SMSLogSC selects every row and
            // each supplied criterion narrows the result.
            var where = PredicateExtensions.True<SMSLog>();
            //扩展读取条件
            //1.文本查询SMSLog.SMSLogId,SMSLog.RetCode,SMSLog.Code
            if (!String.IsNullOrEmpty(sc.MPSMSTypeIdSMSTypeNameLike))
            {
                // Starts from false so that each Or widens the group; the whole group is then
                // And-ed into where as one condition.
                var temp = PredicateExtensions.False<SMSLog>();
                // The same text is used both as a long? array from GetArr matched against the type
                // id and as a substring of the type name, so a row passes if either matches.
                var tempArr = sc.MPSMSTypeIdSMSTypeNameLike.GetArr<long?>();
                temp = temp.Or(t => tempArr.Contains(t.MPSMSTypeId.SMSTypeId));
                temp = temp.Or(t => t.MPSMSTypeId.SMSTypeName.Contains(sc.MPSMSTypeIdSMSTypeNameLike));
                where = where.And(temp);
            }

            // Keyword group: a row passes if it matches any supplied alternative. For example,
            // SMSLogIdArr {5} with CodeLike "12" keeps row 5 plus every row whose Code contains
            // "12".
            if (!String.IsNullOrEmpty(sc.RetCodeLike) || (sc.SMSLogIdArr != null && sc.SMSLogIdArr.Length > 0) || !String.IsNullOrEmpty(sc.CodeLike))
            {
                var temp = PredicateExtensions.False<SMSLog>();
                if (sc.SMSLogIdArr != null && sc.SMSLogIdArr.Length > 0)
                {
                    temp = temp.Or(t => sc.SMSLogIdArr.Contains(t.SMSLogId));
                }
                if (!String.IsNullOrEmpty(sc.RetCodeLike))
                {
                    temp = temp.Or(t => t.RetCode.Contains(sc.RetCodeLike));
                }
                if (!String.IsNullOrEmpty(sc.CodeLike))
                {
                    temp = temp.Or(t => t.Code.Contains(sc.CodeLike));
                }
                where = where.And(temp);
            }  

            //2.多条件查询
            
            if (sc.SMSTypeIdArr != null)
            {
                where = where.And(t => sc.SMSTypeIdArr.Contains(t.MPSMSTypeId.SMSTypeId));
            }

            // An exact comparison, unlike the Like fields, which match substrings.
            if (!String.IsNullOrEmpty(sc.Mobile))
            {
                where = where.And(t => t.Mobile == sc.Mobile);
            }

            // Inclusive lower bound that also compares the time of day.
            if (sc.AddTimeBegin.HasValue)
            {
                where = where.And(t => t.AddTime >= sc.AddTimeBegin);
            }

            if (sc.AddTimeEnd.HasValue)
            {
                // Turns the end into an exclusive bound at midnight of the following day, so an
                // end value of 15:30 on some day still includes rows from later that same day.
                var TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                where = where.And(t => t.AddTime < TempDate);
            }

            if (!String.IsNullOrEmpty(sc.RetCode))
            {
                where = where.And(t => t.RetCode == sc.RetCode);
            }

            if (!String.IsNullOrEmpty(sc.RetCode))
            {
                where = where.And(t => t.RetCode == sc.RetCode);
            }

            // A null IsSuccess adds no filter; true or false restricts rows to that value.
            if (sc.IsSuccess.HasValue)
            {
                where = where.And(t => t.IsSuccess == sc.IsSuccess);
            }

            if (!String.IsNullOrEmpty(sc.Code))
            {
                where = where.And(t => t.Code == sc.Code);
            }

            if (!String.IsNullOrEmpty(sc.Code))
            {
                where = where.And(t => t.Code == sc.Code);
            }

            return where;
        }

        protected static IQueryable<SMSLog> _SearchAll(SMSLogSC sc, WelveNixDB dbContext)
        {

            // A null sc is replaced with an empty one, which means no filters, default ordering
            // and no paging.
            if (sc == null)
            {
                sc = new SMSLogSC();
            }
            var where = GetCriterion(sc);

            // The include is applied before Where, so the filtered rows still load their SMSType.
            var list = GetInclude(dbContext.SMSLog);

            list = list.Where(where);

            list = GetOrder(list, sc);
            // Pages are 1-based: PageIndex 3 with PageSize 20 skips 40 rows and takes 20. Ordering
            // comes first because Entity Framework needs an ordered query before Skip.
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }

            return list;
        }


        protected static IQueryable<SMSLog> _GetInclude(IQueryable<SMSLog> list)
        {
            list = list.Include(t => t.MPSMSTypeId);
            return list;
        }

        protected static IQueryable<SMSLog> _GetOrder(IQueryable<SMSLog> list, SMSLogSC sc)
        {
            // With no Sort value the newest records by AddTime come first; otherwise ordering is
            // delegated to BaseGetOrder using sc.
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

        protected static SMSLog _SearchOne(SMSLogSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // FirstOrDefault runs inside the using block, so the query completes before the
                // temporary context is disposed.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            // sc is not checked here; a null sc is handled inside _SearchAll.
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }

        protected static int _CountAll(SMSLogSC sc, WelveNixDB dbContext = null)
        {
            // Tracks whether this method created the context, so the finally block disposes only
            // its own context and leaves a caller's context open.
            var IsNewContext = false;
            if (sc == null)
            {
                sc = new SMSLogSC();
            }
            if (dbContext == null)
            {
                IsNewContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                var where = GetCriterion(sc);
                // Counts on the set directly with the same predicate but no include, ordering or
                // paging, so PageSize and PageIndex never change the count.
                var count = dbContext.SMSLog.Count(where);
                return count;
            }
            finally
            {
                if (IsNewContext)
                {
                    dbContext.Dispose();
                }
            }
        }

        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {

            // IsHaveSub runs only when isCheck is set and cascadeDelete is not; in every case the
            // entity is then marked Deleted.
            if (cascadeDelete)
            {
            }
            else if (isCheck)
            {
                IsHaveSub(dbContext);
            }
            // Only marks the entity in the change tracker, attaching it if needed; the row is
            // removed when the caller saves this context.
            dbContext.Entry(this).State = EntityState.Deleted;
        }

        protected void _IsHaveSub(WelveNixDB dbContext)
        {
        }

        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            var isNewDB = false;
            if (dbContext == null) { isNewDB = true; dbContext = new WelveNixDB(); }
            try
            {
                // Adds one to the highest stored id: a maximum of 41 gives 42, and an empty table
                // gives null, then 0, then 1.
                return Convert.ToInt64((dbContext.SMSLog.Max(t => t.SMSLogId) ?? 0) + 1);
            }
            finally
            {
                if (isNewDB)
                {
                    dbContext.Dispose();
                }
            }
        }
        protected static void _DeleteByPrimaryKey(String key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // Lookup proceeds only when the text converts to a non-null Int64.
            var keyObj = DBTypeHelper.GetInt64(key);
            if (keyObj != null)
            {
                var model = TryFind(keyObj, dbContext);
                if (model != null)
                {
                    // Calls the instance LogicDelete without the sub-item check and passes the
                    // caller's cascade choice through.
                    model.LogicDelete(isCheck: false, cascadeDelete: cascadeDelete, dbContext: dbContext);
                }
            }
        }

        protected static SMSLog _TryFind(long? key, WelveNixDB dbContext = null)
        {
            var IsNewContext = false;
            if (dbContext == null) { IsNewContext = true; dbContext = new WelveNixDB(); }

            var list = GetInclude(dbContext.SMSLog);

            // Returns null when no row has this key; the SMSType navigation is included as in
            // searches.
            var entity = list.FirstOrDefault(t => t.SMSLogId == key);
            if (IsNewContext) { dbContext.Dispose(); }
            return entity;
        }

        protected void _Create(WelveNixDB dbContext)
        {
            // Defaults are applied before Add so that AddTime is part of the inserted row.
            SetDefaultValue(dbContext);
            if (dbContext == null)
            {
                // With no context given, the record is inserted and saved at once; with a caller's
                // context it is only added and saved later by the caller.
                using (dbContext = new WelveNixDB())
                {
                    dbContext.SMSLog.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                dbContext.SMSLog.Add(this);
            }
        }

        protected void _Update(WelveNixDB dbContext)
        {
        }

        protected void _Delete(WelveNixDB dbContext)
        {
            // The inherited IsLogicDelete flag chooses the path; the logical path always requests
            // cascade deletion without the check.
            if (IsLogicDelete)
            {
                LogicDelete(isCheck: false, cascadeDelete: true, dbContext: dbContext);
            }
            else
            {
                dbContext.Entry(this).State = EntityState.Deleted;
            }
        }

        protected void _IsValid(WelveNixDB dbContext)
        {
            //在设计器中复写实现具体的验证逻辑
        }
    }

    /// <summary>
    /// 一般搜索条件
    /// </summary>
    public class SMSLogSC : SMSLogDesignerSC
    {
    }

    /// <summary>
    /// 设计器中搜索条件
    /// </summary>
    public class SMSLogDesignerSC : BaseSC
    {
        /// <summary>
        /// Combined with RetCodeLike and CodeLike as alternatives; a null or empty array adds no
        /// condition.
        /// </summary>
        public virtual long?[] SMSLogIdArr { get; set; }

        /// <summary>
        /// Any non-null array filters, so an empty array matches no rows, unlike SMSLogIdArr.
        /// </summary>
        public virtual long?[] SMSTypeIdArr { get; set; }

        public virtual string MPSMSTypeIdSMSTypeNameLike { get; set; }

        public virtual string Mobile { get; set; }

        public virtual DateTime? AddTimeBegin { get; set; }
        /// <summary>
        /// Only the date part is used; the whole end day is included.
        /// </summary>
        public virtual DateTime? AddTimeEnd { get; set; }

        public virtual string RetCode { get; set; }
        /// <summary>
        /// Substring match inside the keyword group, while RetCode requires equality.
        /// </summary>
        public virtual string RetCodeLike { get; set; }

        public virtual bool? IsSuccess { get; set; }

        public virtual string Code { get; set; }
        /// <summary>
        /// Substring match inside the keyword group, while Code requires equality.
        /// </summary>
        public virtual string CodeLike { get; set; }

    }
}
