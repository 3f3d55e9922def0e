using System;

namespace WelveNix.DBModel.Logs
{
	/// <summary>
	/// 搜索条件
	/// </summary>
	public class EmailLogDesignerSC : BaseSC
	{
		
		/// <summary>
		/// 搜索条件EmailLogIdArr
		/// </summary>
		public virtual Int64?[] EmailLogIdArr {get;set;}
		
		/// <summary>
		/// 搜索条件EmailTypeIdArr
		/// </summary>
		public virtual Int64?[] EmailTypeIdArr {get;set;}
		
		/// <summary>
		/// 搜索条件EmailTypeNameLike
		/// </summary>
		public virtual string MPEmailTypeIdEmailTypeNameLike {get;set;}
		
		/// <summary>
		/// 搜索条件
		/// </summary>
		public virtual string  Email{get;set;}
		
		/// <summary>
		/// 搜索条件
		/// </summary>
		public virtual string  Title{get;set;}
		
		/// <summary>
		/// 搜索条件TitleLike
		/// </summary>
		public virtual string TitleLike {get;set;}
		
		/// <summary>
		/// 查询条件添加时间开始值
		/// </summary>
		public virtual DateTime? AddTimeBegin{get;set;}//[AddTime]
		

		/// <summary>
		/// 查询条件添加时间结束值
		/// </summary>
		public virtual DateTime? AddTimeEnd{get;set;}
		
		/// <summary>
		/// 搜索条件
		/// </summary>
		public virtual string  RetCode{get;set;}
		
		/// <summary>
		/// 搜索条件RetCodeLike
		/// </summary>
		public virtual string RetCodeLike {get;set;}
		
		/// <summary>
		/// 搜索条件
		/// </summary>
		public virtual bool?  IsSuccess{get;set;}

	}
}
