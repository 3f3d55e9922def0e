using System;
using System.Linq.Expressions;



namespace WelveNix.DBModel.Settings
{
	/// <summary>
	/// CommonSettings类查询条件
	/// </summary>
	public class CommonSettingsDesignerSC : BaseSC
	{


		/// <summary>
		/// CommonSettingsId bigint(8)
		/// </summary>
		public virtual Int64?[] CommonSettingsIdArr { get; set; }



		/// <summary>
		/// MPCommonSettingsTypeId
		/// </summary>
		public virtual Int64?[] CommonSettingsTypeIdArr { get; set; }



		/// <summary>
		/// MPCommonSettingsTypeId
		/// </summary>
		public virtual string MPCommonSettingsTypeIdCommonSettingsTypeNameLike { get; set; }


		/// <summary>
		/// CommonKey nchar(50)
		/// </summary>
		public virtual string CommonKey { get; set; }


		/// <summary>
		/// CommonValue nchar(50)
		/// </summary>
		public virtual string CommonValue { get; set; }


		/// <summary>
		/// AddTime datetime
		/// </summary>
		public virtual DateTime? AddTimeBegin { get; set; }

		/// <summary>
		/// AddTime datetime
		/// </summary>
		public virtual DateTime? AddTimeEnd { get; set; }


	}
}
