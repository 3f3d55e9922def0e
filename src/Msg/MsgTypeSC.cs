using LansumCommon;
using LansumCommon.Json;
using Newtonsoft.Json;
using WelveNix.DBModel.Msg;

namespace WelveNix.DBModel.Msg
{
    /// <summary>
    ///  消息类型 
    /// </summary>
    public class MsgTypeSC:MsgTypeDesignerSC
    {
    }
}
