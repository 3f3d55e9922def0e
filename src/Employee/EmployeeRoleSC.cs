#pragma warning disable 1591

namespace WelveNix.DBModel.Employee
{
	using LansumCommon;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Linq.Expressions;
	public partial class EmployeeRoleSC : EmployeeRoleDesignerSC
	{
	}
}
#pragma warning restore 1591
