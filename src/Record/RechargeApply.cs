/*
 * Maps one recharge application row, with its audit state, applicant and auditor, and supplies its
 * search, count, id and persistence helpers. Public static and override members forward to
 * underscore-prefixed implementations. Searches build a predicate from a RechargeApplySC,
 * eager-load the three related records, then filter, sort and optionally page. Methods taking a
 * WelveNixDB normally use the caller's context and leave SaveChanges to the caller; several of
 * them instead open a temporary context when given null and dispose it before returning. Create
 * fills AddTime before adding, and every delete path ends by marking the entity Deleted in the
 * context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Xml.Serialization;
using System.Data.Entity;
using LansumCommon;
namespace WelveNix.DBModel.Record
{
    /// <summary>
    /// 充值申请 - 对象实体类。 
    /// </summary>
    [Table("[RechargeApply]")]
    public class RechargeApply : BaseDB<RechargeApply, WelveNixDB>
    {
        #region 构造函数

        /// <summary>
        /// Copied into the inherited IsAllowCascadeDelete by the constructor, so cascade deletes
        /// start disabled on every instance.
        /// </summary>
        bool _IsAllowCascadeDelete = false;
        public RechargeApply()
        {
            // Runs first so the three Specified flags are true on every new instance, including
            // instances Entity Framework materializes through this constructor.
            _RechargeApply();
            this.IsAllowCascadeDelete = this._IsAllowCascadeDelete;
        }
        #endregion

        #region 静态方法
        public static IList<RechargeApply> SearchAll(RechargeApplySC sc, WelveNixDB dbContext)
            {
            // ToArray runs the query at once, so the returned list, with its included records,
            // stays usable after the context is disposed. dbContext must not be null here, because
            // _SearchAll reads its RechargeApply set directly.
            return _SearchAll(sc, dbContext).ToArray();
            }
        
        /// <summary>
        /// 获取有Include的查询对象
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IQueryable<RechargeApply> GetInclude(IQueryable<RechargeApply> list)
        {
            return _GetInclude(list);
        }

        public static RechargeApply SearchOne(RechargeApplySC sc, WelveNixDB dbContext)
            {
            // A null dbContext makes _SearchOne open and dispose its own context.
            return _SearchOne(sc, dbContext);
            }
        public static int CountAll(RechargeApplySC sc, WelveNixDB dbContext)
            {
            // Uses the same criterion as SearchAll but ignores sort and paging, so it gives the
            // total across all pages.
            return _CountAll(sc, dbContext);
            }

        #region 条件查询
        /// <summary>
        /// 得到查询条件，增加这个目的是为了可以单独使用查询条件进行操作。
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        protected static Expression<Func<RechargeApply, bool>> GetCriterion(RechargeApplySC sc)
        {
            Expression<Func<RechargeApply, bool>> criterion = _GetCriterion(sc);
            return criterion;
        }

        /// <summary>
        /// 对自定义条件查询进行排序及分页
        /// </summary>
        /// <param name="list"></param>
        /// <param name="sc"></param>
        /// <returns></returns>
        protected static IQueryable<RechargeApply> GetOrder(IQueryable<RechargeApply> list, RechargeApplySC sc)
        {
            return _GetOrder(list, sc);
        }
        #endregion


        public static RechargeApply TryFind(long? key, WelveNixDB dbContext)
        {
            // Looks up by RelId with the three related records loaded, and returns null when no
            // row matches.
            return _TryFind(key, dbContext);
        }
        #endregion

        #region 数据操作方法
        public override void Create(WelveNixDB dbContext)
        {
            // With a caller context the entity is only added, and the row is written when that
            // caller calls SaveChanges.
            _Create(dbContext);

        }
        /// <summary>
        /// 生成新的实体编号
        /// </summary>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        public static long? NewId(WelveNixDB dbContext)
        {
            return _NewId(dbContext);
        }

        public override void Update(WelveNixDB dbContext)
        {
            _Update(dbContext);
        }
        /// <summary>
        /// 设置实体默认值。
        /// </summary>
        /// <param name="dbContext"></param>
        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            _SetDefaultValue(dbContext);
        }

        
        /// <summary>
        /// 物理删除
        /// </summary>
        /// <param name="dbContext"></param>
        public override void Delete(WelveNixDB dbContext)
        {
            _Delete(dbContext);
        }

        /// <summary>
        /// 逻辑删除
        /// </summary>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);

        }
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // The key arrives as text and is converted to a long before lookup.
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
        #endregion

        #region 辅助方法

        /// <summary>
        /// 附加信息，不用与数据库对应。
        /// </summary>
        [NotMapped]
        public string point { get; set; }

        /// <summary>
        /// 附加信息，不用与数据库对应。
        /// </summary>
        [NotMapped]
        public string RealName { get; set; }

        /// <summary>
        /// 申请编号:ID 外部应用可引用的主键
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]

        public long? RelId { get; set; }
        /// <summary>
        /// 审核状态应用主表
        /// </summary>

        [ForeignKey("AuditStateId")]
        public AuditState MPAuditStateId { get; set; }
        

        /// <summary>
        /// Named after MPAuditStateId, so XmlSerializer's Specified convention uses it to decide
        /// whether that member is written. The flag itself is excluded from JSON, XML and the
        /// table.
        /// </summary>
        [JsonIgnore, XmlIgnore, NotMapped]
        public bool MPAuditStateIdSpecified { get; set; }

        /// <summary>
        /// Foreign key column behind MPAuditStateId; setting it links an audit state without
        /// loading that record.
        /// </summary>
        public long? AuditStateId { get; set; }
        
        /// <summary>
        /// 申请员工应用主表
        /// </summary>

        [ForeignKey("ApplyId")]
        public DBModel.Employee.EmployeeInfo MPApplyId { get; set; }
        

        /// <summary>
        /// Same Specified pattern, applied to MPApplyId.
        /// </summary>
        [JsonIgnore, XmlIgnore, NotMapped]
        public bool MPApplyIdSpecified { get; set; }

        public long? ApplyId { get; set; }
        
        /// <summary>
        /// 审核员工应用主表
        /// </summary>

        [ForeignKey("AuditorId")]
        public DBModel.Employee.EmployeeInfo MPAuditorId { get; set; }
        

        /// <summary>
        /// Same Specified pattern, applied to MPAuditorId.
        /// </summary>
        [JsonIgnore, XmlIgnore, NotMapped]
        public bool MPAuditorIdSpecified { get; set; }

        public long? AuditorId { get; set; }
        
        /// <summary>
        /// 充值金额
        /// </summary>
        [JsonConverter(typeof(Decimal2Convert))]
        public decimal? Amount { get; set; }
        
        /// <summary>
        /// 申请时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }
        
        /// <summary>
        /// 审核时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AuditTime { get; set; }
        
        #endregion

        #region Private Method

        /// <summary>
        /// 设置新增时间的默认值
        /// </summary>
        /// <param name="dbContext"></param>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            //新增时间
            this.AddTime = this.AddTime ?? DateTime.Now;
        }
        /// <summary>
        /// Called from the constructor, so all three navigation properties are marked for XML
        /// output by default.
        /// </summary>
        private void _RechargeApply()
        {
            this.MPAuditStateIdSpecified = true;
            this.MPApplyIdSpecified = true;
            this.MPAuditorIdSpecified = true;
        }
        /// <summary>
        /// 生成查询条件
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        protected static Expression<Func<RechargeApply, bool>> _GetCriterion(RechargeApplySC sc)
        {
            // Starts from an always-true predicate so each optional filter below can be ANDed on;
            // an empty criteria object therefore matches every row.
            Expression<Func<RechargeApply, bool>> criterion = PredicateExtensions.True<RechargeApply>();

            // Each text filter matches either by id or by name. The ids TypeHelper.GetArr reads
            // from the same text are tested against the key, and the whole text is also tried as a
            // substring of the name. The two tests are ORed starting from false, then ANDed into
            // the criterion. For example, entering 7 keeps rows whose audit state id is among the
            // ids parsed from 7, or whose state name contains 7.
            if (!string.IsNullOrEmpty(sc.MPAuditStateIdAuditStateNameLike))
            {
                Expression<Func<RechargeApply, bool>> auditStateWhere = PredicateExtensions.False<RechargeApply>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPAuditStateIdAuditStateNameLike);
                auditStateWhere = auditStateWhere.Or(t => tempArr.Contains(t.MPAuditStateId.AuditStateId));
                auditStateWhere = auditStateWhere.Or(t => t.MPAuditStateId.AuditStateName.Contains(sc.MPAuditStateIdAuditStateNameLike));
                criterion = criterion.And(auditStateWhere);
            }



            // Same id-or-name pattern, matched against the applicant's EmployeeInfoId and
            // LoginName.
            if (!string.IsNullOrEmpty(sc.MPApplyIdLoginNameLike))
            {
                Expression<Func<RechargeApply, bool>> applicantWhere = PredicateExtensions.False<RechargeApply>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPApplyIdLoginNameLike);
                applicantWhere = applicantWhere.Or(t => tempArr.Contains(t.MPApplyId.EmployeeInfoId));
                applicantWhere = applicantWhere.Or(t => t.MPApplyId.LoginName.Contains(sc.MPApplyIdLoginNameLike));
                criterion = criterion.And(applicantWhere);
            }



            // Same id-or-name pattern, matched against the auditor's EmployeeInfoId and LoginName.
            if (!string.IsNullOrEmpty(sc.MPAuditorIdLoginNameLike))
            {
                Expression<Func<RechargeApply, bool>> auditorWhere = PredicateExtensions.False<RechargeApply>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPAuditorIdLoginNameLike);
                auditorWhere = auditorWhere.Or(t => tempArr.Contains(t.MPAuditorId.EmployeeInfoId));
                auditorWhere = auditorWhere.Or(t => t.MPAuditorId.LoginName.Contains(sc.MPAuditorIdLoginNameLike));
                criterion = criterion.And(auditorWhere);
            }

            #region 常规筛选条件

            // A null array skips this filter. An empty array matches no rows, because Contains is
            // false for every value.
            if (sc.RelIdArr != null)
            {
                criterion = criterion.And(t => sc.RelIdArr.Contains(t.RelId));
            }



            // Compared against the related audit state's key rather than the AuditStateId column.
            // ApplyIdArr and AuditorIdArr do the same with EmployeeInfoId.
            if (sc.AuditStateIdArr != null)
            {
                criterion = criterion.And(t => sc.AuditStateIdArr.Contains(t.MPAuditStateId.AuditStateId));
            }



            if (sc.ApplyIdArr != null)
            {
                criterion = criterion.And(t => sc.ApplyIdArr.Contains(t.MPApplyId.EmployeeInfoId));
            }



            // Inclusive lower bound that compares the full timestamp.
            if (sc.AddTimeBegin != null)
            {
                criterion = criterion.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd != null)
            {
                // Moves the end to the midnight after its day, and the strict less-than keeps
                // every time on the end day itself. An end at any hour of a day therefore admits
                // rows up to, but not including, the next day's 00:00. The value is computed
                // outside the lambda, so the query sees a constant.
                DateTime TempDate = Convert.ToDateTime(sc.AddTimeEnd).AddDays(1).Date;
                criterion = criterion.And(t => t.AddTime < TempDate);
            }



            if (sc.AuditorIdArr != null)
            {
                criterion = criterion.And(t => sc.AuditorIdArr.Contains(t.MPAuditorId.EmployeeInfoId));
            }

            #endregion

            return criterion;
        }

        #region 搜索
        /// <summary>
        /// 搜索实体
        /// </summary>
        /// <param name="sc"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        protected static IQueryable<RechargeApply> _SearchAll(RechargeApplySC sc, WelveNixDB dbContext)
        {
            //允许空条件搜索
            if (sc == null)
            {
                sc = new RechargeApplySC();
            }
            var criterion = GetCriterion(sc);

            // Starts from the included set so every returned entity carries its audit state,
            // applicant and auditor.
            IQueryable<RechargeApply> list = GetInclude(dbContext.RechargeApply);
            list = list.Where(criterion);
            // Ordering is applied before Skip and Take, which Entity Framework requires for paging
            // and which keeps pages stable.
            list = GetOrder(list, sc);

            // Paging applies only when both values are set. PageIndex counts from 1, so PageIndex
            // 3 with PageSize 20 skips 40 rows and takes 20.
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }

            // Returned unexecuted; the query runs when the caller enumerates it, which must happen
            // while the context is still alive.
            return list;

        }

        /// <summary>
        /// 获取查询对象（包含关联）
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        protected static IQueryable<RechargeApply> _GetInclude(IQueryable<RechargeApply> list)
        {

            // Every search and TryFind passes through here, so an Include added here applies to
            // all of them.
            list = list.Include(t => t.MPAuditStateId);
            list = list.Include(t => t.MPApplyId);
            list = list.Include(t => t.MPAuditorId);
            return list;
        }

        /// <summary>
        /// 对自定义条件查询进行排序及分页
        /// </summary>
        /// <param name="list"></param>
        /// <param name="sc"></param>
        /// <returns></returns>
        protected static IQueryable<RechargeApply> _GetOrder(IQueryable<RechargeApply> list, RechargeApplySC sc)
        {
            // Without a Sort value the newest applications come first; otherwise BaseGetOrder
            // applies the sort described by sc.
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

        protected static RechargeApply _SearchOne(RechargeApplySC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // The using block disposes the temporary context only after FirstOrDefault has run
                // the query, so the returned entity is already loaded.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }

            var list = _SearchAll(sc, dbContext);
            return list.FirstOrDefault();
        }
        protected static int _CountAll(RechargeApplySC sc, WelveNixDB dbContext = null)
        {
            // Records whether this method opened the context, so the finally block disposes only
            // its own context and never the caller's.
            bool _New = false;
            if (sc == null)
            {
                sc = new RechargeApplySC();
            }
            if (dbContext == null)
            {
                _New = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                var criterion = GetCriterion(sc);
                // Counts without Include or ordering, since neither changes the number of matching
                // rows.
                int count = dbContext.RechargeApply.Count(criterion);
                return count;
            }
            finally
            {
                if (_New)
                {
                    dbContext.Dispose();
                }
            }
        }
        #endregion

        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // With cascadeDelete true the child check is skipped. IsHaveSub runs only when
            // cascadeDelete is false and isCheck is true.
            if (cascadeDelete)
            {
            }
            else if (isCheck)
            {
                IsHaveSub(dbContext);
            }

            // Marks the row for removal in the context; nothing reaches the database until the
            // caller saves.
            dbContext.Entry(this).State = EntityState.Deleted;

        }

        protected void _IsHaveSub(WelveNixDB dbContext)
        {
        }

        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            // Same ownership flag as in _CountAll: a context created here is disposed in the
            // finally block.
            bool _New = false;
            if (dbContext == null)
            {
                _New = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // An empty table gives a null Max, which is treated as 0, so the first id is 1;
                // with a highest RelId of 41 the result is 42. The value is only read, not
                // reserved.
                long maxKey = dbContext.RechargeApply.Max(t => t.RelId) ?? 0;
                return Convert.ToInt64(maxKey + 1);
            }
            finally
            {
                if (_New)
                {
                    dbContext.Dispose();
                }
            }
        }

        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // A key that DBTypeHelper.GetInt64 turns into null, or one that matches no row, ends
            // the method without touching the context.
            var id = DBTypeHelper.GetInt64(key);
            if (id != null)
            {
                // The entity is loaded through the same context, so the Deleted state set by
                // LogicDelete is tracked there.
                RechargeApply item = TryFind(id, dbContext);
                if (item != null)
                {
                    // isCheck is false, so no child check runs before the row is marked Deleted.
                    item.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }
        protected static RechargeApply _TryFind(long? key, WelveNixDB dbContext = null)
        {
            // With no context given, a temporary one is used and then disposed; the returned
            // entity has its includes loaded but is no longer tracked.
            bool _New = false;
            if (dbContext == null)
            {
                _New = true;
                dbContext = new WelveNixDB();
            }
            var query = GetInclude(dbContext.RechargeApply);
            var entity = query.FirstOrDefault(t => t.RelId == key);
            if (_New)
            {
                dbContext.Dispose();
            }
            return entity;
        }
        protected void _Create(WelveNixDB dbContext)
        {
            // Runs before Add, so AddTime is filled whichever branch stores the entity.
            this.SetDefaultValue(dbContext);
            if (dbContext == null)
            {
                // Without a caller context the row is saved at once in a new context, and the save
                // fills in the identity RelId.
                using (dbContext = new WelveNixDB())
                {
                    dbContext.RechargeApply.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                // With a caller context the entity is only added. The caller's SaveChanges writes
                // it, which lets several changes commit together.
                dbContext.RechargeApply.Add(this);
            }

            
        }

        protected void _Update(WelveNixDB dbContext)
        {
        }

        protected void _Delete(WelveNixDB dbContext)
        {
            // IsLogicDelete comes from the base class and selects the LogicDelete path with
            // cascade on; otherwise the entity is marked Deleted directly.
            if (IsLogicDelete)
            {
                LogicDelete(false, true, dbContext);
            }
            else
            {
                dbContext.Entry(this).State = EntityState.Deleted;
            }


        }
        protected void _IsValid(WelveNixDB dbContext)
        {
        }

        #endregion
    }
}
