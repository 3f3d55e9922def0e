namespace WelveNix.DBModel.Repair
{
    using System;
    using System.Linq.Expressions;
    using LansumCommon;

    /// <summary>
    /// 搜索类
    /// </summary>
    public class RepairInfoSC : RepairInfoDesignerSC
    {
        /// <summary>
        /// 报修人
        /// </summary>
        public Nullable<Int64> EmployeeInfoId { get; set; }

        /// <summary>
        /// 状态：1-待完成，2-未完成，3-已完成
        /// </summary>
        public Nullable<int> scRepairStateId { get; set; }

        /// <summary>
        /// 维修员
        /// </summary>
        public Nullable<int> RepairerId { get; set; }



    }
}
