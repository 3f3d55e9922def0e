/*
 * Search condition for city queries, with its filter fields inherited from CityInfoDesignerSC and
 * an empty constructor.
 */
using System.Linq.Expressions;
using LansumCommon;


namespace WelveNix.DBModel.Area
{
    /// <summary>
    /// CityInfo类查询条件
    /// </summary>
    public partial class CityInfoSC : CityInfoDesignerSC
    {
        public CityInfoSC()
        {
        }



    }
}
