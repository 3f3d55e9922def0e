/*
 * Email type search criteria; every field comes from EmailTypeDesignerSC.
 */
using System.Linq.Expressions;

namespace WelveNix.DBModel.Logs
{
	public class EmailTypeSC: EmailTypeDesignerSC
	{
	}
}
