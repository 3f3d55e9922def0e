/*
 * Maps the employee table: its scalar columns and, for each related lookup, three members. These
 * are a navigation property, a nullable foreign-key id, and a Specified flag that is neither
 * serialized nor mapped. Queries flow from _GetCriterion, which builds one predicate from the
 * search object, into _SearchAll, which adds includes, ordering and paging; _SearchOne and
 * _CountAll reuse the same criteria. Creation runs _SetDefaultValue, which draws the key from
 * _NewId. Deletion goes through _LogicDelete: it either cascades logical deletes to dependent
 * records or checks them with _IsHaveSub, then stamps DeleteTime. Helpers that accept a null
 * context open their own and dispose it afterwards.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using Newtonsoft.Json;
using LansumCommon;
using LansumCommon.Json;
using System.Data.Entity;
using Newtonsoft.Json.Converters;
using System.Xml.Serialization;
using WelveNix.DBModel.Inspection;
using WelveNix.DBModel.Employee;
using WelveNix.DBModel.Organize;
using WelveNix.DBModel.Record;

namespace WelveNix.DBModel.Employee
{
    public partial class EmployeeInfo
    {
        #region 属性设置

        /// <summary>
        /// 员工信息
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long? EmployeeInfoId { get; set; }

        /// <summary>
        /// 所属分队
        /// </summary>
        [ForeignKey("OrganizeId")]
        public OrganizeInfo MPOrganizeId { get; set; }

        /// <summary>
        /// 所属分队
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPOrganizeIdSpecified { get; set; }

        /// <summary>
        /// 所属分队
        /// </summary>
        public long? OrganizeId { get; set; }


        /// <summary>
        /// 所属维修员角色
        /// </summary>
        [ForeignKey("EmployeeRoleId")]
        public EmployeeRole MPEmployeeRoleId { get; set; }

        /// <summary>
        /// 所属维修员角色
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPEmployeeRoleIdSpecified { get; set; }

        /// <summary>
        /// 所属维修员角色
        /// </summary>
        public long? EmployeeRoleId { get; set; }


        /// <summary>
        /// 所属消费者角色
        /// </summary>
        [ForeignKey("ConsumerRoleId")]
        public ConsumerRole MPConsumerRoleId { get; set; }

        /// <summary>
        /// 所属消费者角色
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPConsumerRoleIdSpecified { get; set; }

        /// <summary>
        /// 所属消费者角色
        /// </summary>
        public long? ConsumerRoleId { get; set; }


        /// <summary>
        /// 账号状态
        /// </summary>
        [ForeignKey("EmployeeStateId")]
        public EmployeeState MPEmployeeStateId { get; set; }

        /// <summary>
        /// 账号状态
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPEmployeeStateIdSpecified { get; set; }

        /// <summary>
        /// 账号状态
        /// </summary>
        public long? EmployeeStateId { get; set; }


        /// <summary>
        /// 所属父账户
        /// </summary>
        [ForeignKey("ParentId")]
        public EmployeeInfo MPParentId { get; set; }

        /// <summary>
        /// 所属父账户
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPParentIdSpecified { get; set; }

        /// <summary>
        /// 所属父账户
        /// </summary>
        public long? ParentId { get; set; }


        /// <summary>
        /// 性别
        /// </summary>
        [ForeignKey("SexId")]
        public SexType MPSexId { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPSexIdSpecified { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public long? SexId { get; set; }


        /// <summary>
        /// 账户类型
        /// </summary>
        [ForeignKey("SubAccountTypeId")]
        public SubAccountType MPSubAccountTypeId { get; set; }

        /// <summary>
        /// 账户类型
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPSubAccountTypeIdSpecified { get; set; }

        /// <summary>
        /// 账户类型
        /// </summary>
        public long? SubAccountTypeId { get; set; }


        /// <summary>
        /// 稽核状态
        /// </summary>
        [ForeignKey("AuditStateId")]
        public AuditState MPAuditStateId { get; set; }

        /// <summary>
        /// 稽核状态
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPAuditStateIdSpecified { get; set; }

        /// <summary>
        /// 稽核状态
        /// </summary>
        public long? AuditStateId { get; set; }



        /// <summary>
        /// 添加时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// 删除时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? DeleteTime { get; set; }

        /// <summary>
        /// 登录账号
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// 登录密码
        /// </summary>
        public string LoginPassword { get; set; }

        /// <summary>
        /// 联系人名
        /// </summary>
        public string RealName { get; set; }

        /// <summary>
        /// 公司简称
        /// </summary>
        public string PYName { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 电子邮件
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// IP
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// 最后登录时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? LastLoginTime { get; set; }

        /// <summary>
        /// 登录次数
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public long? LoginCount { get; set; }

        /// <summary>
        /// 补贴日期
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AuditTime { get; set; }

        /// <summary>
        /// 补贴人
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public long? AuditorId { get; set; }

        /// <summary>
        /// 职位
        /// </summary>
        public string Position { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string ST { get; set; }






        #endregion

        #region 方法重写



        /// <summary>
        /// 设置默认值
        /// </summary>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            //如果为日期类型的属性，设置了必填，但是没有设置值的则会自动设为系统当前时间
            AddTime = AddTime ?? DateTime.Now;
            // Each timestamp is filled only while it is still null, so a value the caller has
            // already set is kept. On a first save the two DateTime.Now calls are made separately
            // and can differ by a few ticks.
            UpdateTime = UpdateTime ?? DateTime.Now;
            // The key is marked DatabaseGenerated None, so the database will not create it, and it
            // has to be assigned here before the entity is added. If the highest existing id is
            // 41, NewId returns 42.
            this.EmployeeInfoId = EmployeeInfoId ?? NewId(dbContext);
        }



        #endregion


        #region 自动添加内容
        /// <summary>
        /// Called from the constructor, so every new instance starts with all eight flags true.
        /// </summary>
        private void _EmployeeInfo()
        {
            // XmlSerializer reads a public bool named after a member plus Specified to decide
            // whether that member is written. Setting the flags to true makes each navigation
            // property eligible for XML output. The flags carry NotMapped and JsonIgnore, so they
            // never reach the database or JSON.
            this.MPOrganizeIdSpecified = true;
            this.MPEmployeeRoleIdSpecified = true;
            this.MPConsumerRoleIdSpecified = true;
            this.MPEmployeeStateIdSpecified = true;
            this.MPParentIdSpecified = true;
            this.MPSexIdSpecified = true;
            this.MPSubAccountTypeIdSpecified = true;
            this.MPAuditStateIdSpecified = true;

        }


        #region 查询拓展方法

        /// <summary>
        /// 根据筛选条件返回Lambda表达式
        /// </summary>
        protected static Expression<Func<EmployeeInfo, bool>> _GetCriterion(EmployeeInfoSC sc)
        {
            // The predicate starts as always-true, so each optional condition can simply be And-ed
            // on. With an empty search object, only DefaultWhere and the later checks can narrow
            // the result.
            Expression<Func<EmployeeInfo, bool>> exp = PredicateExtensions.True<EmployeeInfo>();

            #region 组合关键字查询条件

            //所属分队
            if (!string.IsNullOrEmpty(sc.MPOrganizeIdOrganizeNameLike))
            {
                // The group starts as always-false so its alternatives can be Or-ed together. The
                // same text is tried both as ids, taken from whatever TypeHelper.GetArr<long?>
                // yields, and as a substring of the organize name. A row passes if either test
                // matches.
                Expression<Func<EmployeeInfo, bool>> temp = PredicateExtensions.False<EmployeeInfo>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPOrganizeIdOrganizeNameLike);
                temp = temp.Or(t => tempArr.Contains(t.MPOrganizeId.OrganizeId));
                temp = temp.Or(t => t.MPOrganizeId.OrganizeName.Contains(sc.MPOrganizeIdOrganizeNameLike));
                // The whole alternative group is And-ed as a unit, so it narrows the result only
                // once rather than once per alternative.
                exp = exp.And(temp);
            }

            //所属维修员角色
            if (!string.IsNullOrEmpty(sc.MPEmployeeRoleIdRoleNameLike))
            {
                // Same id-or-name pattern, here against the employee role's key and RoleName.
                Expression<Func<EmployeeInfo, bool>> temp = PredicateExtensions.False<EmployeeInfo>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPEmployeeRoleIdRoleNameLike);
                temp = temp.Or(t => tempArr.Contains(t.MPEmployeeRoleId.EmployeeRoleId));
                temp = temp.Or(t => t.MPEmployeeRoleId.RoleName.Contains(sc.MPEmployeeRoleIdRoleNameLike));
                exp = exp.And(temp);
            }

            //所属消费者角色
            if (!string.IsNullOrEmpty(sc.MPConsumerRoleIdConsumerNameLike))
            {
                Expression<Func<EmployeeInfo, bool>> temp = PredicateExtensions.False<EmployeeInfo>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPConsumerRoleIdConsumerNameLike);
                temp = temp.Or(t => tempArr.Contains(t.MPConsumerRoleId.ConsumerRoleId));
                temp = temp.Or(t => t.MPConsumerRoleId.ConsumerName.Contains(sc.MPConsumerRoleIdConsumerNameLike));
                exp = exp.And(temp);
            }

            //账号状态
            if (!string.IsNullOrEmpty(sc.MPEmployeeStateIdEmployeeStateNameLike))
            {
                Expression<Func<EmployeeInfo, bool>> temp = PredicateExtensions.False<EmployeeInfo>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPEmployeeStateIdEmployeeStateNameLike);
                temp = temp.Or(t => tempArr.Contains(t.MPEmployeeStateId.EmployeeStateId));
                temp = temp.Or(t => t.MPEmployeeStateId.EmployeeStateName.Contains(sc.MPEmployeeStateIdEmployeeStateNameLike));
                exp = exp.And(temp);
            }

            //所属父账户
            if (!string.IsNullOrEmpty(sc.MPParentIdLoginNameLike))
            {
                Expression<Func<EmployeeInfo, bool>> temp = PredicateExtensions.False<EmployeeInfo>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPParentIdLoginNameLike);
                // Parent accounts are matched through the parent navigation, either by the
                // parent's EmployeeInfoId or by a substring of the parent's LoginName.
                temp = temp.Or(t => tempArr.Contains(t.MPParentId.EmployeeInfoId));
                temp = temp.Or(t => t.MPParentId.LoginName.Contains(sc.MPParentIdLoginNameLike));
                exp = exp.And(temp);
            }

            //性别
            if (!string.IsNullOrEmpty(sc.MPSexIdSexNameLike))
            {
                Expression<Func<EmployeeInfo, bool>> temp = PredicateExtensions.False<EmployeeInfo>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPSexIdSexNameLike);
                temp = temp.Or(t => tempArr.Contains(t.MPSexId.SexId));
                temp = temp.Or(t => t.MPSexId.SexName.Contains(sc.MPSexIdSexNameLike));
                exp = exp.And(temp);
            }

            //账户类型
            if (!string.IsNullOrEmpty(sc.MPSubAccountTypeIdSubAccountNameLike))
            {
                Expression<Func<EmployeeInfo, bool>> temp = PredicateExtensions.False<EmployeeInfo>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPSubAccountTypeIdSubAccountNameLike);
                temp = temp.Or(t => tempArr.Contains(t.MPSubAccountTypeId.SubAccountTypeId));
                // Same pattern for the sub-account type's key and SubAccountName.
                temp = temp.Or(t => t.MPSubAccountTypeId.SubAccountName.Contains(sc.MPSubAccountTypeIdSubAccountNameLike));
                exp = exp.And(temp);
            }

            //稽核状态
            if (!string.IsNullOrEmpty(sc.MPAuditStateIdAuditStateNameLike))
            {
                Expression<Func<EmployeeInfo, bool>> temp = PredicateExtensions.False<EmployeeInfo>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPAuditStateIdAuditStateNameLike);
                temp = temp.Or(t => tempArr.Contains(t.MPAuditStateId.AuditStateId));
                temp = temp.Or(t => t.MPAuditStateId.AuditStateName.Contains(sc.MPAuditStateIdAuditStateNameLike));
                exp = exp.And(temp);
            }

            //登录账号
            //联系人名
            //公司简称
            if (!string.IsNullOrEmpty(sc.LoginNameLike) || (sc.EmployeeInfoIdArr != null && sc.EmployeeInfoIdArr.Length > 0) || !string.IsNullOrEmpty(sc.RealNameLike) || (sc.EmployeeInfoIdArr != null && sc.EmployeeInfoIdArr.Length > 0) || !string.IsNullOrEmpty(sc.PYNameLike) || (sc.EmployeeInfoIdArr != null && sc.EmployeeInfoIdArr.Length > 0))
            {
                // The login, real-name and PYName keyword searches share one Or group together
                // with EmployeeInfoIdArr. Any single hit admits a row. With LoginNameLike "li" and
                // EmployeeInfoIdArr {5}, for example, row 5 matches even if its login lacks "li".
                Expression<Func<EmployeeInfo, bool>> temp = PredicateExtensions.False<EmployeeInfo>();

                if (sc.EmployeeInfoIdArr != null && sc.EmployeeInfoIdArr.Length > 0)
                {
                    // Inside this group the id array widens the keyword search rather than
                    // narrowing it, because it is Or-ed rather than And-ed.
                    temp = temp.Or(t => sc.EmployeeInfoIdArr.Contains(t.EmployeeInfoId));
                }

                if (!string.IsNullOrEmpty(sc.LoginNameLike))
                {
                    temp = temp.Or(t => t.LoginName.Contains(sc.LoginNameLike));
                }
                if (!string.IsNullOrEmpty(sc.RealNameLike))
                {
                    temp = temp.Or(t => t.RealName.Contains(sc.RealNameLike));
                }
                if (!string.IsNullOrEmpty(sc.PYNameLike))
                {
                    temp = temp.Or(t => t.PYName.Contains(sc.PYNameLike));
                }

                // Only after all the enabled alternatives are collected is the group And-ed into
                // the main predicate.
                exp = exp.And(temp);
            }

            #endregion

            //默认条件
            exp = exp.And(sc.DefaultWhere);

            #region 组合Between查询条件

            // This check is for null only. A non-null but empty array makes Contains false for
            // every row, so the query returns nothing.
            if (sc.OrganizeIdArr != null)
            {
                exp = exp.And(t => sc.OrganizeIdArr.Contains(t.MPOrganizeId.OrganizeId));
            }
            if (sc.AddTimeBegin != null)
            {
                // The start bound is inclusive and includes the time of day exactly as supplied.
                exp = exp.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd != null)
            {
                // The end bound is moved to midnight at the start of the following day and
                // compared with <. This makes it cover its whole day: an end value of 15:30 still
                // admits a row added at 23:59 that day.
                var TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                exp = exp.And(t => t.AddTime < TempDate);
            }

            #endregion

            #region 组合IN查询条件

            // Each non-null id array below adds an IN-style condition through the related entity's
            // key, and all of them are And-ed. As with OrganizeIdArr, an empty array excludes
            // every row.
            if (sc.EmployeeRoleIdArr != null)
            {
                exp = exp.And(t => sc.EmployeeRoleIdArr.Contains(t.MPEmployeeRoleId.EmployeeRoleId));
            }
            if (sc.ConsumerRoleIdArr != null)
            {
                exp = exp.And(t => sc.ConsumerRoleIdArr.Contains(t.MPConsumerRoleId.ConsumerRoleId));
            }
            if (sc.EmployeeStateIdArr != null)
            {
                exp = exp.And(t => sc.EmployeeStateIdArr.Contains(t.MPEmployeeStateId.EmployeeStateId));
            }
            if (sc.ParentIdArr != null)
            {
                // Matches rows whose parent account's key is in the array. _IsHaveSub relies on
                // this to count child accounts.
                exp = exp.And(t => sc.ParentIdArr.Contains(t.MPParentId.EmployeeInfoId));
            }
            if (sc.SexIdArr != null)
            {
                exp = exp.And(t => sc.SexIdArr.Contains(t.MPSexId.SexId));
            }
            if (sc.SubAccountTypeIdArr != null)
            {
                exp = exp.And(t => sc.SubAccountTypeIdArr.Contains(t.MPSubAccountTypeId.SubAccountTypeId));
            }
            if (sc.AuditStateIdArr != null)
            {
                exp = exp.And(t => sc.AuditStateIdArr.Contains(t.MPAuditStateId.AuditStateId));
            }

            #endregion

            #region 组合=查询条件

            // Exact-match conditions apply only when the search value is non-empty, so an empty
            // string means "no filter" rather than "match empty".
            if (!string.IsNullOrEmpty(sc.LoginName))
            {
                exp = exp.And(t => t.LoginName == sc.LoginName);
            }
            if (!string.IsNullOrEmpty(sc.LoginName))
            {
                exp = exp.And(t => t.LoginName == sc.LoginName);
            }
            if (!string.IsNullOrEmpty(sc.LoginPassword))
            {
                // The stored LoginPassword is compared for equality with the value exactly as
                // supplied, with no transformation in this method.
                exp = exp.And(t => t.LoginPassword == sc.LoginPassword);
            }
            if (!string.IsNullOrEmpty(sc.RealName))
            {
                exp = exp.And(t => t.RealName == sc.RealName);
            }
            if (!string.IsNullOrEmpty(sc.RealName))
            {
                exp = exp.And(t => t.RealName == sc.RealName);
            }
            if (!string.IsNullOrEmpty(sc.PYName))
            {
                exp = exp.And(t => t.PYName == sc.PYName);
            }
            if (!string.IsNullOrEmpty(sc.PYName))
            {
                exp = exp.And(t => t.PYName == sc.PYName);
            }

            #endregion

            return exp;


        }

        /// <summary>
        /// 获取列表
        /// </summary>
        protected static IQueryable<EmployeeInfo> _SearchAll(EmployeeInfoSC sc, WelveNixDB dbContext)
        {
            // A null search object is replaced with a fresh one, so GetCriterion and GetOrder can
            // read its members without null checks. A null sc therefore means all rows, in the
            // default order.
            if (sc == null)
            {
                sc = new EmployeeInfoSC();
            }

            // Calls GetCriterion rather than _GetCriterion, so the accountType rule from the other
            // partial part is included.
            Expression<Func<EmployeeInfo, bool>> expWhere = GetCriterion(sc);

            // The related entities are attached before filtering, so the results come back with
            // their navigation properties loaded.
            var temp = GetInclude(dbContext.EmployeeInfo);
            temp = temp.Where(expWhere);

            // Ordering is applied before Skip and Take. Entity Framework requires an ordered query
            // before Skip, and _GetOrder always applies an order on its default branch.
            temp = GetOrder(temp, sc);

            if (sc.PageSize != null && sc.PageIndex != null)
            {
                // Pages are counted from 1. With PageIndex 3 and PageSize 20, 40 rows are skipped
                // and 20 taken. Paging is applied only when both values are set.
                temp = temp.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            // The query is returned unexecuted. It must be enumerated before the context it came
            // from is disposed.
            return temp;
        }

        /// <summary>
        /// 加载包含的对象
        /// </summary>
        protected static IQueryable<EmployeeInfo> _GetInclude(IQueryable<EmployeeInfo> list)
        {

            // The eight includes eager-load every navigation property of this entity, so the
            // objects returned are usable after the context is gone.
            list = list.Include(t => t.MPOrganizeId);
            list = list.Include(t => t.MPEmployeeRoleId);
            list = list.Include(t => t.MPConsumerRoleId);
            list = list.Include(t => t.MPEmployeeStateId);
            list = list.Include(t => t.MPParentId);
            list = list.Include(t => t.MPSexId);
            list = list.Include(t => t.MPSubAccountTypeId);
            list = list.Include(t => t.MPAuditStateId);

            return list;
        }

        /// <summary>
        /// 加载排序条件
        /// </summary>
        protected static IQueryable<EmployeeInfo> _GetOrder(IQueryable<EmployeeInfo> list, EmployeeInfoSC sc)
        {
            // Without a Sort value the newest records by AddTime come first. Otherwise
            // BaseGetOrder applies the ordering described by the search object.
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
        /// 获取单个对象
        /// </summary>
        protected static EmployeeInfo _SearchOne(EmployeeInfoSC sc, WelveNixDB dbContext = null)
        {
            // When no context is passed, a temporary one is opened. FirstOrDefault runs inside the
            // using block, so the entity is loaded before that context is disposed.
            if (dbContext == null)
            {
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            // The caller's context is used and left open.
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }

        /// <summary>
        /// 统计总数
        /// </summary>
        protected static int _CountAll(EmployeeInfoSC sc, WelveNixDB dbContext = null)
        {

            // Records whether the context was created here, so the finally block disposes only
            // that context and never one the caller owns.
            bool isNullDBContext = false;
            if (sc == null)
            {
                sc = new EmployeeInfoSC();
            }

            if (dbContext == null)
            {
                isNullDBContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                Expression<Func<EmployeeInfo, bool>> expWhere = GetCriterion(sc);

                // Count takes the criteria only: includes, ordering and paging are all skipped. A
                // PageSize on the search object therefore does not limit the total.
                int count = dbContext.EmployeeInfo.Count(expWhere);

                return count;

            }
            finally
            {
                if (isNullDBContext)
                {
                    dbContext.Dispose();
                }
            }
        }
        #endregion

        #region 关联级联删除

        /// <summary>
        /// 级联删除
        /// </summary>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {

            // With cascade, every dependent set is logically deleted through LogicDeleteAll, with
            // this entity passed along, and isCheck is not consulted. Without cascade, isCheck
            // alone decides whether dependents are looked for.
            if (cascadeDelete)
            {

                //删除子对象
                //EmployeeLog
                var expEmployeeLog = PredicateExtensions.True<EmployeeLog>();
                expEmployeeLog = expEmployeeLog.And(t => t.MPEmployeeInfoId.EmployeeInfoId == this.EmployeeInfoId);
                EmployeeLog.LogicDeleteAll(this, expEmployeeLog, dbContext);
                //EmployeeInfo
                var expEmployeeInfo = PredicateExtensions.True<EmployeeInfo>();
                // Child accounts, found by ParentId pointing at this account, are passed to
                // EmployeeInfo.LogicDeleteAll as well.
                expEmployeeInfo = expEmployeeInfo.And(t => t.MPParentId.EmployeeInfoId == this.EmployeeInfoId);
                EmployeeInfo.LogicDeleteAll(this, expEmployeeInfo, dbContext);

                //OAuthUser
                var expOAuthUser = PredicateExtensions.True<OAuthUser>();
                expOAuthUser = expOAuthUser.And(t => t.MPEmployeeInfoId.EmployeeInfoId == this.EmployeeInfoId);
                OAuthUser.LogicDeleteAll(this, expOAuthUser, dbContext);
                //EmployeeAddress
                var expEmployeeAddress = PredicateExtensions.True<EmployeeAddress>();
                expEmployeeAddress = expEmployeeAddress.And(t => t.MPEmployeeInfoId.EmployeeInfoId == this.EmployeeInfoId);
                EmployeeAddress.LogicDeleteAll(this, expEmployeeAddress, dbContext);

                //InspectionInfo
                var expInspectionInfo = PredicateExtensions.True<InspectionInfo>();
                expInspectionInfo = expInspectionInfo.And(t => t.MPEmployeeInfoId.EmployeeInfoId == this.EmployeeInfoId);
                InspectionInfo.LogicDeleteAll(this, expInspectionInfo, dbContext);
                //InspectionLog
                var expInspectionLog = PredicateExtensions.True<InspectionLog>();
                expInspectionLog = expInspectionLog.And(t => t.MPEmployeeInfoId.EmployeeInfoId == this.EmployeeInfoId);
                InspectionLog.LogicDeleteAll(this, expInspectionLog, dbContext);

                //CostRecord
                var expCostRecord = PredicateExtensions.True<CostRecord>();
                expCostRecord = expCostRecord.And(t => t.MPEmployeeInfoId.EmployeeInfoId == this.EmployeeInfoId);
                // CostRecord refers to an employee through three different navigations, so three
                // separate calls cover the employee, MPPosId and MPSubAccountId links.
                CostRecord.LogicDeleteAll(this, expCostRecord, dbContext);
                //CostRecord
                var expCostRecord_1 = PredicateExtensions.True<CostRecord>();
                expCostRecord_1 = expCostRecord_1.And(t => t.MPPosId.EmployeeInfoId == this.EmployeeInfoId);
                CostRecord.LogicDeleteAll(this, expCostRecord_1, dbContext);
                //CostRecord
                var expCostRecord_2 = PredicateExtensions.True<CostRecord>();
                expCostRecord_2 = expCostRecord_2.And(t => t.MPSubAccountId.EmployeeInfoId == this.EmployeeInfoId);
                CostRecord.LogicDeleteAll(this, expCostRecord_2, dbContext);

                //RechargeRecord
                var expRechargeRecord = PredicateExtensions.True<RechargeRecord>();
                expRechargeRecord = expRechargeRecord.And(t => t.MPEmployeeInfoId.EmployeeInfoId == this.EmployeeInfoId);
                // RechargeRecord, RechargeApply and TempApply are each cleared through two
                // employee links. For RechargeRecord these are the employee itself and the
                // auditor.
                RechargeRecord.LogicDeleteAll(this, expRechargeRecord, dbContext);
                //RechargeRecord
                var expRechargeRecord_1 = PredicateExtensions.True<RechargeRecord>();
                expRechargeRecord_1 = expRechargeRecord_1.And(t => t.MPAuditorId.EmployeeInfoId == this.EmployeeInfoId);
                RechargeRecord.LogicDeleteAll(this, expRechargeRecord_1, dbContext);
                //RechargeApply
                var expRechargeApply = PredicateExtensions.True<RechargeApply>();
                expRechargeApply = expRechargeApply.And(t => t.MPApplyId.EmployeeInfoId == this.EmployeeInfoId);
                RechargeApply.LogicDeleteAll(this, expRechargeApply, dbContext);
                //RechargeApply
                var expRechargeApply_1 = PredicateExtensions.True<RechargeApply>();
                expRechargeApply_1 = expRechargeApply_1.And(t => t.MPAuditorId.EmployeeInfoId == this.EmployeeInfoId);
                RechargeApply.LogicDeleteAll(this, expRechargeApply_1, dbContext);

                //EmployeeBalance
                var expEmployeeBalance = PredicateExtensions.True<EmployeeBalance>();
                expEmployeeBalance = expEmployeeBalance.And(t => t.MPEmployeeInfoId.EmployeeInfoId == this.EmployeeInfoId);
                EmployeeBalance.LogicDeleteAll(this, expEmployeeBalance, dbContext);

                //TempApply
                var expTempApply = PredicateExtensions.True<TempApply>();
                expTempApply = expTempApply.And(t => t.MPApplyId.EmployeeInfoId == this.EmployeeInfoId);
                TempApply.LogicDeleteAll(this, expTempApply, dbContext);
                //TempApply
                var expTempApply_1 = PredicateExtensions.True<TempApply>();
                expTempApply_1 = expTempApply_1.And(t => t.MPAuditorId.EmployeeInfoId == this.EmployeeInfoId);
                TempApply.LogicDeleteAll(this, expTempApply_1, dbContext);



            }
            else if (isCheck)
            {
                // IsHaveSub throws ExistSubElementsException at the first dependent it finds. That
                // leaves the method before DeleteTime is set, so a blocked account stays unmarked.
                this.IsHaveSub(dbContext);
            }
            // Both branches end here: the row is kept and marked with DeleteTime rather than
            // removed.
            this.DeleteTime = DateTime.Now;
            // Update reaches an empty _Update in this class. The new DeleteTime is therefore
            // stored only through the context's change tracking when the caller saves, if the
            // entity is tracked.
            this.Update(dbContext);
        }

        /// <summary>
        /// 判断是否存在子元素
        /// </summary>
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
            //EmployeeLog
            EmployeeLogSC scEmployeeLog = new EmployeeLogSC();
            // Each check wraps this account's id in a one-element array and counts matches with
            // the caller's context. Every check throws the same exception message, so the caller
            // cannot tell which relation blocked the delete.
            scEmployeeLog.EmployeeInfoIdArr = new long?[] {this.EmployeeInfoId};
            int countEmployeeLog = EmployeeLog.CountAll(scEmployeeLog, dbContext);
            if (countEmployeeLog > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }
            //EmployeeInfo
            EmployeeInfoSC scEmployeeInfo = new EmployeeInfoSC();
            scEmployeeInfo.ParentIdArr = new long?[] {this.EmployeeInfoId};
            // Child accounts are found through ParentIdArr, which _GetCriterion matches against
            // the parent navigation's key.
            int countEmployeeInfo = CountAll(scEmployeeInfo, dbContext);
            if (countEmployeeInfo > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }

            //OAuthUser
            OAuthUserSC scOAuthUser = new OAuthUserSC();
            scOAuthUser.EmployeeInfoIdArr = new long?[] {this.EmployeeInfoId};
            int countOAuthUser = OAuthUser.CountAll(scOAuthUser, dbContext);
            if (countOAuthUser > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }
            //EmployeeAddress
            EmployeeAddressSC scEmployeeAddress = new EmployeeAddressSC();
            scEmployeeAddress.EmployeeInfoIdArr = new long?[] { this.EmployeeInfoId };
            int countEmployeeAddress = EmployeeAddress.CountAll(scEmployeeAddress, dbContext);
            if (countEmployeeAddress > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }

            //InspectionInfo
            InspectionInfoSC scInspectionInfo = new InspectionInfoSC();
            scInspectionInfo.EmployeeInfoIdArr = new long?[] { this.EmployeeInfoId };
            int countInspectionInfo = InspectionInfo.CountAll(scInspectionInfo, dbContext);
            if (countInspectionInfo > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }
            //InspectionLog
            InspectionLogSC scInspectionLog = new InspectionLogSC();
            scInspectionLog.EmployeeInfoIdArr = new long?[] { this.EmployeeInfoId };
            int countInspectionLog = InspectionLog.CountAll(scInspectionLog, dbContext);
            if (countInspectionLog > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }

            //CostRecord
            CostRecordSC scCostRecord = new CostRecordSC();
            scCostRecord.EmployeeInfoIdArr = new long?[] { this.EmployeeInfoId };
            int countCostRecord = CostRecord.CountAll(scCostRecord, dbContext);
            if (countCostRecord > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }
            //CostRecord
            CostRecordSC scCostRecord_1 = new CostRecordSC();
            // The three CostRecord checks cover the same three links that _LogicDelete clears, so
            // the check and the cascade agree on which records depend on an employee.
            scCostRecord_1.PosIdArr = new long?[] { this.EmployeeInfoId };
            int countCostRecord_1 = CostRecord.CountAll(scCostRecord_1, dbContext);
            if (countCostRecord_1 > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }
            //CostRecord
            CostRecordSC scCostRecord_2 = new CostRecordSC();
            scCostRecord_2.SubAccountIdArr = new long?[] { this.EmployeeInfoId };
            int countCostRecord_2 = CostRecord.CountAll(scCostRecord_2, dbContext);
            if (countCostRecord_2 > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }

            //RechargeRecord
            RechargeRecordSC scRechargeRecord = new RechargeRecordSC();
            scRechargeRecord.EmployeeInfoIdArr = new long?[] { this.EmployeeInfoId };
            int countRechargeRecord = RechargeRecord.CountAll(scRechargeRecord, dbContext);
            if (countRechargeRecord > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }
            //RechargeRecord
            RechargeRecordSC scRechargeRecord_1 = new RechargeRecordSC();
            scRechargeRecord_1.AuditorIdArr = new long?[] { this.EmployeeInfoId };
            int countRechargeRecord_1 = RechargeRecord.CountAll(scRechargeRecord_1, dbContext);
            if (countRechargeRecord_1 > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }
            //RechargeApply
            RechargeApplySC scRechargeApply = new RechargeApplySC();
            // RechargeApply and TempApply are each checked twice: once as the applicant link and
            // once as the auditor link.
            scRechargeApply.ApplyIdArr = new long?[] { this.EmployeeInfoId };
            int countRechargeApply = RechargeApply.CountAll(scRechargeApply, dbContext);
            if (countRechargeApply > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }
            //RechargeApply
            RechargeApplySC scRechargeApply_1 = new RechargeApplySC();
            scRechargeApply_1.AuditorIdArr = new long?[] { this.EmployeeInfoId };
            int countRechargeApply_1 = RechargeApply.CountAll(scRechargeApply_1, dbContext);
            if (countRechargeApply_1 > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }

            //EmployeeBalance
            EmployeeBalanceSC scEmployeeBalance = new EmployeeBalanceSC();
            scEmployeeBalance.EmployeeInfoIdArr = new long?[] { this.EmployeeInfoId };
            int countEmployeeBalance = EmployeeBalance.CountAll(scEmployeeBalance, dbContext);
            if (countEmployeeBalance > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }

            //TempApply
            TempApplySC scTempApply = new TempApplySC();
            scTempApply.ApplyIdArr = new long?[] { this.EmployeeInfoId };
            int countTempApply = TempApply.CountAll(scTempApply, dbContext);
            if (countTempApply > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }
            //TempApply
            TempApplySC scTempApply_1 = new TempApplySC();
            scTempApply_1.AuditorIdArr = new long?[] { this.EmployeeInfoId };
            int countTempApply_1 = TempApply.CountAll(scTempApply_1, dbContext);
            if (countTempApply_1 > 0)
            {
                throw new ExistSubElementsException("该员工信息下存在具体内容,不能删除");
            }

        }

        #endregion

        #region 增、删、改

        /// <summary>
        /// 获取主键值
        /// </summary>
        /// <returns></returns>
        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            bool isNullDBContext = false;
            if (dbContext == null)
            {
                isNullDBContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // Takes the larger of the database maximum and the maximum among entities added to
                // the context but not yet saved. Several Create calls on one context before
                // SaveChanges then receive consecutive keys. If the database holds 40 and 41 is
                // pending locally, the result is 41. If both are null, 0 is used.
                long maxId = new[] { dbContext.EmployeeInfo.Max(t => t.EmployeeInfoId), dbContext.EmployeeInfo.Local.Max(t => t.EmployeeInfoId) }.Max() ?? 0;
                // The returned key is the maximum plus one, so an empty table starts at 1.
                return Convert.ToInt64((maxId + 1));
            }
            finally
            {
                // Only a context created in this method is disposed. A caller's context stays
                // open.
                if (isNullDBContext)
                {
                    dbContext.Dispose();
                }
            }

        }


        /// <summary>
        /// 通过主键删除实体
        /// </summary>
        /// <param name="key">主键值</param>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {

            // The key arrives as a string. When DBTypeHelper.GetInt64 gives null, nothing is
            // deleted and no error is raised.
            long? longKey = DBTypeHelper.GetInt64(key);
            if (longKey != null)
            {

                EmployeeInfo obj = TryFind(longKey, dbContext);
                if (obj != null)
                {
                    // isCheck is passed as false, so without cascadeDelete no dependent records
                    // are checked and the account is marked deleted directly.
                    obj.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }

        protected static EmployeeInfo _TryFind(long? key, WelveNixDB dbContext = null)
        {
            bool isNullDBContext = false;
            if (dbContext == null)
            {
                isNullDBContext = true;
                dbContext = new WelveNixDB();
            }
            // Uses the public GetInclude, so the entity found by key has every navigation property
            // loaded.
            var query = GetInclude(dbContext.EmployeeInfo);
            var model = query.FirstOrDefault(t => t.EmployeeInfoId == key);
            // A context opened for this lookup is disposed after the query has run, and the
            // already-loaded entity is still returned.
            if (isNullDBContext)
            {
                dbContext.Dispose();
            }
            return model;
        }


        /// <summary>
        /// 添加实体
        /// </summary>
        protected void _Create(WelveNixDB dbContext)
        {
            // Defaults are set before Add because the key and timestamps must exist first. The
            // same dbContext is handed on, so NewId can see entities already pending in it.
            this.SetDefaultValue(dbContext);
            if (dbContext == null)
            {
                // Without a caller context, the entity is added and saved at once in a context
                // that is disposed straight afterwards.
                using (dbContext = new WelveNixDB())
                {

                    dbContext.EmployeeInfo.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                // With a caller context the entity is only added. Nothing reaches the database
                // until the caller calls SaveChanges.
                dbContext.EmployeeInfo.Add(this);
            }
        }




        protected void _Update(WelveNixDB dbContext)
        {
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        protected void _Delete(WelveNixDB dbContext)
        {

            // IsLogicDelete chooses the path. A logical delete always cascades and skips the
            // dependents check, while a physical delete only marks the entry Deleted for the
            // caller's next SaveChanges.
            if (this.IsLogicDelete)
            {
                this.LogicDelete(false, true, dbContext);
            }
            else
            {
                // Marking the entry Deleted removes nothing immediately. The delete is applied
                // when the caller saves.
                dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
            }

        }

        #endregion

        /// <summary>
        /// 自定义验证
        /// </summary>
        protected void _IsValid(WelveNixDB dbContext)
        {

        }
        #endregion

    }

}
