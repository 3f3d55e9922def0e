namespace WelveNix.DBModel.Repair
{
    using System;
    using System.Linq.Expressions;
    using LansumCommon;

    /// <summary>
    /// 搜索类
    /// </summary>
    public class RepairInfoDesignerSC : BaseSC
    {
        /// <summary>
        /// 报修记录ID
        /// </summary>
        public virtual Nullable<Int64>[] RepairInfoIdArr { get; set; }

        /// <summary>
        /// 报修类型
        /// </summary>
        public virtual Nullable<Int64>[] RepairTypeIdArr { get; set; }

        /// <summary>
        /// 报修类型
        /// </summary>
        public virtual String MPRepairTypeIdRepairTypeNameLike { get; set; }

        /// <summary>
        /// 报修标题
        /// </summary>
        public virtual String RepairTitle { get; set; }

        /// <summary>
        /// 报修标题
        /// </summary>
        public virtual String RepairTitleLike { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public virtual DateTime? AddTimeBegin { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public virtual DateTime? AddTimeEnd { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public virtual Nullable<Int64>[] RepairStateIdArr { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public virtual String MPRepairStateIdRepairStateNameLike { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public virtual Nullable<Int64>[] CityIdArr { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public virtual String MPCityIdCityNameLike { get; set; }
    }
}
