using LansumCommon;
using LansumCommon.Excel;
using LansumCommon.Json;
using Newtonsoft.Json;
using WelveNix.DBModel.Customer;
using WelveNix.DBModel.Express;
using WelveNix.DBModel.Material;
using WelveNix.DBModel.MoneyBook;
using WelveNix.DBModel.Msg;
using WelveNix.DBModel.Order;
using WelveNix.DBModel.Permission;
using WelveNix.DBModel.Print;
using WelveNix.DBModel.Sale;
using WelveNix.DBModel.Wangwang;
using System;
using Member = WelveNix.DBModel.Customer.Member;

namespace WelveNix.DBModel.Msg
{
    /// <summary>
    ///  消息类型 
    /// </summary>
    public class MsgTypeDesignerSC:BaseSC
    {
        /// <summary>
        /// Matches any of these ids; null or empty means no id filter. It is OR-ed with the Like
        /// filters.
        /// </summary>
        public virtual Int64?[] MsgTypeIdArr { get; set; }
        public virtual String TypeName { get; set; }
        /// <summary>
        /// Substring match, combined by OR with the other Like filters and the id list.
        /// </summary>
        public virtual String TypeNameLike { get; set; }
        public virtual String EnumName { get; set; }
        public virtual String EnumNameLike { get; set; }
    }
}
