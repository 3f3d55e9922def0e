using LansumCommon;
using System;
using System.Linq.Expressions;

namespace WelveNix.DBModel.Employee
{
	/// <summary>
	/// [核心车间员工登录日志]检索条件类。
	/// </summary> 
    public class EmployeeLogDesignerSC:BaseSC
    {
	
		
	
		#region 检索属性

		/// <summary>
		/// [核心车间员工登录日志]主键
		/// </summary>
		public virtual Int64?[] LogIdArr { get; set; }
		/// <summary>
		/// [核心车间员工登录日志]操作时间
		/// </summary>
		public virtual DateTime? AddTimeBegin { get; set; }
		/// <summary>
		/// [核心车间员工登录日志]操作时间
		/// </summary>
		public virtual DateTime? AddTimeEnd { get; set; }
		/// <summary>
		/// [核心车间员工登录日志]员工信息
		/// </summary>
		public virtual Int64?[] EmployeeInfoIdArr { get; set; }
        /// <summary>
        /// [核心车间员工登录日志]员工信息
        /// </summary>
        public virtual string MPEmployeeInfoIdLoginNameLike { get; set; }
		/// <summary>
		/// [核心车间员工登录日志]职能操作
		/// </summary>
		public virtual Int64?[] OperateIdArr { get; set; }
        /// <summary>
        /// [核心车间员工登录日志]职能操作
        /// </summary>
        public virtual string MPOperateIdOperateNameLike { get; set; }
		/// <summary>
		/// [核心车间员工登录日志]所属模块
		/// </summary>
		public virtual Int64?[] MainModuleIdArr { get; set; }
		/// <summary>
		/// [核心车间员工登录日志]是否日志记录
		/// </summary>
		public virtual Boolean?[] MainIsNeedLogArr { get; set; }
		/// <summary>
		/// [核心车间员工登录日志]是否需要登录状态
		/// </summary>
		public virtual Boolean?[] MainIsNeedLoginArr { get; set; }
		/// <summary>
		/// [核心车间员工登录日志]添加时间
		/// </summary>
		public virtual DateTime?[] MainAddTimeArr { get; set; }
		
		
		#endregion
    }
}
