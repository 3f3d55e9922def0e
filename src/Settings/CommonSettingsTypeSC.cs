/*
 * Search condition for common settings types, adding nothing to the id array and name filters it
 * inherits.
 */
using System.Linq.Expressions;
using LansumCommon;


namespace WelveNix.DBModel.Settings
{
    /// <summary>
    /// CommonSettingsType类查询条件
    /// </summary>
    public class CommonSettingsTypeSC : CommonSettingsTypeDesignerSC
    {
        public CommonSettingsTypeSC()
        {
        }



    }
}
