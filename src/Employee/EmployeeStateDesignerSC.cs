/*
 * Holds the EmployeeState search filters: an id array and a name substring for the OR group, and
 * an exact name. No default predicate is set.
 */
#pragma warning disable 1591

namespace WelveNix.DBModel.Employee
{
	using LansumCommon;
	using Newtonsoft.Json;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Linq.Expressions;
	public partial class EmployeeStateDesignerSC : BaseSC
	{

		// 员工状态ID（主键正常，禁用）
		public virtual long?[] EmployeeStateIdArr { get; set; }


		// 员工状态名
		public virtual string EmployeeStateName { get; set; }

		public virtual string EmployeeStateNameLike { get; set; }

			public EmployeeStateDesignerSC() : base()
		{

		}
	}
}
#pragma warning restore 1591
