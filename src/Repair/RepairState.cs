/*
 * Maps repair-state rows, each a name plus an enum name, to the RepairState table. It gives
 * WelveNixDB-based search, count, create and delete helpers, where public statics call protected
 * underscore methods. Searches combine an ORed id-or-text group with exact-match filters, order by
 * id descending by default, and optionally page. Deleting a state can either pass the RepairInfo
 * rows that point to it on for cascade deletion or, when checked, refuse while any exist. Writes
 * only change the passed context unless Create runs without one.
 */
namespace WelveNix.DBModel.Repair
{
	using System;
	using System.Data;
	using System.Data.Entity;
	using System.Collections;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using LansumCommon;

	/// <summary>
	/// superClass=BaseDB维修状态
	/// </summary>
	[Table("[RepairState]")]
	public class RepairState : BaseDB<RepairState,WelveNixDB>
	{
		/// <summary>
		/// Copied into the inherited IsAllowCascadeDelete by the constructor.
		/// </summary>
		private bool _IsAllowCascadeDelete = false;

		public RepairState()
		{
			this._RepairState();


			this.IsAllowCascadeDelete = this._IsAllowCascadeDelete;
		}


		/// <summary>
		/// function=SearchAll(RepairStateSC sc,WelveNixDB dbContext)
		/// functionNote=查询维修状态集合
		/// </summary>
		public static IList<RepairState> SearchAll(RepairStateSC sc,WelveNixDB dbContext)
		{
			// Materializes with ToArray while the caller's context is still alive.
			return _SearchAll(sc, dbContext).ToArray();

		}


		/// <summary>
		/// function=GetInclude(IQueryable&lt;RepairState&gt; list)
		/// functionNote=查询维修状态集合2
		/// </summary>
		public static IQueryable<RepairState> GetInclude(IQueryable<RepairState> list)
		{
			return _GetInclude(list);
		}

		/// <summary>
		/// function=SearchOne(RepairStateSC sc,WelveNixDB dbContext)
		/// functionNote=查询维修状态单个
		/// </summary>
		public static RepairState SearchOne(RepairStateSC sc,WelveNixDB dbContext)
		{
			return _SearchOne(sc, dbContext);
		}

		/// <summary>
		/// function=CountAll(RepairStateSC sc,WelveNixDB dbContext)
		/// functionNote=统计维修状态数量
		/// </summary>
		public static int CountAll(RepairStateSC sc,WelveNixDB dbContext)
		{
			return _CountAll(sc, dbContext);
		}


		/// <summary>
		/// function=GetCriterion(RepairStateSC sc)
		/// functionNote=得到维修状态的过滤条件
		/// </summary>
		protected static Expression<Func<RepairState, bool>> GetCriterion(RepairStateSC sc)
		{
			var PredicateFilter = _GetCriterion(sc);
			return PredicateFilter;
		}


		/// <summary>
		/// function=GetOrder(IQueryable&lt;RepairState&gt; list, RepairStateSC sc)
		/// functionNote=得到维修状态的排序
		/// </summary>
		protected static IQueryable<RepairState> GetOrder(IQueryable<RepairState> list, RepairStateSC sc)
		{
			return _GetOrder(list, sc);
		}


		/// <summary>
		/// function=TryFind(long? key,WelveNixDB dbContext)
		/// functionNote=查询某个维修状态
		/// </summary>
		public static RepairState TryFind(long? key,WelveNixDB dbContext)
		{
			return _TryFind(key, dbContext);
		}

		/// <summary>
		/// function=Create(WelveNixDB dbContext)
		/// functionNote=create one RepairState
		/// </summary>
		public override void Create(WelveNixDB dbContext)
		{
			_Create(dbContext);
		}



		/// <summary>
		/// function=NewId(WelveNixDB dbContext)
		/// </summary>
		public static long? NewId(WelveNixDB dbContext)
		{
			return _NewId(dbContext);
		}

		/// <summary>
		/// function=Update(WelveNixDB dbContext)
		/// functionNote=update one RepairState
		/// </summary>
		public override void Update(WelveNixDB dbContext)
		{
			this._Update(dbContext);
		}

		/// <summary>
		/// function=SetDefaultValue(WelveNixDB dbContext)
		/// functionNote=set default value
		/// </summary>
		public override void SetDefaultValue(WelveNixDB dbContext)
		{
			this._SetDefaultValue(dbContext);
		}

		/// <summary>
		/// function=Delete(WelveNixDB dbContext)
		/// </summary>
		public override void Delete(WelveNixDB dbContext)
		{
			this._Delete(dbContext);
		}

		/// <summary>
		/// function=LogicDelete(bool isCheck,bool cascadeDelete,WelveNixDB dbContext)
		/// functionNote=logicDelete RepairState
		/// </summary>
		public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
		{
			this._LogicDelete(isCheck, cascadeDelete, dbContext);
		}

		/// <summary>
		/// function=DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
		/// </summary>
		public static void DeleteByPrimaryKey(string key,bool cascadeDelete, WelveNixDB dbContext)
		{
			_DeleteByPrimaryKey(key, cascadeDelete, dbContext);
		}
		/// <summary>
		/// function=IsHaveSub(WelveNixDB dbContext)
		/// </summary>
		public override void IsHaveSub(WelveNixDB dbContext)
		{
			this._IsHaveSub(dbContext);
		}

		/// <summary>
		/// function=IsValid(WelveNixDB dbContext)
		/// </summary>
		public override void IsValid(WelveNixDB dbContext)
		{
			this._IsValid(dbContext);
		}

		#region properties
		/// <summary>
		/// Assigned in code: SetDefaultValue fills it from NewId when null.
		/// </summary>
		[Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
		public long? RepairStateId { get; set; }


		public String RepairStateName { get; set; }


		public String EnumName { get; set; }

		protected void _SetDefaultValue(WelveNixDB dbContext)
		{
			// Only the key is defaulted, and an id set beforehand is kept.
			RepairStateId = this.RepairStateId ?? NewId(dbContext);
		}
		#endregion

		private void _RepairState()
		{

		}

		/// <summary>
		/// 得到维修状态检索条件
		/// </summary>
		protected static Expression<Func<RepairState, bool>> _GetCriterion(RepairStateSC sc)
		{
			var PredicateFilter = PredicateExtensions.True<RepairState>();
			// The group is built only when a non-empty id array or either Like text is given. Its
			// parts are ORed: ids {3} with name text "wait" match id 3 or any name containing
			// "wait". An empty id array is ignored here instead of matching nothing.
			if(!String.IsNullOrEmpty(sc.RepairStateNameLike) || (sc.RepairStateIdArr != null && sc.RepairStateIdArr.Length > 0) || !String.IsNullOrEmpty(sc.EnumNameLike) || (sc.RepairStateIdArr != null && sc.RepairStateIdArr.Length > 0))
			{
				// Starts false, so ORing only the supplied parts matches exactly when one of them
				// holds.
				var TermFilterLike = PredicateExtensions.False<RepairState>();
				if(sc.RepairStateIdArr != null && sc.RepairStateIdArr.Length > 0)
				{
					TermFilterLike = TermFilterLike.Or(t => sc.RepairStateIdArr.Contains(t.RepairStateId)); 
				}
				if(!String.IsNullOrEmpty(sc.RepairStateNameLike))
				{
					TermFilterLike = TermFilterLike.Or(t => t.RepairStateName.Contains(sc.RepairStateNameLike)); 
				}
				if(!String.IsNullOrEmpty(sc.EnumNameLike))
				{
					TermFilterLike = TermFilterLike.Or(t => t.EnumName.Contains(sc.EnumNameLike)); 
				}
				PredicateFilter = PredicateFilter.And(TermFilterLike);
			}
			
			// Exact-match filters are ANDed onto the group above, so a row must satisfy both.
			if(!string.IsNullOrEmpty(sc.RepairStateName))
			{
				PredicateFilter = PredicateFilter.And(t => t.RepairStateName == sc.RepairStateName);
			}
			if(!string.IsNullOrEmpty(sc.RepairStateName))
			{
				PredicateFilter = PredicateFilter.And(t => t.RepairStateName == sc.RepairStateName);
			}
			// EnumName works the same way: exact equality, applied only when the text is
			// non-empty.
			if(!string.IsNullOrEmpty(sc.EnumName))
			{
				PredicateFilter = PredicateFilter.And(t => t.EnumName == sc.EnumName);
			}
			if(!string.IsNullOrEmpty(sc.EnumName))
			{
				PredicateFilter = PredicateFilter.And(t => t.EnumName == sc.EnumName);
			}
			return PredicateFilter;
		}

		/// <summary>
		/// 查询维修状态集合
		/// </summary>
		protected static IQueryable<RepairState> _SearchAll(RepairStateSC sc, WelveNixDB dbContext)
		{
			// A null SC means no filters, default order and no paging.
			if (sc == null)
			{
			    sc = new RepairStateSC();
			}

			var exp = GetCriterion(sc);
            // _GetInclude adds nothing, since this entity has no navigation properties.
            var list = GetInclude(dbContext.RepairState);
			list = list.Where(exp);
			list = GetOrder(list, sc);
			
            // Paging is 1-based and follows ordering: PageIndex 2 with PageSize 10 skips 10 rows
            // and takes 10. Both values must be set.
            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
               list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            return list;
		}

		/// <summary>
		/// 把需要的父类引用都包含进来,需手动添加
		/// </summary>
		protected static IQueryable<RepairState> _GetInclude(IQueryable<RepairState> list)
		{
			return list;
		}

		/// <summary>
		/// 得到维修状态的排序条件
		/// </summary>
		protected static IQueryable<RepairState> _GetOrder(IQueryable<RepairState> list, RepairStateSC sc)
		{
			if (string.IsNullOrEmpty(sc.Sort))
			{
				// Default order is highest id first, which with NewId-assigned ids puts the latest
				// created first.
				list = list.OrderByDescending(t => t.RepairStateId); 
			}
			else
			{
				list = BaseGetOrder(list, sc);
			}
			return list;
		}

		/// <summary>
		/// 查询某个维修状态
		/// </summary>
		protected static RepairState _SearchOne(RepairStateSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // The row is read before the temporary context is disposed.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            var model = _SearchAll(sc, dbContext).FirstOrDefault();
            return model;
        }

		/// <summary>
		/// 统计维修状态数量
		/// </summary>
		protected static int _CountAll(RepairStateSC sc, WelveNixDB dbContext = null)
		{
			// flag marks a context created here, which finally disposes; a caller's context is
			// left open.
			var flag = false;
            if (sc == null)
			{
				sc = new RepairStateSC();
            }

			if(dbContext == null)
			{
				flag = true;
			    dbContext = new WelveNixDB();
            }
			try
			{
				var exp = GetCriterion(sc);
				// Uses only the predicate, so the SC's paging and sort do not change the count.
				var count = dbContext.RepairState.Count(exp);
				return count;
			}
			finally
			{
			    if (flag)
			    {
			        dbContext.Dispose();
			    }
            }
		}


		/// <summary>
		/// function=LogicDelete(bool isCheck,bool cascadeDelete,WelveNixDB dbContext)
		/// functionNote=logicDelete RepairState
		/// </summary>
		protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
		{
			// With cascade, the RepairInfo rows whose MPRepairStateId points to this state are
			// selected by predicate and handed, with this state, to LogicDeleteAll of BaseDB for
			// RepairInfo. Otherwise isCheck runs _IsHaveSub, which can throw before anything is
			// marked.
			if (cascadeDelete)
			{
				//级联删除逻辑删
                var exp = PredicateExtensions.True<RepairInfo>();
                exp = exp.And(t => t.MPRepairStateId.RepairStateId == this.RepairStateId);
				BaseDB<RepairInfo, WelveNixDB>.LogicDeleteAll<RepairState>(this, exp, dbContext);
			}
			else if (isCheck)
			{
				this.IsHaveSub(dbContext);
			}
			// Reached only if the check did not throw; the state row is removed when the caller
			// saves.
			dbContext.Entry(this).State = EntityState.Deleted;
		}
		/// <summary>
		/// function=IsHaveSub(WelveNixDB dbContext)
		/// </summary>
		protected void _IsHaveSub(WelveNixDB dbContext)
		{
			// Counts RepairInfo rows by RepairStateIdArr on the same context. Any count above zero
			// throws ExistSubElementsException, which stops the delete.
			var SCRepairInfo = new RepairInfoSC { RepairStateIdArr = new long?[] { this.RepairStateId } };
			var RepairInfoCount = RepairInfo.CountAll(SCRepairInfo, dbContext);
			if (RepairInfoCount > 0)
			{
				throw new ExistSubElementsException("该维修状态下存在具体内容,不能删除");
			}
		}

        /// <summary>
		/// function=_NewId(WelveNixDB dbContext = null)
		/// </summary>
		protected static long? _NewId(WelveNixDB dbContext = null)
		{
			var flag = false;
			if (dbContext == null)
			{
				flag = true;
				dbContext = new WelveNixDB();
			}
            try
			{
                // The larger of the saved and tracked maxima, plus one. An empty table and an
                // empty tracker give 1; a saved maximum of 4 with an unsaved 5 in the context
                // gives 6.
                long maxId = new[] { dbContext.RepairState.Max(t => t.RepairStateId), dbContext.RepairState.Local.Max(t => t.RepairStateId) }.Max()??0;
                return Convert.ToInt64(maxId + 1);
			}
			finally
			{
				if (flag)
				{
					dbContext.Dispose();
				}
			}
		}

		/// <summary>
		/// DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
		/// </summary>
		protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
		{
			// Unparsable keys and missing rows end silently. isCheck is passed as false below, so
			// no child count is taken before the state is marked.
			var id = DBTypeHelper.GetInt64(key);
			if (id.HasValue)
			{
				RepairState model = TryFind(id, dbContext);
				if (model != null)
				{
					model.LogicDelete(false, cascadeDelete, dbContext);
				}
			}
		}


		/// <summary>
        /// 查询某个维修状态
        /// </summary>
		protected static RepairState _TryFind(long? key, WelveNixDB dbContext = null)
        {
			var flag = false;
			if (dbContext == null)
			{
				flag = true;
				dbContext = new WelveNixDB();
			}
			// No Include is needed; an owned context is disposed right after the lookup.
			var model = GetInclude(dbContext.RepairState).FirstOrDefault(t => t.RepairStateId == key);
            if (flag)
			{
				dbContext.Dispose();
			}
			return model;
        }

		/// <summary>
		/// function=Create(WelveNixDB dbContext)
		/// </summary>
		protected void _Create(WelveNixDB dbContext)
		{
			// SetDefaultValue runs first. With a null context, the id therefore comes from a
			// temporary context opened by NewId, and a second context then does the insert.
			SetDefaultValue(dbContext);
			if (dbContext == null)
			{
				// Saves immediately when no context is passed; otherwise the Add waits for the
				// caller's SaveChanges.
				using (dbContext = new WelveNixDB())
				{
					dbContext.RepairState.Add(this);
					dbContext.SaveChanges();
				}
			}
			else
			{
				dbContext.RepairState.Add(this);
			}
		}

		/// <summary>
		/// function=Update(WelveNixDB dbContext)
		/// </summary>
		protected void _Update(WelveNixDB dbContext)
		{
			
		}

		/// <summary>
		/// function=Delete(WelveNixDB dbContext)
		/// </summary>
		protected void _Delete(WelveNixDB dbContext)
		{
			// When the base IsLogicDelete is set, this routes to LogicDelete with cascade on,
			// which also passes the referencing RepairInfo rows on; otherwise only this row is
			// marked deleted.
			if (this.IsLogicDelete)
			{
				LogicDelete(false, true, dbContext);
			}
			else
			{
				dbContext.Entry(this).State = EntityState.Deleted;
			}
		}

		/// <summary>
		/// function=IsValid(WelveNixDB dbContext)
		/// </summary>
		protected void _IsValid(WelveNixDB dbContext)
		{
			
		}
	}



	/// <summary>
	/// 维修状态设计器SC
	/// </summary>	
	public class RepairStateSC : RepairStateDesignerSC
	{
		public RepairStateSC()
		{
		}
	}

		/// <summary>
	/// 维修状态设计器SC
	/// </summary>
	public class RepairStateDesignerSC : BaseSC
	{
		
		/// <summary>
		/// Matched against RepairStateId inside the ORed group; null or empty means no id
		/// condition.
		/// </summary>
		public virtual long? [] RepairStateIdArr { get; set; }
	
		
		
		/// <summary>
		/// Exact match, unlike RepairStateNameLike, which is a substring test ORed with the id
		/// array and EnumNameLike.
		/// </summary>
		public virtual string RepairStateName { get; set; }
		
		public virtual string RepairStateNameLike { get; set; }
	
		
		
		public virtual string EnumName { get; set; }
		
		public virtual string EnumNameLike { get; set; }
	

		public RepairStateDesignerSC()
		{
		}
	}

}
