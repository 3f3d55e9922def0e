using System;
using System.Collections;
using System.Linq.Expressions;
using LansumCommon;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Data.Entity;
using System.Data.Entity.Validation;


namespace WelveNix.DBModel.Employee
{
	/// <summary>
	/// 操作内容
   ///数据实体void
	/// </summary>
	[Table(@"[PermissionOperate]")]
	public partial class PermissionOperate: BaseDB<PermissionOperate, WelveNixDB>
	{

      /// <summary>
      /// Cascade deletion is off by default for this entity; the constructor copies this value onto
      /// the inherited IsAllowCascadeDelete flag.
      /// </summary>
      private bool _IsAllowCascadeDelete = false;
      /// <summary>
      /// Runs the partial-class initializer before the cascade flag is set, so every new instance
      /// starts with MPModuleIdSpecified true.
      /// </summary>
      public PermissionOperate() :base()
		{
         _PermissionOperate();
         this.IsAllowCascadeDelete = this._IsAllowCascadeDelete;
		}


      /// <summary>
		/// 根据条件 查询一批Search
      ///查询条件实体TableSC
		/// </summary>
		/// <param name="sc">查询条件</param> 
		/// <param name="dbContext">数据库连接实体,如果带上,将使用指定的连接查询(当需要回滚多个执行时,需要上传同一个连接实体),如果不带,则使用新的连接查询</param> 
		public static IList<PermissionOperate> SearchAll(PermissionOperateSC sc, WelveNixDB dbContext)
		{
			// ToArray runs the query at once, so the caller gets a materialized list and the query
			// is not run again lazily.
			return _SearchAll(sc, dbContext).ToArray();
		}
      

      /// <summary>
		/// include 外键
		/// </summary>
		/// <param name="list">查询条件</param> 
		public static IQueryable<PermissionOperate> GetInclude(IQueryable<PermissionOperate> list)
		{
			// Eager-loads the module navigation so filters and callers can use MPModuleId without
			// extra queries.
			return _GetInclude(list);
		}

      /// <summary>
		/// 查询一条数据
      ///抛出细节见_SearchOne
		/// </summary>
		/// <param name="sc">查询条件</param> 
		/// <param name="dbContext">数据库连接实体,如果带上,将使用指定的连接查询(当需要回滚多个执行时,需要上传同一个连接实体),如果不带,则使用默认的连接查询</param>
		public static PermissionOperate SearchOne(PermissionOperateSC sc, WelveNixDB dbContext)
		{
			// Returns the first row under the same filter, order and paging as SearchAll, or null
			// when nothing matches.
			return _SearchOne(sc, dbContext);
		}

      /// <summary>
		/// 根据条件,查询数量 CountAll
      ///查询条件实体TableSC
		/// </summary>
		/// <param name="sc">查询条件</param> 
		/// <param name="dbContext">数据库连接实体,如果带上,将使用指定的连接查询(当需要回滚多个执行时,需要上传同一个连接实体),如果不带,则使用新的连接查询</param> 
		public static int CountAll(PermissionOperateSC sc, WelveNixDB dbContext)
		{
			// Counts with the filter only; no include, ordering or paging is applied.
			return _CountAll(sc, dbContext);
		}


      /// <summary>
        /// 得到查询条件
		/// </summary>
		/// <param name="sc">查询条件</param>
        protected static Expression<Func<PermissionOperate, bool>> GetCriterion(PermissionOperateSC sc)
        {
            // Hook for adding criteria beyond the generated ones; the result already excludes rows
            // with a DeleteTime.
            Expression<Func<PermissionOperate, bool>> result = _GetCriterion(sc);
            
            return result;
        }

      /// <summary>
		/// 重载以改变排序
		/// </summary>
		/// <param name="list">查询条件</param>
      /// <param name="sc">查询条件</param> 
      protected static IQueryable<PermissionOperate> GetOrder(IQueryable<PermissionOperate> list, PermissionOperateSC sc)
		{
           // Hook for custom ordering; the default sorts by SortNO descending unless sc.Sort names
           // a field.
           return _GetOrder(list, sc);
		}

		/// <param name="key">关键字</param> 
		/// <param name="dbContext">数据库连接实体,如果带上,将使用指定的连接查询(当需要回滚多个执行时,需要上传同一个连接实体),如果不带,则使用新的连接查询</param> 
		public static PermissionOperate TryFind(long? key, WelveNixDB dbContext)
		{
			// Looks up by OperateId with the module included; returns null when no row has that
			// key, including logically deleted rows.
			return _TryFind(key, dbContext);
		}


		/// <summary>
		/// 创建数据
		/// </summary>
		/// <param name="dbContext">数据库连接实体,如果带上,将使用指定的连接查询(当需要回滚多个执行时,需要上传同一个连接实体),如果不带,则使用新的连接查询</param> 
		public override void Create(WelveNixDB dbContext)
		{
			// Default values are filled first, so SortNO and OperateId are assigned before the row
			// is added.
			_Create(dbContext);
		}



      /// <summary>
      /// Next id is the current maximum plus one, so two contexts computing it before either saves
      /// can get the same value.
      /// </summary>
      public static long? NewId(WelveNixDB dbContext)
      {
         return _NewId(dbContext);
      }


		/// <summary>
		/// 更新数据
		/// </summary>
		/// <param name="dbContext">数据库连接实体,如果带上,将使用指定的连接查询(当需要回滚多个执行时,需要上传同一个连接实体),如果不带,则使用新的连接查询</param> 
		public override void Update(WelveNixDB dbContext)
		{
         // The underlying update body is empty; changes are persisted only through SaveChanges on
         // the context that tracks this entity.
         _Update(dbContext);
		}

      /// <summary>
      /// 给对象设置默认值
      /// </summary>
      /// <param name="dbContext">数据库连接实体,如果带上,将使用指定的连接查询(当需要回滚多个执行时,需要上传同一个连接实体),如果不带,则使用新的连接查询</param> 
      public override void SetDefaultValue(WelveNixDB dbContext)
      {
         // Fills in only fields that are still null; values already set are kept.
         _SetDefaultValue(dbContext);
      }



      /// <summary>
		/// 删除对象
		/// </summary>
		/// <param name="dbContext">数据库连接实体,如果带上,将使用指定的连接查询(当需要回滚多个执行时,需要上传同一个连接实体),如果不带,则使用新的连接查询</param> 
		public override void Delete(WelveNixDB dbContext)
		{
			// Logical deletion cascades to role links and user logs; otherwise the entity is
			// marked Deleted in the given context, which must not be null.
			_Delete(dbContext);
		}

      ///<summary>
      /// 逻辑删除
      /// </summary>
      /// <param name="isCheck">是否验证其他表引用了它</param>
      ///<param name="cascadeDelete">是否级联删除</param>
      /// <param name="dbContext">数据库连接实体,如果带上,将使用指定的连接查询(当需要回滚多个执行时,需要上传同一个连接实体),如果不带,则使用新的连接查询</param>
      public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
      {
         // When cascadeDelete is true, isCheck is ignored and dependent rows are logically deleted
         // instead of checked.
         _LogicDelete(isCheck, cascadeDelete, dbContext);
      }


		/// <summary>
		/// 根据主键删除
		/// </summary>
		/// <param name="key">需要删除的key</param>
      ///<param name="cascadeDelete">是否级联删除</param>
		/// <param name="dbContext">数据库连接实体,如果带上,将使用指定的连接上上下文查询(当需要回滚多个执行时,需要上传同一个连接实体),如果不带,则使用新的连接上上下文查询</param> 
		public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
		{
			// Keys that do not parse as a number, or that match no row, are ignored without error.
			// The reference check is skipped here.
			_DeleteByPrimaryKey(key, cascadeDelete, dbContext);
		}

      /// <summary>
      /// 判断是否含有子表
      /// </summary>
      /// <param name="dbContext">数据库连接实体,如果带上,将使用指定的连接查询(当需要回滚多个执行时,需要上传同一个连接实体),如果不带,则使用新的连接查询</param>
      public override void IsHaveSub(WelveNixDB dbContext)
      {
         // Throws ExistSubElementsException while any role link still refers to this operation.
         _IsHaveSub(dbContext);
       }

      /// <summary>
      /// 验证数据
      /// </summary>
      /// <param name="dbContext">数据库连接实体,如果带上,将使用指定的连接查询(当需要回滚多个执行时,需要上传同一个连接实体),如果不带,则使用新的连接查询</param>
      public override void IsValid(WelveNixDB dbContext)
        {
            // No validation is performed here.
            _IsValid(dbContext);
        }
   }
}
