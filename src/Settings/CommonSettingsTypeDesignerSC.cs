using System;
using System.Linq.Expressions;



namespace WelveNix.DBModel.Settings
{
	/// <summary>
	/// CommonSettingsType类查询条件
	/// </summary>
	public class CommonSettingsTypeDesignerSC : BaseSC
	{


		/// <summary>
		/// CommonSettingsTypeId bigint(8)
		/// </summary>
		public virtual Int64?[] CommonSettingsTypeIdArr { get; set; }



		/// <summary>
		/// CommonSettingsTypeName nvarchar(50)
		/// </summary>
		public virtual string CommonSettingsTypeName { get; set; }


		/// <summary>
		/// CommonSettingsTypeName nvarchar(50)
		/// </summary>
		public virtual string CommonSettingsTypeNameLike { get; set; }



	}
}
