/*
 * Search condition for common settings; its filters are inherited from CommonSettingsDesignerSC
 * unchanged.
 */
using System.Linq.Expressions;
using LansumCommon;


namespace WelveNix.DBModel.Settings
{
    /// <summary>
    /// CommonSettings类查询条件
    /// </summary>
    public class CommonSettingsSC : CommonSettingsDesignerSC
    {
        public CommonSettingsSC()
        {
        }



    }
}
