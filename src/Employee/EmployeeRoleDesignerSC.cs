/*
 * Holds the EmployeeRole search filters that _GetCriterion reads, plus a DefaultWhere predicate
 * that every role search and count ANDs in.
 */
#pragma warning disable 1591

namespace WelveNix.DBModel.Employee
{
	using LansumCommon;
	using Newtonsoft.Json;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Linq.Expressions;
	public partial class EmployeeRoleDesignerSC : BaseSC
	{

		// 系统角色管理-主键
		public virtual long?[] EmployeeRoleIdArr { get; set; }


		// 角色
		public virtual string RoleName { get; set; }

		/// <summary>
		/// Like filters match by substring and the exact ones by equality; AddTimeEnd includes its
		/// whole day.
		/// </summary>
		public virtual string RoleNameLike { get; set; }


		// 添加时间
		public virtual DateTime? AddTimeBegin { get; set; }

		public virtual DateTime? AddTimeEnd { get; set; }


		// 枚举名（固定角色）
		public virtual string EnumName { get; set; }

		public virtual string EnumNameLike { get; set; }


			internal Expression<Func<EmployeeRole,bool>> DefaultWhere;
		public EmployeeRoleDesignerSC() : base()
		{
		  ParameterExpression parameter = Expression.Parameter(typeof(EmployeeRole), "t");
          // Builds t => t.DeleteTime == null by hand as a lifted DateTime equality, so only roles
          // without a delete stamp pass.
          DefaultWhere = Expression.Lambda<Func<EmployeeRole,bool>>(Expression.Equal(Expression.Property(parameter, typeof(EmployeeRole).GetMethod("get_DeleteTime")), Expression.Constant(null, typeof(System.Nullable<System.DateTime>)), false, typeof(DateTime).GetMethod("op_Equality")), new ParameterExpression[] { parameter });

		}
	}
}
#pragma warning restore 1591
