/*
 * Inherits every SubAccountTypeDesignerSC property unchanged and adds nothing; its constructor
 * sets no values.
 */
namespace WelveNix.DBModel.Employee
{
    public class SubAccountTypeSC : SubAccountTypeDesignerSC
    {
        public SubAccountTypeSC()
        {
        }
    }
}
