using System;
using System.Linq.Expressions;

namespace WelveNix.DBModel.Employee
{
    /// <summary>
    /// 核心车间员工]检索条件类。
    /// </summary>
    public class EmployeeInfoSC : EmployeeInfoDesignerSC
    {

        /// <summary>
        /// [核心车间员工]账户类型
        /// </summary>
        public Int64? accountType { get; set; }
    }
}
