/*
 * Maps upload log rows to an Entity Framework entity with search, count, create and delete
 * helpers, and uses soft deletion. An UploadLogSC goes into _GetCriterion, and the filter it
 * builds always includes the search object's DefaultWhere, which by default keeps only rows whose
 * DeleteTime is null. _LogicDelete stamps DeleteTime instead of removing the row, so later
 * searches and counts stop returning it. Methods that accept a null context open and dispose their
 * own WelveNixDB. With a caller's context, changes wait until that context saves.
 */
using System.Linq.Expressions;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;
using WelveNix.DBModel;
using System.Data.Entity;
using LansumCommon;
using Newtonsoft.Json;
using System.Xml.Serialization;
using Newtonsoft.Json.Converters;

namespace WelveNix.DBModel.Employee
{
    /// <summary>
    /// 上传文件跟踪
    /// </summary>
    [Table("[UploadLog]")]
    public class UploadLog : BaseDB<UploadLog, WelveNixDB>
    {
        #region 生成的代码

        /// <summary>
        /// The constructor copies this into the inherited IsAllowCascadeDelete, so each new
        /// instance starts with cascade delete turned off.
        /// </summary>
        private bool _IsAllowCascadeDelete = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UploadLog()
        {
            // _UploadLog has an empty body, so the only setup is the cascade flag.
            _UploadLog();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        /// <summary>
        /// 查询全部
        /// </summary>
        public static IList<UploadLog> SearchAll(UploadLogSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query while the caller's context is open. dbContext must not be
            // null, because _SearchAll reads its set directly.
            return _SearchAll(sc, dbContext).ToArray();
        }
        /// <summary>
        /// 切换list中string类型字段为object类型 使用关系对象
        /// </summary>
        public static IQueryable<UploadLog> GetInclude(IQueryable<UploadLog> list)
        {
            return _GetInclude(list);
        }

        /// <summary>
        /// 查询第一个
        /// </summary>
        public static UploadLog SearchOne(UploadLogSC sc, WelveNixDB dbContext)
        {
            return _SearchOne(sc, dbContext);
        }

        /// <summary>
        /// 统计
        /// </summary>
        public static int CountAll(UploadLogSC sc, WelveNixDB dbContext)
        {
            // The count goes through the same criterion, so soft-deleted rows are excluded unless
            // DefaultWhere is changed.
            return _CountAll(sc, dbContext);
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        protected static Expression<Func<UploadLog, bool>> GetCriterion(UploadLogSC sc)
        {
            var tempWhere = _GetCriterion(sc);
            return tempWhere;
        }

        /// <summary>
        /// 排序字符
        /// </summary>
        protected static IQueryable<UploadLog> GetOrder(IQueryable<UploadLog> list, UploadLogSC sc)
        {
            return _GetOrder(list, sc);
        }

        /// <summary>
        /// 查找指定主键的对象
        /// </summary>
        public static UploadLog TryFind(long? key, WelveNixDB dbContext)
        {
            // TryFind does not apply DefaultWhere, so it still returns a row whose DeleteTime is
            // set.
            return _TryFind(key, dbContext);
        }

        #endregion

        #region 公开的方法

        /// <summary>
        /// 创建
        /// </summary>
        public override void Create(WelveNixDB dbContext)
        {
            _Create(dbContext);
        }
        /// <summary>
        /// 新的主键值
        /// </summary>
        public static long? NewId(WelveNixDB dbContext)
        {
            // Soft-deleted rows still count toward the maximum, because Max reads the whole set
            // without DefaultWhere.
            return _NewId(dbContext);
        }


        /// <summary>
        /// 更新
        /// </summary>
        public override void Update(WelveNixDB dbContext)
        {
            _Update(dbContext);
        }



        /// <summary>
        /// 设置缺省值
        /// </summary>
        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            _SetDefaultValue(dbContext);
        }

        /// <summary>
        /// 普通删除
        /// </summary>
        public override void Delete(WelveNixDB dbContext)
        {
            _Delete(dbContext);
        }

        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="isCheck">true时检查从表是否存在（存在则提示），false直接删除</param>
        /// <param name="cascadeDelete">true时同步删除从表记录，false时不理会从表中的记录</param>
        /// <param name="dbContext">数据库对象</param>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // For this type, logic delete keeps the row and stamps DeleteTime.
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 按照主键删除对象
        /// </summary>
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 是否存在子类
        /// </summary>
        public override void IsHaveSub(WelveNixDB dbContext)
        {
            _IsHaveSub(dbContext);
        }

        /// <summary>
        /// 检查是否符合保存的规则。有错则抛出异常。
        /// </summary>
        public override void IsValid(WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }
        #endregion

        #region 数据库原始字段
        /// <summary>
        /// 上传日志Id
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long? UploadLogId { get; set; }
        /// <summary>
        /// 物理路径
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// web访问路径
        /// </summary>
        public string FileUrl { get; set; }
        public string FileType { get; set; }
        /// <summary>
        /// 上传人员 人员编码
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public long? EmployeeInfoId { get; set; }
        /// <summary>
        /// Written and read through Decimal2Convert instead of the default decimal handling.
        /// </summary>
        [JsonConverter(typeof(Decimal2Convert))]
        public decimal? FileSize { get; set; }
        /// <summary>
        /// 关联条数  标记引用数
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public long? RelCount { get; set; }
        /// <summary>
        /// 程序自动获得的完成上传时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }
        /// <summary>
        /// 删除时间   不空代表此数据已删除
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? DeleteTime { get; set; }
        /// <summary>
        /// Target of both the exact PageName filter and the PageNameLike substring filter.
        /// </summary>
        public string PageName { get; set; }
        #endregion

        #region 与EntityFramework数据库相关

        /// <summary>
        /// 保存前设置缺省值
        /// </summary>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // Sets AddTime to the local current time only when it is null. _Create calls this
            // before adding the row.
            AddTime = AddTime ?? DateTime.Now;
        }

        #endregion

        #region 生成的代码

        /// <summary>
        /// 构造函数
        /// </summary>
        private void _UploadLog()
        {
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        protected static Expression<Func<UploadLog, bool>> _GetCriterion(UploadLogSC sc)
        {
            // Starts from PredicateExtensions.True, and each active filter is added with And.
            Expression<Func<UploadLog, bool>> tempWhere = PredicateExtensions.True<UploadLog>();
            // The id array and PageNameLike form one Or group. With both set, a row passes if its
            // id is listed or its PageName contains the text. A null or empty UploadLogIdArr is
            // ignored here.
            if (!String.IsNullOrEmpty(sc.PageNameLike) || (sc.UploadLogIdArr != null && sc.UploadLogIdArr.Length > 0))
            {
                Expression<Func<UploadLog, bool>> tempWhereRel = PredicateExtensions.False<UploadLog>();
                if ((sc.UploadLogIdArr != null && sc.UploadLogIdArr.Length > 0))
                {
                    tempWhereRel = tempWhereRel.Or(t => sc.UploadLogIdArr.Contains(t.UploadLogId));
                }
                if (!String.IsNullOrEmpty(sc.PageNameLike))
                {
                    tempWhereRel = tempWhereRel.Or(t => t.PageName.Contains(sc.PageNameLike));
                }
                tempWhere = tempWhere.And(tempWhereRel);
            }
            // DefaultWhere is added with And on every call. With the constructor's value,
            // soft-deleted rows never match. Code in the same assembly can assign a different
            // expression, since the field is internal.
            tempWhere = tempWhere.And(sc.DefaultWhere);
            if (!String.IsNullOrEmpty(sc.FileUrl))
            {
                // Exact match on FileUrl, not a substring.
                tempWhere = tempWhere.And(t => t.FileUrl == sc.FileUrl);
            }
            if (sc.AddTimeBegin != null)
            {
                tempWhere = tempWhere.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd != null)
            {
                // Widens the end to the next midnight: an AddTimeEnd of day D at 09:30 becomes
                // midnight starting day D+1, so all of day D is included.
                DateTime TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                tempWhere = tempWhere.And(t => t.AddTime < TempDate);
            }
            // Exact match. PageNameLike above is the substring form.
            if (!String.IsNullOrEmpty(sc.PageName))
            {
                tempWhere = tempWhere.And(t => t.PageName == sc.PageName);
            }
            if (!String.IsNullOrEmpty(sc.PageName))
            {
                tempWhere = tempWhere.And(t => t.PageName == sc.PageName);
            }

            return tempWhere;
        }

        /// <summary>
        /// 查询全部
        /// </summary>
        protected static IQueryable<UploadLog> _SearchAll(UploadLogSC sc, WelveNixDB dbContext)
        {
            // A null search object becomes a new UploadLogSC, whose constructor sets DefaultWhere,
            // so even an empty search hides deleted rows.
            if (sc == null)
            {
                sc = new UploadLogSC();
            }

            Expression<Func<UploadLog, bool>> tempWhere = GetCriterion(sc);

            // dbContext must not be null. The query stays deferred until it is enumerated.
            IQueryable<UploadLog> list = GetInclude(dbContext.UploadLog);
            list = list.Where(tempWhere);
            list = GetOrder(list, sc);
            // Paging needs both values, and PageIndex counts from 1: PageIndex 2 with PageSize 10
            // skips 10 and takes 10. It follows GetOrder because Entity Framework needs ordering
            // before Skip.
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            return list;
        }

        /// <summary>
        /// 切换list中string类型字段为object类型 使用关系对象
        /// </summary>
        protected static IQueryable<UploadLog> _GetInclude(IQueryable<UploadLog> list)
        {
            // Returns the query unchanged, because this entity declares no navigation properties
            // to load.
            return list;
        }

        /// <summary>
        /// 排序字符
        /// </summary>
        protected static IQueryable<UploadLog> _GetOrder(IQueryable<UploadLog> list, UploadLogSC sc)
        {
            // With no Sort string, rows come newest AddTime first. Otherwise the inherited
            // BaseGetOrder reads the order from sc.
            if (String.IsNullOrEmpty(sc.Sort))
            {
                list = list.OrderByDescending(t => t.AddTime);
            }
            else
            {
                //自定义的排序(解析JS传来的字符串)
                list = BaseGetOrder(list, sc);
            }
            return list;
        }

        /// <summary>
        /// 查询第一个
        /// </summary>
        protected static UploadLog _SearchOne(UploadLogSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // FirstOrDefault runs inside the using block, so the row is loaded before the
                // temporary context is disposed.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }

        /// <summary>
        /// 统计
        /// </summary>
        protected static int _CountAll(UploadLogSC sc, WelveNixDB dbContext = null)
        {
            // Records whether this method created the context, so the finally block never disposes
            // the caller's context.
            bool IsNewDBContext = false;
            if (sc == null)
            {
                sc = new UploadLogSC();
            }
            if (dbContext == null)
            {
                IsNewDBContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                Expression<Func<UploadLog, bool>> tempWhere = GetCriterion(sc);

                int count = dbContext.UploadLog.Where(tempWhere).Count();
                return count;
            }
            finally
            {
                if (IsNewDBContext)
                {
                    dbContext.Dispose();
                }
            }
        }

        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="isCheck">true时检查从表是否存在（存在则提示），false直接删除</param>
        /// <param name="cascadeDelete">true时同步删除从表记录，false时不理会从表中的记录</param>
        /// <param name="dbContext">数据库对象</param>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // IsHaveSub runs only when cascade is off and a check is requested.
            if (cascadeDelete == false)
            {
                if (isCheck)
                {
                    IsHaveSub(dbContext);
                }
            }
            // A DeleteTime of local now marks the row deleted, and DefaultWhere then hides it from
            // searches and counts. The change is written when the caller saves only if dbContext
            // tracks this entity, as it does for one found by TryFind with that context.
            this.DeleteTime = DateTime.Now;
            this.Update(dbContext);
        }

        /// <summary>
        /// 是否存在子类
        /// </summary>
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
        }

        /// <summary>
        /// 新的主键值
        /// </summary>
        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            bool IsNewDBContext = false;
            if (dbContext == null)
            {
                IsNewDBContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // Max over an empty table yields null, which becomes 0, so the first id is 1. If
                // the largest UploadLogId is 7, the result is 8.
                long id = dbContext.UploadLog.Max(t => t.UploadLogId) ?? 0;
                return Convert.ToInt64(id + 1);
            }
            finally
            {
                if (IsNewDBContext)
                {
                    dbContext.Dispose();
                }
            }
        }

        /// <summary>
        /// 按照主键删除对象
        /// </summary>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // Goes through LogicDelete, so a found row is soft deleted rather than removed. A null
            // parse result or a missing row does nothing.
            long? temp = DBTypeHelper.GetInt64(key);
            if (temp != null)
            {
                UploadLog modelDB = TryFind(temp, dbContext);
                if (modelDB != null)
                {
                    modelDB.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }

        /// <summary>
        /// 查找指定主键的对象
        /// </summary>
        protected static UploadLog _TryFind(long? key, WelveNixDB dbContext = null)
        {
            // A context created here is disposed before returning, so the entity it returns is
            // detached.
            bool IsNewDb = false;
            if (dbContext == null)
            {
                IsNewDb = true;
                dbContext = new WelveNixDB();
            }
            IQueryable<UploadLog> query = GetInclude(dbContext.UploadLog);
            UploadLog temp = query.FirstOrDefault(t => t.UploadLogId == key);
            if (IsNewDb)
            {
                dbContext.Dispose();
            }
            return temp;
        }

        /// <summary>
        /// 创建
        /// </summary>
        protected void _Create(WelveNixDB dbContext)
        {
            // Defaults are applied before Add, so AddTime is set on the inserted row.
            SetDefaultValue(dbContext);
            if (dbContext == null)
            {
                // This branch saves at once and disposes the new context. With a caller's context,
                // only Add happens.
                using (dbContext = new WelveNixDB())
                {
                    dbContext.UploadLog.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                dbContext.UploadLog.Add(this);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        protected void _Update(WelveNixDB dbContext)
        {
        }



        /// <summary>
        /// 普通删除
        /// </summary>
        protected void _Delete(WelveNixDB dbContext)
        {
            // When IsLogicDelete is false, the row is marked for physical removal. When it is
            // true, LogicDelete stamps DeleteTime instead.
            if (IsLogicDelete == false)
            {
                //IsLogicDelete为false设置为物理删除，如果是附管理从表，且没有经过逻辑删除，则会在父类保存时删除
                dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
            }
            //IsLogicDelete为true进行逻辑删除，父类从表集合会判断已logic_delete和是否存在Id值，且没有经过逻辑删除，则此数据不会进行保存到数据库
            else
            {
                this.LogicDelete(false, true, dbContext);
            }
        }

        /// <summary>
        /// 检查是否符合保存的规则。有错则抛出异常。
        /// </summary>
        protected void _IsValid(WelveNixDB dbContext)
        {
        }

        #endregion
    }

    /// <summary>
    /// 查询条件对象，生成的代码
    /// </summary>
    public class UploadLogSC : UploadLogDesignerSC
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public UploadLogSC()
        {
        }
    }

    /// <summary>
    /// 查询条件对象，设计器生成的
    /// </summary>
    public class UploadLogDesignerSC : BaseSC
    {
        /// <summary>
        /// A field rather than a property, added with And into every criterion. The constructor
        /// sets it, so each new search object starts by hiding rows that have a DeleteTime.
        /// </summary>
        internal Expression<Func<UploadLog, bool>> DefaultWhere;
        /// <summary>
        /// Joined by Or with PageNameLike. Null or empty means no id filter.
        /// </summary>
        public virtual long?[] UploadLogIdArr { get; set; }
        public virtual string FileUrl { get; set; }
        public virtual DateTime? AddTimeBegin { get; set; }
        /// <summary>
        /// Inclusive end day; the filter compares against the following midnight.
        /// </summary>
        public virtual DateTime? AddTimeEnd { get; set; }
        public virtual string PageName { get; set; }
        /// <summary>
        /// Substring match on PageName, joined by Or with the id array.
        /// </summary>
        public virtual string PageNameLike { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UploadLogDesignerSC()
        {
            DefaultWhere = t => t.DeleteTime == null;
        }
    }

}
