using System;
using System.Linq.Expressions;

namespace WelveNix.DBModel.Employee
{
    /// <summary>
    /// 核心车间员工]检索条件类。
    /// </summary>
    public class EmployeeInfoDesignerSC : BaseSC
    {

        /// <summary>
        /// [核心车间员工]主键
        /// </summary>
		public virtual Int64?[] EmployeeInfoIdArr { get; set; }

        /// <summary>
        /// [核心车间员工]组织机构
        /// </summary>
		public virtual Int64?[] OrganizeIdArr { get; set; }

        /// <summary>
        /// [核心车间员工]组织机构
        /// </summary>
        public virtual string MPOrganizeIdOrganizeNameLike { get; set; }

        /// <summary>
        /// [核心车间员工]创建时间
        /// </summary>
		public virtual DateTime? AddTimeBegin { get; set; }
        /// <summary>
        /// [核心车间员工]创建时间
        /// </summary>
		public virtual DateTime? AddTimeEnd { get; set; }

        /// <summary>
        /// [核心车间员工]员工角色
        /// </summary>
		public virtual Int64?[] EmployeeRoleIdArr { get; set; }

        /// <summary>
        /// [核心车间员工]员工角色
        /// </summary>
        public virtual string MPEmployeeRoleIdRoleNameLike { get; set; }

        /// <summary>
        /// [核心车间员工]客户角色
        /// </summary>
		public virtual Int64?[] ConsumerRoleIdArr { get; set; }

        /// <summary>
        /// [核心车间员工]客户角色
        /// </summary>
        public virtual string MPConsumerRoleIdConsumerNameLike { get; set; }

        /// <summary>
        /// [核心车间员工]员工状态
        /// </summary>
		public virtual Int64?[] EmployeeStateIdArr { get; set; }

        /// <summary>
        /// [核心车间员工]员工状态
        /// </summary>
        public virtual string MPEmployeeStateIdEmployeeStateNameLike { get; set; }

        /// <summary>
        /// [核心车间员工]上级员工
        /// </summary>
		public virtual Int64?[] ParentIdArr { get; set; }

        /// <summary>
        /// [核心车间员工]上级员工
        /// </summary>
        public virtual string MPParentIdLoginNameLike { get; set; }

        /// <summary>
        /// [核心车间员工]性别
        /// </summary>
		public virtual Int64?[] SexIdArr { get; set; }

        /// <summary>
        /// [核心车间员工]性别
        /// </summary>
        public virtual string MPSexIdSexNameLike { get; set; }

        /// <summary>
        /// [核心车间员工]子账户类型
        /// </summary>
		public virtual Int64?[] SubAccountTypeIdArr { get; set; }

        /// <summary>
        /// [核心车间员工]子账户类型
        /// </summary>
        public virtual string MPSubAccountTypeIdSubAccountNameLike { get; set; }

        /// <summary>
        /// [核心车间员工]审核状态
        /// </summary>
		public virtual Int64?[] AuditStateIdArr { get; set; }

        /// <summary>
        /// [核心车间员工]审核状态
        /// </summary>
        public virtual string MPAuditStateIdAuditStateNameLike { get; set; }

        /// <summary>
        /// [核心车间员工]登录帐户
        /// </summary>
        public virtual string LoginName { get; set; }
        /// <summary>
        /// [核心车间员工]登录帐户 模糊查询
        /// </summary>
        public virtual string LoginNameLike { get; set; }

        /// <summary>
        /// [核心车间员工]登录密码
        /// </summary>
        public virtual string LoginPassword { get; set; }

        /// <summary>
        /// [核心车间员工]真实姓名
        /// </summary>
        public virtual string RealName { get; set; }
        /// <summary>
        /// [核心车间员工]真实姓名 模糊查询
        /// </summary>
        public virtual string RealNameLike { get; set; }

        /// <summary>
        /// [核心车间员工]拼音简写
        /// </summary>
        public virtual string PYName { get; set; }
        /// <summary>
        /// [核心车间员工]拼音简写 模糊查询
        /// </summary>
        public virtual string PYNameLike { get; set; }
        /// <summary>
        /// Every query built from these criteria starts from this filter, so rows with a DeleteTime
        /// set (logically deleted staff) are left out unless the caller swaps it for a different
        /// expression.
        /// </summary>
        internal Expression<Func<EmployeeInfo, bool>> DefaultWhere =
            (t => t.DeleteTime == null);
        /// <summary>
        /// Nothing is set here, so every criterion starts as null and an empty instance adds no
        /// filter beyond DefaultWhere.
        /// </summary>
        public EmployeeInfoDesignerSC()
        {
        }
    }
}
