/*
 * Maps the EmployeeRole table for Entity Framework and adds static search, count and lookup
 * methods, plus instance create and delete methods. Public members forward to underscore-prefixed
 * methods. A search builds a predicate from an EmployeeRoleSC, applies ordering and optional
 * paging, and runs against the given context. Removal is logical: _LogicDelete stamps DeleteTime,
 * and the search object's DefaultWhere hides stamped rows. _SearchOne, _CountAll, _NewId and
 * _TryFind open and dispose their own context when given null, and only _Create with a null
 * context saves by itself.
 */
#pragma warning disable 1591

namespace WelveNix.DBModel.Employee
{

	using LansumCommon;
	using WelveNixDBModel = WelveNix.DBModel;
	using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Linq;
	using System.Linq.Expressions;

   
    /// <summary>
    /// 员工系统权限表
    /// </summary>
	[Table("[EmployeeRole]")]
	public partial class EmployeeRole : BaseDB<EmployeeRole, WelveNixDBModel.WelveNixDB>
	{
		#region 构造函数
		/// <summary>
		/// Copied into the base IsAllowCascadeDelete by the constructor, after the _EmployeeRole
		/// hook runs.
		/// </summary>
		private bool _IsAllowCascadeDelete = false;
		/// <summary>
		/// 构造函数
		/// </summary>
		public EmployeeRole() : base()
		{
            _EmployeeRole();
			this.IsAllowCascadeDelete = _IsAllowCascadeDelete;
		}
		#endregion

		#region 查询操作

		/// <summary>
		/// 根据搜索条件查询所有符合条件的数据list(返回IList格式)
		/// </summary>
		/// <param name="sc">搜索对象</param>
		/// <param name="dbContext">数据库操作实例类</param>
		public static IList<EmployeeRole> SearchAll(EmployeeRoleSC sc, WelveNixDBModel.WelveNixDB dbContext)
		{
			// ToArray runs the query while dbContext is still in use, so the returned list holds
			// loaded rows rather than a deferred query.
			return _SearchAll(sc, dbContext).ToArray();
		}

		/// <summary>
		/// 当查询对象中存在外键对象时执行的包含查询链接
		/// </summary>
		/// <remarks>仅当查询对象中存在外键对象时，使用该方法包含（build.xml文件中外键配置 EmployeeRole)</remarks>
		public static IQueryable<EmployeeRole> GetInclude(IQueryable<EmployeeRole> list)
		{

			return _GetInclude(list);
		}

		/// <summary>
		/// 根据搜索条件查询第一条数据项
		/// </summary>
		/// <returns>返回表实体类的对象每次返回的都是新的对象</returns>
		public static EmployeeRole SearchOne(EmployeeRoleSC sc, WelveNixDBModel.WelveNixDB dbContext)
		{
			// A null dbContext is passed through; _SearchOne answers it by opening a temporary
			// context.
			return _SearchOne(sc, dbContext);
		}


		/// <summary>
		/// 根据搜索条件统计数量
		/// </summary>
		/// <returns>符合搜索条件的记录数</returns>
		public static int CountAll(EmployeeRoleSC sc, WelveNixDBModel.WelveNixDB dbContext)
		{
		   return _CountAll(sc, dbContext);
		}

		/// <summary>
		/// 获取查询条件
		/// </summary>
		protected static Expression<Func<EmployeeRole, bool>> GetCriterion(EmployeeRoleSC sc)
		{
			var result = _GetCriterion(sc);
			return result;
		}

		/// <summary>
		/// 获取排序方式
		/// </summary>
		protected static IQueryable<EmployeeRole> GetOrder(IQueryable<EmployeeRole> list, EmployeeRoleSC sc)
		{
			return _GetOrder(list, sc);
		}

		/// <summary>
		/// 查询单个表实体类
		/// </summary>
		/// <param name="key">主键</param>
		/// <returns>返回单个查询对象（如果key=null 返回对象为null））</returns>
		public static EmployeeRole TryFind(long? key, WelveNixDBModel.WelveNixDB dbContext)
		{
			return _TryFind(key, dbContext);
		}
		#endregion

		#region 数据持久化

		/// <summary>
		/// 持久化数据到数据库中
		/// </summary>
		public override void Create(WelveNixDBModel.WelveNixDB dbContext)
		{
			// With a non-null context this only adds the entity, and the caller's SaveChanges
			// writes it.
			_Create(dbContext);
		}

		/// <summary>
		/// 创建一个新的编号
		/// </summary>
		public static long? NewId(WelveNixDBModel.WelveNixDB dbContext)
		{
			return _NewId(dbContext);
		}

		/// <summary>
		/// 当数据库中存在该数据时，更新数据到数据库中
		/// </summary>
		public override void Update(WelveNixDBModel.WelveNixDB dbContext)
		{
			_Update(dbContext);
		}

		/// <summary>
		/// 创建时时重置默认值
		/// </summary>
		public override void SetDefaultValue(WelveNixDBModel.WelveNixDB dbContext)
		{
			_SetDefaultValue(dbContext);
		}

		/// <summary>
		/// 删除当前的实例对象
		/// </summary>
		public override void Delete(WelveNixDBModel.WelveNixDB dbContext)
		{
			_Delete(dbContext);
		}

		/// <summary>
		/// 逻辑删除当前实例对象
		/// </summary>
		public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDBModel.WelveNixDB dbContext)
		{
			_LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 根据主键值删除对应的数据实例
        /// </summary>
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDBModel.WelveNixDB dbContext)
        {
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 是否存在子集记录（存在子集记录不能删除）
        /// </summary>
        public override void IsHaveSub(WelveNixDBModel.WelveNixDB dbContext)
        {
            _IsHaveSub(dbContext);
        }

        /// <summary>
        /// 做创建或更新时验证是否合法
        /// </summary>
        public override void IsValid(WelveNixDBModel.WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }
		#endregion

		#region 属性
		/// <summary>
		/// 系统角色管理-主键
		/// </summary>
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public long? EmployeeRoleId { get; set; }


		/// <summary>
		/// 角色
		/// </summary>
		public string RoleName { get; set; }


		/// <summary>
		/// 是否系统管理
		/// </summary>
		public bool? IsSystem { get; set; }


		/// <summary>
		/// 排序
		/// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
		public long? SortNO { get; set; }


		/// <summary>
		/// 添加时间
		/// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
		public DateTime? AddTime { get; set; }


		/// <summary>
		/// 更改时间
		/// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
		public DateTime? UpdateTime { get; set; }


		/// <summary>
		/// 删除时间
		/// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
		public DateTime? DeleteTime { get; set; }


		/// <summary>
		/// 枚举名（固定角色）
		/// </summary>
		public string EnumName { get; set; }

		#endregion

		#region 以下代码由工具自动生成，不允许做任何修改
		protected void _SetDefaultValue(WelveNixDBModel.WelveNixDB dbContext)
		{
			// A missing SortNO becomes the highest stored SortNO plus one, or 1 when no row has
			// one. This Max query reads saved rows only, not the context's Local set. AddTime and
			// UpdateTime below default to the local server time, and only when unset.
			if (this.SortNO == null) this.SortNO = (dbContext.EmployeeRole.Max(t=>t.SortNO) ?? 0) + 1;
			if (this.AddTime == null) this.AddTime = DateTime.Now;
			if (this.UpdateTime == null) this.UpdateTime = DateTime.Now;
			// The id is the highest EmployeeRoleId plus one, counting roles added to the context
			// but not yet saved.
			if (this.EmployeeRoleId == null) this.EmployeeRoleId = NewId(dbContext);
		}

		private void _EmployeeRole()
		{
		}
		/// <summary>
		/// Builds one predicate: an OR group of the id array, RoleNameLike and EnumNameLike, ANDed
		/// with DefaultWhere, the exact-match filters and the AddTime range. Example:
		/// EmployeeRoleIdArr {3} with RoleNameLike "adm" matches role 3 or any role whose name
		/// contains "adm", still limited to undeleted rows.
		/// </summary>
		protected static Expression<Func<EmployeeRole, bool>> _GetCriterion(EmployeeRoleSC sc)
		{
			Expression<Func<EmployeeRole, bool>> result = PredicateExtensions.True<EmployeeRole>();
			if (!string.IsNullOrEmpty(sc.RoleNameLike) || (sc.EmployeeRoleIdArr != null && sc.EmployeeRoleIdArr.Length > 0) || !string.IsNullOrEmpty(sc.EnumNameLike) || (sc.EmployeeRoleIdArr != null && sc.EmployeeRoleIdArr.Length > 0))
			{
				// The group starts from False so only the branches added below can make a row
				// match; starting from True would let the OR group match every row.
				Expression<Func<EmployeeRole, bool>> likeResult = PredicateExtensions.False<EmployeeRole>();
				if (sc.EmployeeRoleIdArr != null && sc.EmployeeRoleIdArr.Length > 0)
				{
					likeResult = likeResult.Or(t => sc.EmployeeRoleIdArr.Contains(t.EmployeeRoleId));
				}
				if (!string.IsNullOrEmpty(sc.RoleNameLike))
				{
					likeResult = likeResult.Or(t => t.RoleName.Contains(sc.RoleNameLike));
				}
				if (!string.IsNullOrEmpty(sc.EnumNameLike))
				{
					likeResult = likeResult.Or(t => t.EnumName.Contains(sc.EnumNameLike));
				}
				result = result.And(likeResult);
			}
			// DefaultWhere is set by the search object's constructor and keeps only rows with a
			// null DeleteTime, so logically deleted roles never come back from searches or counts.
			result = result.And(sc.DefaultWhere);
			if (!string.IsNullOrEmpty(sc.RoleName))
			{
				result = result.And(t => t.RoleName == sc.RoleName);
			}
			if (!string.IsNullOrEmpty(sc.RoleName))
			{
				result = result.And(t => t.RoleName == sc.RoleName);
			}
			if (sc.AddTimeBegin != null)
			{
				result = result.And(t => t.AddTime >= sc.AddTimeBegin);
			}
			if (sc.AddTimeEnd != null)
			{
                // The end day counts in full: any time on day D becomes midnight at the start of
                // D+1, and the filter is strictly less than that.
                DateTime TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                result = result.And(t => t.AddTime < TempDate);
            }
			if (!string.IsNullOrEmpty(sc.EnumName))
			{
				result = result.And(t => t.EnumName == sc.EnumName);
			}
			if (!string.IsNullOrEmpty(sc.EnumName))
			{
				result = result.And(t => t.EnumName == sc.EnumName);
			}
			return result;
		}
		protected static IQueryable<EmployeeRole> _SearchAll(EmployeeRoleSC sc, WelveNixDBModel.WelveNixDB dbContext)
		{
			// A null search object means no filters besides DefaultWhere, default ordering and no
			// paging.
			if (sc == null) sc = new EmployeeRoleSC();
			var c = GetCriterion(sc);
            IQueryable<EmployeeRole> list = GetInclude(dbContext.EmployeeRole);
            list = list.Where(c);
            list = GetOrder(list, sc);
			// PageIndex is 1-based: PageSize 20 with PageIndex 3 skips 40 rows and takes 20.
			// Unless both are set, the whole result is returned.
			if (sc.PageSize != null && sc.PageIndex != null)
			{
				list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
			}
			// The query is still deferred, so dbContext must stay open until the caller enumerates
			// it.
			return list;
		}

		protected static IQueryable<EmployeeRole> _GetInclude(IQueryable<EmployeeRole> list)
		{
			// No related entities are included; the query is returned as given.
			return list;
		}
		protected static IQueryable<EmployeeRole> _GetOrder(IQueryable<EmployeeRole> list, EmployeeRoleSC sc)
		{
			// Without a Sort value roles come in descending SortNO; otherwise ordering is left to
			// BaseGetOrder with the search object.
			if (string.IsNullOrEmpty(sc.Sort))
			{
				list = list.OrderByDescending(t => t.SortNO);
			}
			else
			{
				list = BaseGetOrder(list, sc);
			}
			return list;
		}
		/// <summary>
		/// 根据搜索条件查询第一条数据项
		/// </summary>
		/// <returns>返回表实体类的对象每次返回的都是新的对象</returns>
		protected static EmployeeRole _SearchOne(EmployeeRoleSC sc, WelveNixDBModel.WelveNixDB dbContext = null)
		{
			// FirstOrDefault runs inside the using block, so the entity is loaded before the
			// temporary context is disposed.
			if (dbContext == null)
			{
				using (WelveNixDBModel.WelveNixDB tempContext = new WelveNixDBModel.WelveNixDB())
				{
					return _SearchAll(sc, tempContext).FirstOrDefault();
				}
			}
			return _SearchAll(sc, dbContext).FirstOrDefault();
		}


		/// <summary>
		/// 根据搜索条件统计数量
		/// </summary>
		/// <returns>符合搜索条件的记录数</returns>
		protected static int _CountAll(EmployeeRoleSC sc, WelveNixDBModel.WelveNixDB dbContext = null)
		{
		    // Records whether this method opened the context, so the finally block disposes only a
		    // context it owns and never the caller's.
		    bool isNewDbContext = false;
			if (sc == null) sc = new EmployeeRoleSC();
			if (dbContext == null)
			{
				isNewDbContext = true;
				dbContext = new WelveNixDBModel.WelveNixDB();
			}
			try
			{
				var c = GetCriterion(sc);
				int count = dbContext.EmployeeRole.Count(c);
				return count;
			}
			finally
			{
				if (isNewDbContext)
				{
					dbContext.Dispose();
				}
			}
		}
		protected  void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDBModel.WelveNixDB dbContext)
		{
			// Cascading logically deletes the role's PermissionRel_Role_Operate and EmployeeInfo
			// rows through LogicDeleteAll and skips the child check. Without cascade, isCheck
			// makes IsHaveSub throw when children exist, which stops the method before DeleteTime
			// is set.
			if (cascadeDelete)
			{
                Expression<Func<PermissionRel_Role_Operate, bool>> whereExpression0 = PredicateExtensions.True<PermissionRel_Role_Operate>();
				whereExpression0 = whereExpression0.And(t => t.MPRoleId.EmployeeRoleId == this.EmployeeRoleId);
				BaseDB<PermissionRel_Role_Operate, WelveNixDBModel.WelveNixDB>.LogicDeleteAll<EmployeeRole>(this, whereExpression0, dbContext);

				Expression<Func<EmployeeInfo, bool>> whereExpression1 = PredicateExtensions.True<EmployeeInfo>();
                whereExpression1 = whereExpression1.And(t => t.MPEmployeeRoleId.EmployeeRoleId == this.EmployeeRoleId);
                BaseDB<EmployeeInfo, WelveNixDBModel.WelveNixDB>.LogicDeleteAll<EmployeeRole>(this, whereExpression1, dbContext);
			}
			else if (isCheck)
			{
				this.IsHaveSub(dbContext);
			}
            // Stamping DeleteTime is the removal itself, because DefaultWhere filters on it.
            this.DeleteTime = DateTime.Now;
            Update(dbContext);
		}

		/// <summary>
		/// Each child table is counted through its own CountAll with this role's id in an id array.
		/// The first nonzero count throws ExistSubElementsException, with role-operate links
		/// checked before employees.
		/// </summary>
		protected void _IsHaveSub(WelveNixDBModel.WelveNixDB dbContext)
		{
            var roleOperateSC = new PermissionRel_Role_OperateSC()
			{
				RoleIdArr = new long?[] { EmployeeRoleId }
			};
			int roleOperateCount = PermissionRel_Role_Operate.CountAll(roleOperateSC, dbContext);
			if (roleOperateCount > 0) throw new ExistSubElementsException("该管理角色下存在具体内容,不能删除");

            var employeeInfoSC = new EmployeeInfoSC()
            {
                EmployeeRoleIdArr = new long?[] { EmployeeRoleId }
            };
            int employeeInfoCount = EmployeeInfo.CountAll(employeeInfoSC, dbContext);
            if (employeeInfoCount > 0) throw new ExistSubElementsException("该管理角色下存在具体内容,不能删除");
		}
		protected static long? _NewId(WelveNixDBModel.WelveNixDB dbContext = null)
		{
		    bool isNewDbContext = false;
			if (dbContext == null)
			{
				isNewDbContext = true;
				dbContext = new WelveNixDBModel.WelveNixDB();
			}
			try
			{
				// Takes the larger of the highest stored id and the highest id among roles added
				// to this context but not yet saved, then adds one. Example: a stored max of 7 and
				// a pending role with id 9 give 10. An empty table and context give null, read as
				// 0, so the result is 1.
				long id = Convert.ToInt64((new[] { dbContext.EmployeeRole.Max(t => t.EmployeeRoleId), dbContext.EmployeeRole.Local.Max(t => t.EmployeeRoleId) }.Max() ?? 0) + 1);
				return id;
			}
			finally
			{
				if (isNewDbContext)
				{
					dbContext.Dispose();
				}
			}
		}
		protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDBModel.WelveNixDB dbContext)
		{
			// When GetInt64 returns null, or no role has that id, nothing happens and no error is
			// raised.
			var keyValue = DBTypeHelper.GetInt64(key);
			if (keyValue != null)
			{
                var item = EmployeeRole.TryFind(keyValue, dbContext);
                if (item != null)
                {
                    // isCheck is false here, so without cascade the role is stamped deleted
                    // without counting its children.
                    item.LogicDelete(isCheck: false, cascadeDelete: cascadeDelete, dbContext: dbContext);
                }
			}
		}
		protected static EmployeeRole _TryFind(long? key, WelveNixDBModel.WelveNixDB dbContext = null)
		{
		    bool isNewDbContext = false;
			if (dbContext == null)
			{
				isNewDbContext = true;
				dbContext = new WelveNixDBModel.WelveNixDB();
			}
			IQueryable<EmployeeRole> query = EmployeeRole.GetInclude(dbContext.EmployeeRole);
			// A context opened here is disposed right after this query, so the returned role is
			// not tracked by an open context.
			var result = query.FirstOrDefault(t => t.EmployeeRoleId == key);
			if (isNewDbContext)
			{
				dbContext.Dispose();
			}
			return result;
		}
		protected void _Create(WelveNixDBModel.WelveNixDB dbContext)
		{
            // Defaults are set once the context exists, so the id and SortNO are known before the
            // entity is added.
			if (dbContext == null)
			{
				// Only this branch saves, and the using block disposes the context after
				// SaveChanges.
				using (dbContext = new WelveNixDBModel.WelveNixDB())
				{
					SetDefaultValue(dbContext);
					dbContext.EmployeeRole.Add(this);
					dbContext.SaveChanges();
				}
			}
			else
			{
				SetDefaultValue(dbContext);
				dbContext.EmployeeRole.Add(this);
			}
		}
		protected void _Update(WelveNixDBModel.WelveNixDB dbContext)
		{
		}
		protected void _Delete(WelveNixDBModel.WelveNixDB dbContext)
		{
			// When the base IsLogicDelete flag is set, deletion becomes a cascading logical delete
			// with no child check.
			if (this.IsLogicDelete)
			{
			    this.LogicDelete(isCheck: false, cascadeDelete: true, dbContext: dbContext);
			}
			else
			{
				// This only marks the entity; the row is removed at the caller's next SaveChanges.
				dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
			}
		}
        protected void _IsValid(WelveNixDBModel.WelveNixDB dbContext)
		{
		}
		#endregion
	}
}
#pragma warning restore 1591
