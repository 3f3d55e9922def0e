using System;
using System.ComponentModel.DataAnnotations.Schema;
using LansumCommon;

namespace WelveNix.DBModel.Record
{
    /// <summary>
    /// 功能描述:Rel_Org_Point的视图实体类，用于存储Rel_Org_Point 视图
    /// </summary>
    public class Rel_Org_PointSC : Rel_Org_PointDesignerSC
    {
        /// <summary>
        /// 构造函数,用来构造一个查询条件类
        /// </summary>
        public Rel_Org_PointSC()
        {
        }
    }

    /// <summary>
    /// Rel_Org_Point的视图实体类，用于存储Rel_Org_Point 视图
    /// </summary>
    public class Rel_Org_PointDesignerSC : BaseSC
    {
        /// <summary>
        /// ID,关系ID数组
        /// </summary>
        public virtual long?[] RelIdArr { get; set; }
        /// <summary>
        /// 关联OrganizeInfo表的OrganizeId记录档口ID数组
        /// </summary>
        public virtual long?[] OrganizeIdArr { get; set; }
        /// <summary>
        /// 关联OrganizeInfo表的OrganizeId记录档口ID 档口名称
        /// </summary>
        public virtual string MPOrganizeIdOrganizeNameLike { get; set; }

        /// <summary>
        /// 添加时间 过滤参数
        /// </summary>
        public virtual DateTime? AddTimeBegin { get; set; }

        /// <summary>
        /// 添加时间 过滤参数
        /// </summary>
        public virtual DateTime? AddTimeEnd { get; set; }
    }
}
