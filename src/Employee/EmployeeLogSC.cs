using LansumCommon;
using System.Linq.Expressions;

namespace WelveNix.DBModel.Employee
{
	/// <summary>
	/// [核心车间员工登录日志]检索条件类。
	/// </summary> 
    public class EmployeeLogSC : EmployeeLogDesignerSC
    {

    }
}
