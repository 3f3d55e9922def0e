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
using Member = WelveNix.DBModel.Customer.Member;

namespace WelveNix.DBModel.Msg
{
    /// <summary>
    ///  消息类型 
    /// </summary>
    public class MsgTypeSC:MsgTypeDesignerSC
    {
    }
}
