using LansumCommon;
using System;

namespace WelveNix.DBModel.Repair
{
    /// <summary>
    /// 报修日志查询类
    /// </summary>
    public class RepairLogSC : RepairLogDesignerSC
    {
        /// <summary>
        /// An empty criteria object applies no filters.
        /// </summary>
        public RepairLogSC()
        {
        }
    }

    /// <summary>
    /// 报修日志查询类
    /// </summary>
    public class RepairLogDesignerSC : BaseSC
    {
        /// <summary>
        /// 报修日志标识
        /// </summary>
        public virtual Int64?[] RepairLogIdArr { get; set; }

        /// <summary>
        /// 报修信息标识
        /// </summary>
        public virtual Int64?[] RepairInfoIdArr { get; set; }

        /// <summary>
        /// 报修信息的报修标题
        /// </summary>
        public virtual string MPRepairInfoIdRepairTitleLike { get; set; }

        /// <summary>
        /// 报修类型标识
        /// </summary>
        public virtual Int64?[] RepairTypeIdArr { get; set; }

        /// <summary>
        /// 报修类型的报修类型名称
        /// </summary>
        public virtual string MPRepairTypeIdRepairTypeNameLike { get; set; }

        /// <summary>
        /// 报修标题
        /// </summary>
        public virtual string RepairTitle { get; set; }

        /// <summary>
        /// 报修标题
        /// </summary>
        public virtual string RepairTitleLike { get; set; }

        /// <summary>
        /// 城市标识
        /// </summary>
        public virtual Int64?[] CityIdArr { get; set; }

        /// <summary>
        /// 城市的城市名称
        /// </summary>
        public virtual string MPCityIdCityNameLike { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public virtual DateTime? AddTimeBegin { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public virtual DateTime? AddTimeEnd { get; set; }

        public RepairLogDesignerSC()
        {
        }
    }
}
