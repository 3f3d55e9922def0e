/*
 * Search criteria for PermissionOperate queries, inheriting every filter and DefaultWhere
 * unchanged.
 */
using System.Linq.Expressions;
using LansumCommon;

namespace WelveNix.DBModel.Employee
{
	/// <summary>
	/// 操作内容
   ///用于查询with条件
	/// </summary>
	public class PermissionOperateSC : PermissionOperateDesignerSC
	{
      public PermissionOperateSC() : base()
		{
            
		}
   }
}
