/*
 * Maps the EmployeeState table with the same search, count, lookup, create and delete methods as
 * the role entity, driven by an EmployeeStateSC. A search ANDs an optional OR group of ids and a
 * name substring with an exact-name filter. Results are ordered by descending id unless a Sort is
 * given, and paged when both PageSize and PageIndex are set. The table has no delete stamp, so
 * every delete path that completes ends by marking the entity Deleted, which takes effect at the
 * next SaveChanges. A logical delete can first cascade to EmployeeInfo rows, or refuse when such
 * rows exist.
 */
#pragma warning disable 1591

namespace WelveNix.DBModel.Employee
{

	using LansumCommon;
	using WelveNixDBModel = WelveNix.DBModel;
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Linq;
	using System.Linq.Expressions;

   
	[Table("[EmployeeState]")]
	public partial class EmployeeState : BaseDB<EmployeeState, WelveNixDBModel.WelveNixDB>
	{
		#region 构造函数
		/// <summary>
		/// Copied into the base IsAllowCascadeDelete by the constructor, after the _EmployeeState
		/// hook runs.
		/// </summary>
		private bool _IsAllowCascadeDelete = false;
		/// <summary>
		/// 构造函数
		/// </summary>
		public EmployeeState() : base()
		{
            _EmployeeState();
			this.IsAllowCascadeDelete = _IsAllowCascadeDelete;
		}
		#endregion

		#region 查询操作

		/// <summary>
		/// 根据搜索条件查询所有符合条件的数据list(返回IList格式)
		/// </summary>
		/// <param name="sc">搜索对象</param>
		/// <param name="dbContext">数据库操作实例类</param>
		public static IList<EmployeeState> SearchAll(EmployeeStateSC sc, WelveNixDBModel.WelveNixDB dbContext)
		{
			// ToArray loads the rows while dbContext is in use, so the caller gets materialized
			// states.
			return _SearchAll(sc, dbContext).ToArray();
		}

		/// <summary>
		/// 当查询对象中存在外键对象时执行的包含查询链接
		/// </summary>
		/// <remarks>仅当查询对象中存在外键对象时，使用该方法包含（build.xml文件中外键配置 EmployeeState)</remarks>
		public static IQueryable<EmployeeState> GetInclude(IQueryable<EmployeeState> list)
		{

			return _GetInclude(list);
		}

		/// <summary>
		/// 根据搜索条件查询第一条数据项
		/// </summary>
		/// <returns>返回表实体类的对象每次返回的都是新的对象</returns>
		public static EmployeeState SearchOne(EmployeeStateSC sc, WelveNixDBModel.WelveNixDB dbContext)
		{
			return _SearchOne(sc, dbContext);
		}


		/// <summary>
		/// 根据搜索条件统计数量
		/// </summary>
		/// <returns>符合搜索条件的记录数</returns>
		public static int CountAll(EmployeeStateSC sc, WelveNixDBModel.WelveNixDB dbContext)
		{
		   return _CountAll(sc, dbContext);
		}

		/// <summary>
		/// 获取查询条件
		/// </summary>
		protected static Expression<Func<EmployeeState, bool>> GetCriterion(EmployeeStateSC sc)
		{
			var result = _GetCriterion(sc);
			return result;
		}

		/// <summary>
		/// 获取排序方式
		/// </summary>
		protected static IQueryable<EmployeeState> GetOrder(IQueryable<EmployeeState> list, EmployeeStateSC sc)
		{
			return _GetOrder(list, sc);
		}

		/// <summary>
		/// 查询单个表实体类
		/// </summary>
		/// <param name="key">主键</param>
		/// <returns>返回单个查询对象（如果key=null 返回对象为null））</returns>
		public static EmployeeState TryFind(long? key, WelveNixDBModel.WelveNixDB dbContext)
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
			// With a non-null context the entity is only added, and the caller's SaveChanges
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
		/// 员工状态ID（主键正常，禁用）
		/// </summary>
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public long? EmployeeStateId { get; set; }


		/// <summary>
		/// 员工状态名
		/// </summary>
		public string EmployeeStateName { get; set; }


		/// <summary>
		/// 枚举名（固定名称）
		/// </summary>
		public string EnumName { get; set; }

		#endregion

		#region 以下代码由工具自动生成，不允许做任何修改
		protected void _SetDefaultValue(WelveNixDBModel.WelveNixDB dbContext)
		{
			// Only the id gets a default: the highest stored EmployeeStateId plus one, or 1 on an
			// empty table. Rows added to the context but not yet saved count too.
			if (this.EmployeeStateId == null) this.EmployeeStateId = NewId(dbContext);
		}

		private void _EmployeeState()
		{
		}
		/// <summary>
		/// No DefaultWhere is ANDed here, because EmployeeStateSC defines none, so every state row
		/// can match. Example: EmployeeStateIdArr {1, 2} with EmployeeStateNameLike "dis" matches
		/// states 1 and 2, plus any state whose name contains that text.
		/// </summary>
		protected static Expression<Func<EmployeeState, bool>> _GetCriterion(EmployeeStateSC sc)
		{
			Expression<Func<EmployeeState, bool>> result = PredicateExtensions.True<EmployeeState>();
			if (!string.IsNullOrEmpty(sc.EmployeeStateNameLike) || (sc.EmployeeStateIdArr != null && sc.EmployeeStateIdArr.Length > 0))
			{
				// Starting from False means only the branches added below can make a row match.
				Expression<Func<EmployeeState, bool>> likeResult = PredicateExtensions.False<EmployeeState>();
				if (sc.EmployeeStateIdArr != null && sc.EmployeeStateIdArr.Length > 0)
				{
					likeResult = likeResult.Or(t => sc.EmployeeStateIdArr.Contains(t.EmployeeStateId));
				}
				if (!string.IsNullOrEmpty(sc.EmployeeStateNameLike))
				{
					likeResult = likeResult.Or(t => t.EmployeeStateName.Contains(sc.EmployeeStateNameLike));
				}
				result = result.And(likeResult);
			}
			if (!string.IsNullOrEmpty(sc.EmployeeStateName))
			{
				result = result.And(t => t.EmployeeStateName == sc.EmployeeStateName);
			}
			if (!string.IsNullOrEmpty(sc.EmployeeStateName))
			{
				result = result.And(t => t.EmployeeStateName == sc.EmployeeStateName);
			}
			return result;
		}
		protected static IQueryable<EmployeeState> _SearchAll(EmployeeStateSC sc, WelveNixDBModel.WelveNixDB dbContext)
		{
			// A null search object gives every state, in default order and unpaged.
			if (sc == null) sc = new EmployeeStateSC();
			var c = GetCriterion(sc);
            IQueryable<EmployeeState> list = GetInclude(dbContext.EmployeeState);
            list = list.Where(c);
            list = GetOrder(list, sc);
			if (sc.PageSize != null && sc.PageIndex != null)
			{
				// PageIndex is 1-based: PageIndex 1 with PageSize 10 skips 0 rows and takes 10.
				list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
			}
			// Still a deferred query; it runs when the caller enumerates it, so the context must
			// be open then.
			return list;
		}

		protected static IQueryable<EmployeeState> _GetInclude(IQueryable<EmployeeState> list)
		{
			return list;
		}
		protected static IQueryable<EmployeeState> _GetOrder(IQueryable<EmployeeState> list, EmployeeStateSC sc)
		{
			// With no Sort value the highest ids come first; otherwise BaseGetOrder applies the
			// search object's ordering.
			if (string.IsNullOrEmpty(sc.Sort))
			{
				list = list.OrderByDescending(t => t.EmployeeStateId);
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
		protected static EmployeeState _SearchOne(EmployeeStateSC sc, WelveNixDBModel.WelveNixDB dbContext = null)
		{
			if (dbContext == null)
			{
				using (WelveNixDBModel.WelveNixDB tempContext = new WelveNixDBModel.WelveNixDB())
				{
					// FirstOrDefault runs before the using block disposes the temporary context.
					return _SearchAll(sc, tempContext).FirstOrDefault();
				}
			}
			return _SearchAll(sc, dbContext).FirstOrDefault();
		}


		/// <summary>
		/// 根据搜索条件统计数量
		/// </summary>
		/// <returns>符合搜索条件的记录数</returns>
		protected static int _CountAll(EmployeeStateSC sc, WelveNixDBModel.WelveNixDB dbContext = null)
		{
		    // Only a context opened here is disposed in the finally block; a caller's context
		    // stays open.
		    bool isNewDbContext = false;
			if (sc == null) sc = new EmployeeStateSC();
			if (dbContext == null)
			{
				isNewDbContext = true;
				dbContext = new WelveNixDBModel.WelveNixDB();
			}
			try
			{
				var c = GetCriterion(sc);
				int count = dbContext.EmployeeState.Count(c);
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
			// Cascading logically deletes the EmployeeInfo rows of this state through
			// LogicDeleteAll and skips the check. Otherwise isCheck runs IsHaveSub, which throws
			// before the entity is marked when employees still use the state.
			if (cascadeDelete)
			{

				Expression<Func<EmployeeInfo, bool>> whereExpression0 = PredicateExtensions.True<EmployeeInfo>();
				whereExpression0 = whereExpression0.And(t => t.MPEmployeeStateId.EmployeeStateId == this.EmployeeStateId);
				BaseDB<EmployeeInfo, WelveNixDBModel.WelveNixDB>.LogicDeleteAll<EmployeeState>(this, whereExpression0, dbContext);
			}
			else if (isCheck)
			{
				this.IsHaveSub(dbContext);
			}
			// The row has no DeleteTime, so it is removed.
			dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
		}

		protected void _IsHaveSub(WelveNixDBModel.WelveNixDB dbContext)
		{

			// Counts EmployeeInfo rows carrying this state id through EmployeeInfo.CountAll, and
			// throws ExistSubElementsException when any exist.
			var employeeInfoSC = new EmployeeInfoSC()
			{
				EmployeeStateIdArr = new long?[] { EmployeeStateId }
			};
			int employeeInfoCount = EmployeeInfo.CountAll(employeeInfoSC, dbContext);
			if (employeeInfoCount > 0) throw new ExistSubElementsException("该员工状态下存在具体内容,不能删除");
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
				// Takes the highest id from both the stored rows and the context's unsaved Local
				// entries, then adds one. Example: a stored max of 2 with nothing pending gives 3;
				// with a pending state of id 5 the result is 6.
				long id = Convert.ToInt64((new[] { dbContext.EmployeeState.Max(t => t.EmployeeStateId), dbContext.EmployeeState.Local.Max(t => t.EmployeeStateId) }.Max() ?? 0) + 1);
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
			// When GetInt64 returns null, or no state has that id, nothing happens.
			var keyValue = DBTypeHelper.GetInt64(key);
			if (keyValue != null)
			{
                var item = EmployeeState.TryFind(keyValue, dbContext);
                if (item != null)
                {
                    // With isCheck false and no cascade, the state is marked Deleted without
                    // counting its employees.
                    item.LogicDelete(isCheck: false, cascadeDelete: cascadeDelete, dbContext: dbContext);
                }
			}
		}
		protected static EmployeeState _TryFind(long? key, WelveNixDBModel.WelveNixDB dbContext = null)
		{
		    bool isNewDbContext = false;
			if (dbContext == null)
			{
				isNewDbContext = true;
				dbContext = new WelveNixDBModel.WelveNixDB();
			}
			IQueryable<EmployeeState> query = EmployeeState.GetInclude(dbContext.EmployeeState);
			// A context opened here is disposed right after this query, so the result is not
			// tracked by an open context.
			var result = query.FirstOrDefault(t => t.EmployeeStateId == key);
			if (isNewDbContext)
			{
				dbContext.Dispose();
			}
			return result;
		}
		protected void _Create(WelveNixDBModel.WelveNixDB dbContext)
		{
            // Defaults run before the null check. With a null context, NewId opens and disposes
            // its own context for the id lookup.
            this.SetDefaultValue(dbContext);
			if (dbContext == null)
			{
				// Only this branch saves, inside a context that is disposed afterwards.
				using (dbContext = new WelveNixDBModel.WelveNixDB())
				{
					dbContext.EmployeeState.Add(this);
					dbContext.SaveChanges();
				}
			}
			else
			{
				dbContext.EmployeeState.Add(this);
			}
		}
		protected void _Update(WelveNixDBModel.WelveNixDB dbContext)
		{
		}
		protected void _Delete(WelveNixDBModel.WelveNixDB dbContext)
		{
			// Both branches end with the entity marked Deleted; the logical branch first cascades
			// to EmployeeInfo rows.
			if (this.IsLogicDelete)
			{
			    this.LogicDelete(isCheck: false, cascadeDelete: true, dbContext: dbContext);
			}
			else
			{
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
