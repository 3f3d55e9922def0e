/*
 * Concrete criteria type passed to RechargeApply searches; it adds nothing to the inherited
 * filters.
 */
using System.Linq.Expressions;
using LansumCommon;

namespace WelveNix.DBModel.Record
{
    public class RechargeApplySC : RechargeApplyDesignerSC
    {
        public RechargeApplySC()
        {
        }
    }
}
