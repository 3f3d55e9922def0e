/*
 * Holds the criteria that the MsgType query builder reads: an id list and TypeName and EnumName
 * filters, each either exact or substring.
 */
using LansumCommon;
using LansumCommon.Json;
using Newtonsoft.Json;
using WelveNix.DBModel.Msg;
using System;

namespace WelveNix.DBModel.Msg
{
    /// <summary>
    ///  消息类型 
    /// </summary>
    public class MsgTypeDesignerSC:BaseSC
    {
        /// <summary>
        /// A non-empty array matches any of the listed ids, combined by OR with the two Like
        /// filters.
        /// </summary>
        public virtual Int64?[] MsgTypeIdArr { get; set; }
        public virtual String TypeName { get; set; }
        public virtual String TypeNameLike { get; set; }
        public virtual String EnumName { get; set; }
        public virtual String EnumNameLike { get; set; }
    }
}
