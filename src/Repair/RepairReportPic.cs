/*
 * Maps photo-URL rows to the RepairReportPic table and wraps their queries and writes for a
 * WelveNixDB context. Each photo is linked through RepairInfoId to a RepairInfo. Public statics
 * forward to protected underscore methods. A search builds a predicate from a RepairReportPicSC,
 * eagerly loads the parent, orders the rows and optionally pages them. Writes only add or mark
 * entries on the passed context, so the caller must call SaveChanges; the exception is Create with
 * a null context, which saves through its own. Ids are not generated by the database:
 * SetDefaultValue fills them from the highest stored or tracked id.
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
	/// superClass=BaseDB照片url集合
	/// </summary>
	[Table("[RepairReportPic]")]
	public class RepairReportPic : BaseDB<RepairReportPic,WelveNixDB>
	{
		/// <summary>
		/// Copied into the inherited IsAllowCascadeDelete by the constructor, so new instances
		/// start with it off.
		/// </summary>
		private bool _IsAllowCascadeDelete = false;

		public RepairReportPic()
		{
			this._RepairReportPic();


			this.IsAllowCascadeDelete = this._IsAllowCascadeDelete;
		}


		/// <summary>
		/// function=SearchAll(RepairReportPicSC sc,WelveNixDB dbContext)
		/// functionNote=查询照片url集合集合
		/// </summary>
		public static IList<RepairReportPic> SearchAll(RepairReportPicSC sc,WelveNixDB dbContext)
		{
			// ToArray runs the query now, while the caller's context is still alive; the
			// IQueryable from _SearchAll would otherwise execute only when enumerated.
			return _SearchAll(sc, dbContext).ToArray();

		}


		/// <summary>
		/// function=GetInclude(IQueryable&lt;RepairReportPic&gt; list)
		/// functionNote=查询照片url集合集合2
		/// </summary>
		public static IQueryable<RepairReportPic> GetInclude(IQueryable<RepairReportPic> list)
		{
			return _GetInclude(list);
		}

		/// <summary>
		/// function=SearchOne(RepairReportPicSC sc,WelveNixDB dbContext)
		/// functionNote=查询照片url集合单个
		/// </summary>
		public static RepairReportPic SearchOne(RepairReportPicSC sc,WelveNixDB dbContext)
		{
			return _SearchOne(sc, dbContext);
		}

		/// <summary>
		/// function=CountAll(RepairReportPicSC sc,WelveNixDB dbContext)
		/// functionNote=统计照片url集合数量
		/// </summary>
		public static int CountAll(RepairReportPicSC sc,WelveNixDB dbContext)
		{
			return _CountAll(sc, dbContext);
		}


		/// <summary>
		/// function=GetCriterion(RepairReportPicSC sc)
		/// functionNote=得到照片url集合的过滤条件
		/// </summary>
		protected static Expression<Func<RepairReportPic, bool>> GetCriterion(RepairReportPicSC sc)
		{
			var PredicateFilter = _GetCriterion(sc);
			return PredicateFilter;
		}


		/// <summary>
		/// function=GetOrder(IQueryable&lt;RepairReportPic&gt; list, RepairReportPicSC sc)
		/// functionNote=得到照片url集合的排序
		/// </summary>
		protected static IQueryable<RepairReportPic> GetOrder(IQueryable<RepairReportPic> list, RepairReportPicSC sc)
		{
			return _GetOrder(list, sc);
		}


		/// <summary>
		/// function=TryFind(long? key,WelveNixDB dbContext)
		/// functionNote=查询某个照片url集合
		/// </summary>
		public static RepairReportPic TryFind(long? key,WelveNixDB dbContext)
		{
			return _TryFind(key, dbContext);
		}

		/// <summary>
		/// function=Create(WelveNixDB dbContext)
		/// functionNote=create one RepairReportPic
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
		/// functionNote=update one RepairReportPic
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
		/// functionNote=logicDelete RepairReportPic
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
		#region Relational properties

		/// <summary>
		/// 非唯一索引, 创建外键
		/// </summary>
		[ForeignKey("RepairInfoId")]
		public RepairInfo MPRepairInfoId
		{ get; set; }
		/// <summary>
		/// Not stored, and itself skipped by JSON and XML output. Its name follows the
		/// XmlSerializer pattern in which a property called XSpecified decides whether X is
		/// written. The constructor sets it to true.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore, System.Xml.Serialization.XmlIgnore, NotMapped]
		public bool MPRepairInfoIdSpecified { get; set; }
		#endregion

		#region properties
		/// <summary>
		/// The key is assigned in code, not by the database: Create calls SetDefaultValue, which
		/// takes NewId when the key is still null.
		/// </summary>
		[Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
		public long? RepairReportPicId { get; set; }

		/// <summary>
		/// Foreign key column that the ForeignKey attribute on MPRepairInfoId names.
		/// </summary>
		public long? RepairInfoId { get; set; }


		public String ImgUrl { get; set; }


		/// <summary>
		/// Read and written as JSON through the DateTimeJsonConvert converter instead of the
		/// default date handling.
		/// </summary>
		[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.DateTimeJsonConvert))]
		public DateTime? AddTime { get; set; }

		protected void _SetDefaultValue(WelveNixDB dbContext)
		{
			 // A value set beforehand is kept; otherwise the local current time is stamped. This
			 // value also drives the default newest-first order.
			 AddTime = AddTime ?? DateTime.Now;
			// Runs from _Create before Add, so the id comes from NewId against the same context,
			// or against a temporary one when the context is null.
			RepairReportPicId = this.RepairReportPicId ?? NewId(dbContext);
		}
		#endregion

		private void _RepairReportPic()
		{
			MPRepairInfoIdSpecified = true;
			
		}

		/// <summary>
		/// 得到照片url集合检索条件
		/// </summary>
		protected static Expression<Func<RepairReportPic, bool>> _GetCriterion(RepairReportPicSC sc)
		{
			// Starts from an always-true predicate and ANDs each filter whose field is set, so an
			// empty SC matches every row.
			var PredicateFilter = PredicateExtensions.True<RepairReportPic>();
			if(!String.IsNullOrEmpty(sc.MPRepairInfoIdRepairTitleLike))
			{
				var TermRepairInfoId = PredicateExtensions.False<RepairReportPic>();
				// The same text is tried both as a list of parent ids and as a title substring.
				// The two tests are ORed, so a row matches if either holds.
				var TempArr = TypeHelper.GetArr<long?>(sc.MPRepairInfoIdRepairTitleLike);
				TermRepairInfoId = TermRepairInfoId.Or(t => TempArr.Contains(t.MPRepairInfoId.RepairInfoId));
				TermRepairInfoId = TermRepairInfoId.Or(t => t.MPRepairInfoId.RepairTitle.Contains(sc.MPRepairInfoIdRepairTitleLike));
				PredicateFilter = PredicateFilter.And(TermRepairInfoId);
			}
			// Only null skips this filter; a non-null empty array matches no rows, because
			// Contains on it is false for every row.
			if(sc.RepairReportPicIdArr != null)
			{
				PredicateFilter = PredicateFilter.And(t => sc.RepairReportPicIdArr.Contains(t.RepairReportPicId));
			}
			if(sc.RepairInfoIdArr != null)
			{
				PredicateFilter = PredicateFilter.And(t => sc.RepairInfoIdArr.Contains(t.MPRepairInfoId.RepairInfoId));
			}
			
			if(sc.AddTimeBegin.HasValue)
			{
				PredicateFilter = PredicateFilter.And(t => t.AddTime >= sc.AddTimeBegin);
			}
			if(sc.AddTimeEnd.HasValue)
			{
				// Moves the end to midnight after the given day and compares with <, so the whole
				// end day is included. For example, an end at 15:30 on day D becomes 00:00 on day
				// D+1.
				var TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
				PredicateFilter = PredicateFilter.And(t => t.AddTime < TempDate);
			}
			return PredicateFilter;
		}

		/// <summary>
		/// 查询照片url集合集合
		/// </summary>
		protected static IQueryable<RepairReportPic> _SearchAll(RepairReportPicSC sc, WelveNixDB dbContext)
		{
			// A null SC is treated as no filters, no explicit sort and no paging.
			if (sc == null)
			{
			    sc = new RepairReportPicSC();
			}

			var exp = GetCriterion(sc);
            // The Include is applied before Where, so the returned entities carry their RepairInfo
            // parent.
            var list = GetInclude(dbContext.RepairReportPic);
			list = list.Where(exp);
			list = GetOrder(list, sc);
			
            // PageIndex is 1-based: PageIndex 3 with PageSize 20 skips 40 rows and takes 20.
            // Paging applies only when both are set. It comes after ordering, which LINQ to
            // Entities requires before Skip.
            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
               list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            return list;
		}

		/// <summary>
		/// 把需要的父类引用都包含进来,需手动添加
		/// </summary>
		protected static IQueryable<RepairReportPic> _GetInclude(IQueryable<RepairReportPic> list)
		{
			// Loads the parent RepairInfo so callers can read MPRepairInfoId without a further
			// query.
			list = list.Include(t => t.MPRepairInfoId);
			return list;
		}

		/// <summary>
		/// 得到照片url集合的排序条件
		/// </summary>
		protected static IQueryable<RepairReportPic> _GetOrder(IQueryable<RepairReportPic> list, RepairReportPicSC sc)
		{
			// With no Sort given, rows come newest AddTime first; otherwise the inherited
			// BaseGetOrder applies the SC's sort.
			if (string.IsNullOrEmpty(sc.Sort))
			{
				list = list.OrderByDescending(t => t.AddTime); 
			}
			else
			{
				list = BaseGetOrder(list, sc);
			}
			return list;
		}

		/// <summary>
		/// 查询某个照片url集合
		/// </summary>
		protected static RepairReportPic _SearchOne(RepairReportPicSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // The first row is fetched inside the using block, before the temporary context is
                // disposed; returning the IQueryable instead would fail when enumerated later.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            var model = _SearchAll(sc, dbContext).FirstOrDefault();
            return model;
        }

		/// <summary>
		/// 统计照片url集合数量
		/// </summary>
		protected static int _CountAll(RepairReportPicSC sc, WelveNixDB dbContext = null)
		{
			// flag records that this method created the context, so finally disposes only that
			// context and never the caller's, even if Count throws.
			var flag = false;
            if (sc == null)
			{
				sc = new RepairReportPicSC();
            }

			if(dbContext == null)
			{
				flag = true;
			    dbContext = new WelveNixDB();
            }
			try
			{
				var exp = GetCriterion(sc);
				// Uses the same predicate as _SearchAll but no Include, ordering or paging, so
				// PageSize and PageIndex do not affect the total.
				var count = dbContext.RepairReportPic.Count(exp);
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
		/// functionNote=logicDelete RepairReportPic
		/// </summary>
		protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
		{
			// No child tables are handled here, so cascadeDelete does nothing, and the isCheck
			// path calls an empty _IsHaveSub.
			if (cascadeDelete)
			{
			}
			else if (isCheck)
			{
				this.IsHaveSub(dbContext);
			}
			// Marks the entity for removal in the context, attaching it if it was detached; the
			// row is deleted only when the caller saves.
			dbContext.Entry(this).State = EntityState.Deleted;
		}
		/// <summary>
		/// function=IsHaveSub(WelveNixDB dbContext)
		/// </summary>
		protected void _IsHaveSub(WelveNixDB dbContext)
		{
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
                // Takes the larger of the highest saved id and the highest id among entities this
                // context tracks, saved or not. This gives several Creates on one context before
                // SaveChanges distinct ids. Either maximum is null when there is nothing, so an
                // empty table yields 1; a saved maximum of 7 with a tracked 9 gives 10.
                long maxId = new[] { dbContext.RepairReportPic.Max(t => t.RepairReportPicId), dbContext.RepairReportPic.Local.Max(t => t.RepairReportPicId) }.Max()??0;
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
			// A key that does not parse, or one with no matching row, makes the call do nothing
			// instead of raising an error.
			var id = DBTypeHelper.GetInt64(key);
			if (id.HasValue)
			{
				RepairReportPic model = TryFind(id, dbContext);
				if (model != null)
				{
					// isCheck is false, so no child check runs before the entity is marked
					// deleted.
					model.LogicDelete(false, cascadeDelete, dbContext);
				}
			}
		}


		/// <summary>
        /// 查询某个照片url集合
        /// </summary>
		protected static RepairReportPic _TryFind(long? key, WelveNixDB dbContext = null)
        {
			var flag = false;
			if (dbContext == null)
			{
				flag = true;
				dbContext = new WelveNixDB();
			}
			// Loads with the same Include as the searches. An owned context is disposed right
			// after, so the result is no longer tracked by a live context.
			var model = GetInclude(dbContext.RepairReportPic).FirstOrDefault(t => t.RepairReportPicId == key);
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
			// Defaults and the id are set before Add, so the entity enters the context with its
			// key already assigned; NewId therefore never sees this entity itself in Local.
			SetDefaultValue(dbContext);
			if (dbContext == null)
			{
				// With no context supplied, the insert is saved at once through a context created
				// and disposed here; otherwise Add only queues it for the caller's SaveChanges.
				using (dbContext = new WelveNixDB())
				{
					dbContext.RepairReportPic.Add(this);
					dbContext.SaveChanges();
				}
			}
			else
			{
				dbContext.RepairReportPic.Add(this);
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
			// IsLogicDelete comes from the base class. When it is set, deletion goes through
			// LogicDelete with cascade on and no child check.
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
	/// 照片url集合设计器SC
	/// </summary>	
	public class RepairReportPicSC : RepairReportPicDesignerSC
	{
		public RepairReportPicSC()
		{
		}
	}

		/// <summary>
	/// 照片url集合设计器SC
	/// </summary>
	public class RepairReportPicDesignerSC : BaseSC
	{
		
		/// <summary>
		/// Filter on the photo's own key. A null array adds no condition, while an empty array
		/// matches nothing.
		/// </summary>
		public virtual long? [] RepairReportPicIdArr { get; set; }
	
		
		
		public virtual long? [] RepairInfoIdArr { get; set; }
		
		/// <summary>
		/// Text matched both against the parsed parent id list and as a substring of the parent
		/// title.
		/// </summary>
		public virtual string MPRepairInfoIdRepairTitleLike { get; set; }
		
		
		/// <summary>
		/// Together with AddTimeEnd, bounds AddTime; the start is inclusive and the end covers its
		/// whole day.
		/// </summary>
		public virtual DateTime? AddTimeBegin { get; set; }
		public virtual DateTime? AddTimeEnd { get; set; }

	
		

		public RepairReportPicDesignerSC()
		{
		}
	}

}
