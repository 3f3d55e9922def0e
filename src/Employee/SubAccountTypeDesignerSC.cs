using LansumCommon;
using Newtonsoft.Json;
using System;

namespace WelveNix.DBModel.Employee
{
    /// <summary>
    /// Filter fields read by SubAccountType._GetCriterion; null or empty means no filter for that
    /// field.
    /// </summary>
    public class SubAccountTypeDesignerSC : BaseSC
    {
        /// <summary>
        /// 子帐号类型Id
        /// </summary>	
        public virtual System.Int64?[] SubAccountTypeIdArr { get; set; }

        /// <summary>
        /// 子帐号类型名称
        /// </summary>	
        public virtual System.String SubAccountName { get; set; }

        /// <summary>
        /// 子帐号类型名称
        /// </summary>	
        public virtual System.String SubAccountNameLike { get; set; }

        /// <summary>
        /// 枚举名称
        /// </summary>	
        public virtual System.String EnumName { get; set; }

        /// <summary>
        /// 枚举名称
        /// </summary>	
        public virtual System.String EnumNameLike { get; set; }
    }
}
