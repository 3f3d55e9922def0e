using System.ComponentModel.DataAnnotations.Schema;
using LansumCommon;

namespace WelveNix.DBModel.Record
{
    /// <summary>
    /// 功能描述:AuditState的视图实体类，用于存储AuditState 视图
    /// </summary>
    public class AuditStateSC : AuditStateDesignerSC
    {
        /// <summary>
        /// 构造函数,用来构造一个查询条件类
        /// </summary>
        public AuditStateSC()
        {
        }
    }

    /// <summary>
    /// AuditState的视图实体类，用于存储AuditState 视图
    /// </summary>
    public class AuditStateDesignerSC : BaseSC
    {
        /// <summary>
        /// 审核状态ID
        /// </summary>
        public virtual long?[] AuditStateIdArr { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string AuditStateName { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string AuditStateNameLike { get; set; }
        /// <summary>
        /// 枚举名称
        /// </summary>
        public virtual string EnumName { get; set; }
        /// <summary>
        /// 枚举名称
        /// </summary>
        public virtual string EnumNameLike { get; set; }
    }
}
