/*
 * Concrete filter type taken by TempApply's search and count methods; it adds nothing to its
 * designer base.
 */
using LansumCommon;

namespace WelveNix.DBModel.Record
{
public class TempApplySC : TempApplyDesignerSC
{
    public TempApplySC() { }
}
}
