/*
 * Maps the CommonSettings table to an Entity Framework entity whose key, sort number and add time
 * are filled in by the code before insert. It also offers static search, count, find and delete
 * helpers over a WelveNixDB context. Each public member forwards to an underscored method in the
 * second partial part. Searches build one predicate from a CommonSettingsSC in _GetCriterion,
 * eager-load the settings type, then order and page the result. Several methods open and dispose
 * their own WelveNixDB when given a null context, while Create and the delete paths leave saving a
 * passed-in context to the caller.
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
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#endregion

namespace WelveNix.DBModel.Settings
{
    [Table("[CommonSettings]")]
    public partial class CommonSettings :BaseDB<CommonSettings,WelveNixDB>
	{
		#region Property
		#region Key
        /// <summary>
        /// The database does not generate this key; _SetDefaultValue assigns it from NewId before
        /// the row is added.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
		public long? CommonSettingsId{get;set;}
		#endregion
		#region ForeignKey
		/// <summary>
		/// Navigation to the settings type through CommonSettingsTypeId; searches and TryFind load
		/// it through GetInclude, and the type filters in _GetCriterion read through it.
		/// </summary>
		[ForeignKey("CommonSettingsTypeId")]
		public CommonSettingsType MPCommonSettingsTypeId{get;set;}
        /// <summary>
        /// Never stored or serialized; the constructor sets it to true.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPCommonSettingsTypeIdSpecified { get; set; }
		#endregion
		#region Property
		public long? CommonSettingsTypeId{get;set;}
		public string CommonKey{get;set;}
		public string CommonValue{get;set;}
		public string CommonDesc{get;set;}
		[JsonConverter(typeof(DateTimeJsonConvert))]
		public DateTime? AddTime{get;set;}
		[JsonConverter(typeof(JavascriptLongJsonConvert))]
		public long? SortNO{get;set;}
		#endregion
		#endregion
		#region 构造函数
		/// <summary>
		/// Runs the partial initializer, then copies this class's cascade flag, false, into the
		/// base's IsAllowCascadeDelete.
		/// </summary>
		public CommonSettings():base()
		{
			__CommonSettings();
			IsAllowCascadeDelete = _IsAllowCascadeDelete;
		}


		#endregion
		#region 静态方法
		/// <summary>
		/// Runs the query from _SearchAll at once with ToArray, paging included.
		/// </summary>
		public static IList<CommonSettings> SearchAll(CommonSettingsSC sc,WelveNixDB dbContext){return _SearchAll(sc, dbContext).ToArray();}
		public static IQueryable<CommonSettings> GetInclude(IQueryable<CommonSettings> list){return _GetInclude(list);}
		public static CommonSettings SearchOne(CommonSettingsSC sc,WelveNixDB dbContext){return _SearchOne(sc, dbContext);}
		public static int CountAll(CommonSettingsSC sc, WelveNixDB dbContext){return _CountAll(sc,dbContext);}
		protected static Expression<Func<CommonSettings, bool>> GetCriterion(CommonSettingsSC sc){var exp = _GetCriterion(sc);return exp;}
		protected static IQueryable<CommonSettings> GetOrder(IQueryable<CommonSettings> list, CommonSettingsSC sc){return _GetOrder(list,sc);}
		public static CommonSettings TryFind(long? key,WelveNixDB dbContext){return _TryFind(key,dbContext);}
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
		protected void _SetDefaultValue(WelveNixDB dbContext)
		{
			AddTime = AddTime ?? DateTime.Now;
			// A missing SortNO becomes one more than the largest stored value, so new rows come
			// first under the default descending order: a stored maximum of 7 gives 8, and no
			// stored values give 1.
			SortNO = SortNO ?? (dbContext.CommonSettings.Max(t => t.SortNO) ?? 0) + 1;
			// Only an unset id is replaced, so a caller may supply its own key.
			CommonSettingsId= CommonSettingsId??NewId(dbContext);
		}
		#endregion
	}

	public partial class CommonSettings
	{
		private bool _IsAllowCascadeDelete = false;
        private void __CommonSettings()
        {
			MPCommonSettingsTypeIdSpecified=true;
        }
		/// <summary>
		/// Starts from an always-true predicate and ANDs one clause per filled filter; empty
		/// strings and null arrays add nothing, so an empty CommonSettingsSC matches every row.
		/// </summary>
		protected static Expression<Func<CommonSettings, bool>> _GetCriterion(CommonSettingsSC sc)
		{
			Expression<Func<CommonSettings, bool>> exp = PredicateExtensions.True<CommonSettings>();
            // This one text filter matches a type either by an id that TypeHelper.GetArr reads
            // from the text or by a name containing the text, with the two tests OR-ed together.
            if (!string.IsNullOrEmpty(sc.MPCommonSettingsTypeIdCommonSettingsTypeNameLike))
            {
                Expression<Func<CommonSettings, bool>> commonSettingsTypeExp = PredicateExtensions.False<CommonSettings>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPCommonSettingsTypeIdCommonSettingsTypeNameLike);
                commonSettingsTypeExp = commonSettingsTypeExp.Or(t => tempArr.Contains(t.MPCommonSettingsTypeId.CommonSettingsTypeId));
                commonSettingsTypeExp = commonSettingsTypeExp.Or(t => t.MPCommonSettingsTypeId.CommonSettingsTypeName.Contains(sc.MPCommonSettingsTypeIdCommonSettingsTypeNameLike));
                exp = exp.And(commonSettingsTypeExp);
            }
			// An array that is not null but empty still adds a Contains clause, which matches no
			// row.
			if(sc.CommonSettingsIdArr!=null)
			{
				exp=exp.And(t=> sc.CommonSettingsIdArr.Contains(t.CommonSettingsId));
			}
			if(sc.CommonSettingsTypeIdArr!=null)
			{
				exp=exp.And(t=> sc.CommonSettingsTypeIdArr.Contains(t.MPCommonSettingsTypeId.CommonSettingsTypeId));
			}
			if(!string.IsNullOrEmpty(sc.CommonKey))
			{
				exp=exp.And(t=>t.CommonKey==sc.CommonKey);
			}

			if (!string.IsNullOrEmpty(sc.CommonValue))
			{
				exp=exp.And(t=>t.CommonValue==sc.CommonValue);
			}

			if (sc.AddTimeBegin.HasValue)
			{
				exp=exp.And(t => t.AddTime >= sc.AddTimeBegin);
			}
			if (sc.AddTimeEnd.HasValue)
			{
				// The end day is inclusive: any time on that day becomes midnight of the following
				// day, and only rows strictly before it pass.
				var TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
				exp = exp.And(t =>t.AddTime < TempDate);
			}
			return exp;
		}
		
		/// <summary>
		/// Builds a deferred query, and a null sc is treated as no filters; dbContext must not be
		/// null here.
		/// </summary>
		protected static IQueryable<CommonSettings> _SearchAll(CommonSettingsSC sc,WelveNixDB dbContext)
		{
			if(sc==null)
			{
				sc=new CommonSettingsSC();
			}
			Expression<Func<CommonSettings, bool>> exp = GetCriterion(sc);
			IQueryable<CommonSettings> list = GetInclude(dbContext.CommonSettings);
			list = list.Where(exp);
			list = GetOrder(list,sc);

            // PageIndex counts from 1, so index 3 with size 20 skips 40 rows and takes 20; paging
            // applies only when both values are set, and it comes after ordering.
            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);

            }
			return list;
		}
		
		protected static IQueryable<CommonSettings> _GetInclude(IQueryable<CommonSettings> list)
		{
			list = list.Include(t=>t.MPCommonSettingsTypeId);
			return list;
		}

		protected static IQueryable<CommonSettings> _GetOrder(IQueryable<CommonSettings> list, CommonSettingsSC sc)
		{
			// With no Sort name, rows come in descending SortNO; otherwise BaseGetOrder decides
			// the order.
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
		/// With no context, a temporary one is opened and FirstOrDefault runs inside its using
		/// block, so the query executes before disposal.
		/// </summary>
		protected static CommonSettings _SearchOne(CommonSettingsSC sc,WelveNixDB dbContext=null)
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
		/// Counts with the same predicate as searches but without include, order or paging, so the
		/// total ignores PageIndex and PageSize.
		/// </summary>
		protected static int _CountAll(CommonSettingsSC sc, WelveNixDB dbContext = null)
		{
			bool isNewDBContext = false;
			if (sc == null)
			{
				sc = new CommonSettingsSC();
			}
			if (dbContext == null)
			{
				isNewDBContext = true;
				dbContext = new WelveNixDB();
			}
			try
			{
				Expression<Func<CommonSettings, bool>> exp = GetCriterion(sc);
				return dbContext.CommonSettings.Count(exp);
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
		/// Marks the entity Deleted in the context, so the caller's save removes the row rather
		/// than flagging it; IsHaveSub runs first only when isCheck is set and cascadeDelete is
		/// not.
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

			dbContext.Entry(this).State = EntityState.Deleted;
		}

		protected void _IsHaveSub(WelveNixDB dbContext)
		{}

		/// <summary>
		/// The next id is the maximum plus one: a maximum of 41 gives 42, and an empty table gives
		/// 1. The value counts the rows already stored and those this context adds.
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
				// Takes the larger of the stored maximum and the maximum among entities tracked in
				// Local; when both are empty the result is null, which becomes 0.
				long nextID = new[] { dbContext.CommonSettings.Max(t => t.CommonSettingsId), dbContext.CommonSettings.Local.Max(t => t.CommonSettingsId) }.Max() ?? 0;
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
		/// The key arrives as text; if DBTypeHelper.GetInt64 yields null or no row has that id,
		/// nothing happens, and a row that is found is deleted through LogicDelete without the
		/// sub-row check.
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
		/// A context created here is disposed right after the single query.
		/// </summary>
		protected static CommonSettings _TryFind(long? key,WelveNixDB dbContext=null)
		{
			bool isNewDBContext = false;
			if (dbContext == null)
			{
				isNewDBContext = true;
				dbContext = new WelveNixDB();
			}
			IQueryable<CommonSettings> list = GetInclude(dbContext.CommonSettings);
			CommonSettings one = list.FirstOrDefault(t =>  t.CommonSettingsId == key);
			if (isNewDBContext)
			{
				dbContext.Dispose();
			}
			return one;
		}

		
		/// <summary>
		/// With no context, the row is saved at once in its own context; with a given context it is
		/// only added, and the caller's SaveChanges writes it. Defaults, including the new id, are
		/// filled before Add in both branches.
		/// </summary>
		protected void _Create(WelveNixDB dbContext)
		{
			if (dbContext == null)
			{
				using (dbContext = new WelveNixDB())
				{
					SetDefaultValue(dbContext);
					dbContext.CommonSettings.Add(this);
					dbContext.SaveChanges();
				}
			}
			else
			{
				SetDefaultValue(dbContext);
				dbContext.CommonSettings.Add(this);
			} 
		}

		protected void _Update(WelveNixDB dbContext)
		{}

		/// <summary>
		/// IsLogicDelete comes from the base class; when set, deletion goes through LogicDelete
		/// with cascading on, and otherwise the entity is marked Deleted directly.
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

}
