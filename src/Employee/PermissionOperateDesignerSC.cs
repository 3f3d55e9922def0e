/*
 * Holds optional search criteria for PermissionOperate rows: id arrays, exact and substring-match
 * text fields, two flag filters and an add-time range. The constructor also builds DefaultWhere, a
 * predicate matching only rows whose DeleteTime has no value.
 */
using System;
using System.Linq.Expressions;
using LansumCommon;


namespace WelveNix.DBModel.Employee
{
	/// <summary>
	/// 操作内容
   ///用于查询with条件
   ///该文件生成后,可随意修改
	/// </summary>
   public class PermissionOperateDesignerSC : BaseSC
   {
		/// <summary>
		/// 操作ID
		/// </summary>
		public virtual Int64?[] OperateIdArr{ get; set; }

		public virtual Int64?[] ModuleIdArr{ get; set; }

		/// <summary>
		/// 模块外键(模糊查询)
		/// </summary>
		public virtual string MPModuleIdModuleNameLike { get; set; }

		/// <summary>
		/// 操作名称
		/// </summary>
		public virtual string OperateName { get; set; }

		/// <summary>
		/// 操作名称(模糊查询)
		/// </summary>
		public virtual string OperateNameLike { get; set; }

		/// <summary>
		/// 链接
		/// </summary>
		public virtual string Url { get; set; }

		/// <summary>
		/// 链接(模糊查询)
		/// </summary>
		public virtual string UrlLike { get; set; }

		/// <summary>
		/// 操作代码(用于前台列表判断显示隐藏用)
		/// </summary>
		public virtual string OperateCode { get; set; }

		/// <summary>
		/// 操作代码(用于前台列表判断显示隐藏用)(模糊查询)
		/// </summary>
		public virtual string OperateCodeLike { get; set; }

      /// <summary>
      /// 是否记录日志
      /// </summary>      
      public virtual bool? IsNeedLog { get; set; }

      /// <summary>
      /// 是否需要登录
      /// </summary>      
      public virtual bool? IsNeedLogin { get; set; }

      public virtual DateTime? AddTimeBegin { get; set; }

      public virtual DateTime? AddTimeEnd { get; set; }

      /// <summary>
      /// Built once per instance by the constructor; internal, so only code in this assembly can
      /// read or replace it.
      /// </summary>
      internal Expression<Func<PermissionOperate, bool>> DefaultWhere;
      public PermissionOperateDesignerSC()
      {
         // The parameter t stands for the PermissionOperate row being tested.
         ParameterExpression parameter = Expression.Parameter(typeof(PermissionOperate),"t");
         // Forms t => t.DeleteTime == null through DateTime's == operator with liftToNull false.
         // That makes the comparison return a plain bool that is true only when DeleteTime has no
         // value.
         DefaultWhere = Expression.Lambda<Func<PermissionOperate, bool>>(Expression.Equal(Expression.Property(parameter, typeof(PermissionOperate).GetMethod("get_DeleteTime")),Expression.Constant(default(global::System.Nullable<DateTime>), typeof(global::System.Nullable<DateTime>)),false,typeof(DateTime).GetMethod("op_Equality")), parameter);
      }
   }
}
