/*
 * Maps the TipInfo table, a titled description tied to a permission module, to an Entity Framework
 * entity that is soft-deleted by stamping DeleteTime instead of removing the row. Public members
 * forward to underscored methods in the second partial part. Searches turn a TipInfoSC into one
 * predicate, eager-load the module, order newest first by default and page the result. Every
 * TipInfoDesignerSC carries a DefaultWhere that keeps only rows with no DeleteTime, and
 * _GetCriterion always ANDs it in, so searches and counts skip soft-deleted tips. Methods that
 * check for a null context open and dispose their own WelveNixDB.
 */
#region

using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using LansumCommon;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using WelveNix.DBModel.Employee;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#endregion
namespace WelveNix.DBModel.Tips
{
    [Table("[TipInfo]")]
    public partial class TipInfo :BaseDB<TipInfo,WelveNixDB>
	{
		#region Property
		#region Key
        /// <summary>
        /// The database generates this key, so _SetDefaultValue assigns none and the id is known
        /// only after saving.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public long? TipInfoId{get;set;}
		#endregion
		#region ForeignKey
		/// <summary>
		/// Navigation to the permission module through ModuleId; the module filters in
		/// _GetCriterion read through it.
		/// </summary>
		[ForeignKey("ModuleId")]
		public PermissionModule MPModuleId{get;set;}
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPModuleIdSpecified { get; set; }
		#endregion
		#region Property
		public long? ModuleId{get;set;}
		public string TipTitle{get;set;}
		public string TipDesc{get;set;}
		[JsonConverter(typeof(DateTimeJsonConvert))]
		public DateTime? AddTime{get;set;}
		[JsonConverter(typeof(DateTimeJsonConvert))]
		public DateTime? UpdateTime{get;set;}
		/// <summary>
		/// A non-null value marks the tip soft-deleted; _LogicDelete sets it and DefaultWhere
		/// filters on it.
		/// </summary>
		[JsonConverter(typeof(DateTimeJsonConvert))]
		public DateTime? DeleteTime{get;set;}
		#endregion
		#endregion
		#region 构造函数
		/// <summary>
		/// Sets MPModuleIdSpecified, then copies this class's cascade flag, false, into the base.
		/// </summary>
		public TipInfo():base()
		{
			__TipInfo();
			IsAllowCascadeDelete = _IsAllowCascadeDelete;
		}


		#endregion
		#region 静态方法
		public static IList<TipInfo> SearchAll(TipInfoSC sc,WelveNixDB dbContext){return _SearchAll(sc, dbContext).ToArray();}
		public static IQueryable<TipInfo> GetInclude(IQueryable<TipInfo> list){return _GetInclude(list);}
		public static TipInfo SearchOne(TipInfoSC sc,WelveNixDB dbContext){return _SearchOne(sc, dbContext);}
		public static int CountAll(TipInfoSC sc, WelveNixDB dbContext){return _CountAll(sc,dbContext);}
		protected static Expression<Func<TipInfo, bool>> GetCriterion(TipInfoSC sc){var exp = _GetCriterion(sc);return exp;}
		protected static IQueryable<TipInfo> GetOrder(IQueryable<TipInfo> list, TipInfoSC sc){return _GetOrder(list,sc);}
		public static TipInfo TryFind(long? key,WelveNixDB dbContext){return _TryFind(key,dbContext);}
		#endregion
		#region 成员方法

		public override void Create(WelveNixDB dbContext){_Create(dbContext);}

		public static long? NewId(WelveNixDB dbContext){return _NewId(dbContext);}

		public override void Update(WelveNixDB dbContext){_Update(dbContext);}

		public override void SetDefaultValue(WelveNixDB dbContext){_SetDefaultValue(dbContext);}

		public override void Delete(WelveNixDB dbContext){_Delete(dbContext);}

		public override void LogicDelete(bool isCheck,bool cascadeDelete,WelveNixDB dbContext){_LogicDelete(isCheck,cascadeDelete,dbContext);}

		public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext){_DeleteByPrimaryKey(key, cascadeDelete, dbContext);}

		public override void IsHaveSub(WelveNixDB dbContext){_IsHaveSub(dbContext);}


		public override void IsValid(WelveNixDB dbContext){_IsValid(dbContext);}

		#endregion
		#region 局部方法
		/// <summary>
		/// Fills only missing times, so on a first create both AddTime and UpdateTime get the
		/// current local time.
		/// </summary>
		protected void _SetDefaultValue(WelveNixDB dbContext)
		{
			AddTime = AddTime ?? DateTime.Now;
			UpdateTime = UpdateTime ?? DateTime.Now;
		}
		#endregion
	}

	public partial class TipInfo
	{
		private bool _IsAllowCascadeDelete = false;
        private void __TipInfo()
        {
			MPModuleIdSpecified=true;
        }
		/// <summary>
		/// Starts from always-true and ANDs a clause per filled filter; even a default TipInfoSC
		/// still excludes soft-deleted rows through DefaultWhere.
		/// </summary>
		protected static Expression<Func<TipInfo, bool>> _GetCriterion(TipInfoSC sc)
		{
			Expression<Func<TipInfo, bool>> exp = PredicateExtensions.True<TipInfo>();
            // Matches a module whose id is among the values TypeHelper.GetArr reads from the text,
            // or whose name contains the text.
            if (!string.IsNullOrEmpty(sc.MPModuleIdModuleNameLike))
            {
                Expression<Func<TipInfo, bool>> moduleExp = PredicateExtensions.False<TipInfo>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPModuleIdModuleNameLike);
                moduleExp = moduleExp.Or(t => tempArr.Contains(t.MPModuleId.ModuleId));
                moduleExp = moduleExp.Or(t => t.MPModuleId.ModuleName.Contains(sc.MPModuleIdModuleNameLike));
                exp = exp.And(moduleExp);
            }
            // An id list and a title fragment are OR-ed into one clause, so a tip passes if its id
            // is listed or its title contains the text; an empty id array is skipped here, unlike
            // ModuleIdArr below.
            if (!string.IsNullOrEmpty(sc.TipTitleLike) || (sc.TipInfoIdArr != null && sc.TipInfoIdArr.Length > 0))
            {
                var likeWhereExp = PredicateExtensions.False<TipInfo>();
                {
                    if (sc.TipInfoIdArr != null && sc.TipInfoIdArr.Length > 0)
                    {
                        likeWhereExp = likeWhereExp.Or(t => sc.TipInfoIdArr.Contains(t.TipInfoId));
                    }
                    if (!string.IsNullOrEmpty(sc.TipTitleLike))
                    {
                        likeWhereExp = likeWhereExp.Or(t => t.TipTitle.Contains(sc.TipTitleLike));
                    }
                }
                exp = exp.And(likeWhereExp);
            }
            // Always applied: keeps only rows whose DeleteTime is null.
            exp = exp.And(sc.DefaultWhere);
			// A ModuleIdArr that is not null but empty matches no row.
			if(sc.ModuleIdArr!=null)
			{
				exp=exp.And(t=> sc.ModuleIdArr.Contains(t.MPModuleId.ModuleId));
			}
			// Exact title match, unlike the Contains test used for TipTitleLike.
			if(!string.IsNullOrEmpty(sc.TipTitle))
			{
				exp=exp.And(t=>t.TipTitle==sc.TipTitle);
			}

			if (!string.IsNullOrEmpty(sc.TipTitle))
			{
				exp=exp.And(t => t.TipTitle == sc.TipTitle);
			}

			if (sc.AddTimeBegin.HasValue)
			{
				exp=exp.And(t => t.AddTime >= sc.AddTimeBegin);
			}
			if (sc.AddTimeEnd.HasValue)
			{
				// The end day is inclusive: any time on it becomes midnight of the following day,
				// compared with a strict less-than.
				var TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
				exp = exp.And(t =>t.AddTime < TempDate);
			}
			return exp;
		}
		
		/// <summary>
		/// Builds a deferred query; a null sc means defaults, which still include the DeleteTime
		/// filter, and dbContext must not be null.
		/// </summary>
		protected static IQueryable<TipInfo> _SearchAll(TipInfoSC sc,WelveNixDB dbContext)
		{
			if(sc==null)
			{
				sc=new TipInfoSC();
			}
			Expression<Func<TipInfo, bool>> exp = GetCriterion(sc);
			IQueryable<TipInfo> list = GetInclude(dbContext.TipInfo);
			list = list.Where(exp);
			list = GetOrder(list,sc);

            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
                // Pages count from 1, so page 2 of size 10 skips 10 rows and takes 10.
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);

            }
			return list;
		}
		
		protected static IQueryable<TipInfo> _GetInclude(IQueryable<TipInfo> list)
		{
			list = list.Include(t=>t.MPModuleId);
			return list;
		}

		protected static IQueryable<TipInfo> _GetOrder(IQueryable<TipInfo> list, TipInfoSC sc)
		{
			if (string.IsNullOrEmpty(sc.Sort))
			{
				// The default order is newest AddTime first.
				list = list.OrderByDescending(t => t.AddTime);
			}
			else
			{
				list = BaseGetOrder(list, sc);
			}
			return list;
		}
		
		protected static TipInfo _SearchOne(TipInfoSC sc,WelveNixDB dbContext=null)
		{
			if (dbContext == null)
			{
				using (WelveNixDB tempContext = new WelveNixDB())
				{
					return _SearchAll(sc, tempContext).FirstOrDefault();
				}
			}
			return _SearchAll(sc,dbContext).FirstOrDefault();
		}
		
		/// <summary>
		/// Uses the same predicate as searches but no paging, so it gives the total of matching
		/// tips that are not soft-deleted.
		/// </summary>
		protected static int _CountAll(TipInfoSC sc, WelveNixDB dbContext = null)
		{
			bool isNewDBContext = false;
			if (sc == null)
			{
				sc = new TipInfoSC();
			}
			if (dbContext == null)
			{
				isNewDBContext = true;
				dbContext = new WelveNixDB();
			}
			try
			{
				Expression<Func<TipInfo, bool>> exp = GetCriterion(sc);
				return dbContext.TipInfo.Count(exp);
			}
			finally
			{
				if (isNewDBContext)
				{
					dbContext.Dispose();
				}
			}
		}

		/// <summary>
		/// Soft delete: stamps DeleteTime and calls Update, leaving the row in the table, and
		/// saving is up to the caller's context. The sub-row check runs only when isCheck is true
		/// and cascadeDelete is false.
		/// </summary>
		protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
		{
			if (cascadeDelete)
			{
			}
			else
			{
				if (isCheck)
				{
					IsHaveSub(dbContext);
				}
			}

			DeleteTime = DateTime.Now;
			Update(dbContext);
		}

		protected void _IsHaveSub(WelveNixDB dbContext)
		{}

		/// <summary>
		/// Returns the stored maximum id plus one, or 1 for an empty table, and counts only saved
		/// rows; Create does not call it because the key is database-generated.
		/// </summary>
		protected static long? _NewId(WelveNixDB dbContext = null)
		{
			bool isNewDBContext = false;
			if (dbContext == null)
			{
				isNewDBContext = true;
				dbContext = new WelveNixDB();
			}
			try
			{
				long nextID = dbContext.TipInfo.Max(t => t.TipInfoId) ?? 0;
				nextID = Convert.ToInt64(nextID + 1);
				return nextID;
			}
			finally
			{
				if (isNewDBContext)
				{
					dbContext.Dispose();
				}
			}
		}

		/// <summary>
		/// Parses the text key; an unparsable key or a missing row changes nothing, and a tip that
		/// is found is soft-deleted without the sub-row check.
		/// </summary>
		protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
		{
			var keyValue = DBTypeHelper.GetInt64(key);
			if (keyValue != null)
			{
				var entity = TryFind(keyValue, dbContext);
				if (entity != null)
				{
					entity.LogicDelete(false, cascadeDelete, dbContext);
				}
			}
		}

		/// <summary>
		/// Finds by id whatever the DeleteTime, since DefaultWhere is not applied here; a context
		/// created here is disposed right after the query.
		/// </summary>
		protected static TipInfo _TryFind(long? key,WelveNixDB dbContext=null)
		{
			bool isNewDBContext = false;
			if (dbContext == null)
			{
				isNewDBContext = true;
				dbContext = new WelveNixDB();
			}
			IQueryable<TipInfo> list = GetInclude(dbContext.TipInfo);
			TipInfo one = list.FirstOrDefault(t =>  t.TipInfoId == key);
			if (isNewDBContext)
			{
				dbContext.Dispose();
			}
			return one;
		}

		
		/// <summary>
		/// Defaults are set before the null check, so SetDefaultValue receives the caller's context
		/// even when it is null. With null, the tip is saved at once in a fresh context; otherwise
		/// it is only added.
		/// </summary>
		protected void _Create(WelveNixDB dbContext)
		{
			SetDefaultValue(dbContext);
			if (dbContext == null)
			{
				using (dbContext = new WelveNixDB())
				{
					dbContext.TipInfo.Add(this);
					dbContext.SaveChanges();
				}
			}
			else
			{
				dbContext.TipInfo.Add(this);
			} 
		}

		protected void _Update(WelveNixDB dbContext)
		{}

		/// <summary>
		/// When IsLogicDelete is set, deletion becomes a soft delete with cascading on; otherwise
		/// the entity is marked Deleted and removed on save.
		/// </summary>
		protected void _Delete(WelveNixDB dbContext)
		{
			if (IsLogicDelete)
			{
				LogicDelete(false, true, dbContext);
			}
			else
			{
				dbContext.Entry(this).State = EntityState.Deleted;
			}
		}



		
		protected void _IsValid(WelveNixDB dbContext)
		{}
	}

	/// <summary>
	/// Search criteria passed by callers; every filter it holds comes from TipInfoDesignerSC.
	/// </summary>
	public class TipInfoSC : TipInfoDesignerSC
	{
		
		public TipInfoSC():base()
		{
		}
	}

	/// <summary>
	/// Holds the filters that _GetCriterion reads; null values add no clause, while DefaultWhere is
	/// set in every instance.
	/// </summary>
	public class TipInfoDesignerSC : BaseSC
	{
		/// <summary>
		/// Internal, so only this assembly can replace it; the constructor builds it.
		/// </summary>
		internal Expression<Func<TipInfo, bool>> DefaultWhere;
		public virtual long?[] TipInfoIdArr{get;set;}
		public virtual long?[] ModuleIdArr{get;set;}
		public virtual string MPModuleIdModuleNameLike{get;set;}
		public virtual string TipTitle{get;set;}
		public virtual string TipTitleLike{get;set;}
		public virtual DateTime? AddTimeBegin{get;set;}
		public virtual DateTime? AddTimeEnd{get;set;}
		public TipInfoDesignerSC() : base()
		{
			var parameter = Expression.Parameter(typeof (TipInfo), "t");
			// Builds the lambda t => t.DeleteTime == null from expression nodes, comparing the
			// nullable property with a typed null constant through DateTime's equality operator
			// lifted to nullable.
			DefaultWhere =Expression.Lambda<Func<TipInfo, bool>>(Expression.Equal(Expression.Property(parameter, typeof (TipInfo).GetMethod("get_DeleteTime")), Expression.Constant(null, typeof (DateTime?)),false,typeof (DateTime).GetMethod("op_Equality", new[]{typeof (DateTime),typeof (DateTime)})),parameter);
		
		}
	}
}
