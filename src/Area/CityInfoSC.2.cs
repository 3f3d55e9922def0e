using System.Linq.Expressions;

namespace WelveNix.DBModel.Area
{
    public partial class CityInfoSC : CityInfoDesignerSC
    {
    }
}
