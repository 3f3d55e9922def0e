using System;

namespace WelveNix.DBModel.Logs
{
	/// <summary>
	/// 搜索条件
	/// </summary>
	public class EmailTypeDesignerSC : BaseSC
	{
		
		/// <summary>
		/// 搜索条件EmailTypeIdArr
		/// </summary>
		public virtual Int64?[] EmailTypeIdArr {get;set;}
		
		/// <summary>
		/// 搜索条件
		/// </summary>
		public virtual string  EmailTypeName{get;set;}
		
		/// <summary>
		/// 搜索条件EmailTypeNameLike
		/// </summary>
		public virtual string EmailTypeNameLike {get;set;}

	}
}
