namespace WelveNix.DBModel.Inspection
{
    using WelveNix.DBModel;
    using LansumCommon;
    using LansumCommon.Json;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json.Serialization;
    using Newtonsoft.Json.Converters;
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity; 
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Xml.Serialization;
    using System.Linq.Expressions;
	
	
	// 实体
	[Table("[InspectionType]")]
	public class InspectionType : BaseDB<InspectionType, WelveNixDB>
	{
		/// <summary>
		/// The constructor copies this into IsAllowCascadeDelete, so a type starts with cascade
		/// delete disallowed.
		/// </summary>
		private bool _IsAllowCascadeDelete = false;
		
		// 构造函数
		public InspectionType()
		{
			_InspectionType();
			IsAllowCascadeDelete = _IsAllowCascadeDelete;
		}
		
		// 高度关联查询多条
		public static IList<InspectionType> SearchAll(InspectionTypeSC sc, WelveNixDB dbContext)
		{
				// ToArray runs the query now, while the caller's context is still open.
				return _SearchAll(sc, dbContext).ToArray();
		}

		
		// 获取前端展示实体
		public static IQueryable<InspectionType> GetInclude(IQueryable<InspectionType> list)
		{
			return _GetInclude(list);
		}
		
		// 关联查询单条的方法
		public static InspectionType SearchOne(InspectionTypeSC sc, WelveNixDB dbContext)
		{
			return _SearchOne(sc, dbContext);
		}
		
		// 条数
		public static int CountAll(InspectionTypeSC sc, WelveNixDB dbContext)
		{
			return _CountAll(sc, dbContext);
		}
		
		/// <summary>
		/// This is the place for conditions beyond the generated ones. For now it returns them
		/// unchanged.
		/// </summary>
		protected static Expression<Func<InspectionType, Boolean>> GetCriterion(InspectionTypeSC sc)
		{
			var predicate = _GetCriterion(sc);
			return predicate;
		}
		
		protected static IQueryable<InspectionType> GetOrder(IQueryable<InspectionType> list, InspectionTypeSC sc)
		{
			return _GetOrder(list, sc);
		}
		
		// 根据主键查找数据实例
		public static InspectionType TryFind(long? key, WelveNixDB dbContext)
		{
			return _TryFind(key, dbContext);
		}
		
		public override void Create(WelveNixDB dbContext)
		{
			_Create(dbContext);
		}
		
		public static long? NewId(WelveNixDB dbContext)
		{
			return _NewId(dbContext);
		}

		
		public override void Update(WelveNixDB dbContext)
		{
			_Update(dbContext);
		}
		
		public override void SetDefaultValue(WelveNixDB dbContext)
		{
			_SetDefaultValue(dbContext);
		}

		

		public override void Delete(WelveNixDB dbContext)
		{
			_Delete(dbContext);
		}
		
		
		public override void LogicDelete(Boolean isCheck, Boolean cascadeDelete, WelveNixDB dbContext)
		{
			_LogicDelete(isCheck, cascadeDelete, dbContext);
		}

		public static void DeleteByPrimaryKey(String key,  Boolean cascadeDelete, WelveNixDB dbContext)
		{
			_DeleteByPrimaryKey(key, cascadeDelete, dbContext);
		}

		public override void IsHaveSub(WelveNixDB dbContext)
		{
			_IsHaveSub(dbContext);
		}
		
		public override void IsValid(WelveNixDB dbContext)
		{
			_IsValid(dbContext);
		}



		// 字段
		// 巡检类型主键
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public long? InspectionTypeId { get; set; }
		// 巡检类型名称
		public string InspectionTypeName { get; set; }
		// 巡检类型枚举
		public string EnumName { get; set; }

		
		// 设置默认值
		protected void _SetDefaultValue(WelveNixDB dbContext)
		{
			// An id set by the caller is kept. The key is not database-generated, so it must be
			// set here before the row is saved.
			InspectionTypeId = InspectionTypeId ??  NewId(dbContext);
		}
		
		private void _InspectionType()
		{
		}

		
		protected static Expression<Func<InspectionType, Boolean>> _GetCriterion(InspectionTypeSC sc)
		{
			var predicate = PredicateExtensions.True<InspectionType>();
			
			// Ids, a name fragment and an enum fragment are ORed, so a row matching any of them
			// passes. Empty inputs are left out, and an empty id array counts as no filter.
			if ((sc.InspectionTypeIdArr != null && sc.InspectionTypeIdArr.Length != 0)
			    ||  !string.IsNullOrEmpty(sc.InspectionTypeNameLike)
			    ||  !string.IsNullOrEmpty(sc.EnumNameLike)
				) // 巡检类型主键条件组合下的模糊查询
			{
				{
					var p = PredicateExtensions.False<InspectionType>();
					if (sc.InspectionTypeIdArr != null && sc.InspectionTypeIdArr.Length != 0)
					{
						p = p.Or(t => sc.InspectionTypeIdArr.Contains(t.InspectionTypeId));
					}
					if (!string.IsNullOrEmpty(sc.InspectionTypeNameLike))
					{
						p = p.Or(t => t.InspectionTypeName.Contains(sc.InspectionTypeNameLike));
					}
					if (!string.IsNullOrEmpty(sc.EnumNameLike))
					{
						p = p.Or(t => t.EnumName.Contains(sc.EnumNameLike));
					}
					predicate = predicate.And(p);
				}
			}

			// InspectionTypeName and EnumName are exact matches, separate from the substring
			// matches of the Like fields.
			if (!string.IsNullOrEmpty(sc.InspectionTypeName))
			{
				predicate = predicate.And(t => t.InspectionTypeName == sc.InspectionTypeName );
			}

			if (!string.IsNullOrEmpty(sc.InspectionTypeName))
			{
				predicate = predicate.And(t => t.InspectionTypeName == sc.InspectionTypeName );
			}

			if (!string.IsNullOrEmpty(sc.EnumName))
			{
				predicate = predicate.And(t => t.EnumName == sc.EnumName );
			}

			if (!string.IsNullOrEmpty(sc.EnumName))
			{
				predicate = predicate.And(t => t.EnumName == sc.EnumName );
			}


			return predicate;
		}



		
		// 关联查询多条的示例方法
		protected static IQueryable<InspectionType> _SearchAll(InspectionTypeSC sc, WelveNixDB dbContext)
		{
			if (sc == null)
			{
				sc = new InspectionTypeSC();
			}
			var criterion = GetCriterion(sc);
			var list = GetInclude(dbContext.InspectionType);
			list = list.Where(criterion);
			list = GetOrder(list, sc);
			if (sc.PageSize != null && sc.PageIndex != null)
			{
				list = list.Skip((sc.PageIndex.Value-1) * sc.PageSize.Value).Take(sc.PageSize.Value);
			}
			return list;
		}
		
		// 获取前端展示实体
		protected static IQueryable<InspectionType> _GetInclude(IQueryable<InspectionType> list)
		{
			// A type has no navigation to load.
			return list;
		}
		
		// 高度定制的Order方法
		protected static IQueryable<InspectionType> _GetOrder(IQueryable<InspectionType> list, InspectionTypeSC sc)
		{
			if (string.IsNullOrEmpty(sc.Sort)) 
			{
				// Highest id first when no sort is named.
				list = list.OrderByDescending(t => t.InspectionTypeId );
			}
			else
			{
				list = BaseGetOrder(list, sc);
			}
			return list;
		}

		
		// 单条查询方法
		protected static InspectionType _SearchOne(InspectionTypeSC sc, WelveNixDB dbContext = null)
		{
			if (dbContext == null)
			{
				using (WelveNixDB tempContext = new WelveNixDB())
				{
					return _SearchAll(sc, tempContext).FirstOrDefault();
				}
			}
			return _SearchAll(sc, dbContext).FirstOrDefault();
		}
		
		// 条数
		protected static int _CountAll(InspectionTypeSC sc, WelveNixDB dbContext = null)
		{
			var hasNotDB = false;
			if (sc == null)
			{
				sc = new InspectionTypeSC();
			}
			if (dbContext == null)
			{
				hasNotDB = true;
				dbContext = new WelveNixDB();
			}
			try
			{
				var criterion = GetCriterion(sc);
				var count = dbContext.InspectionType.Count(criterion);
				return count;
			}
			finally
			{
				if (hasNotDB)
				{
					dbContext.Dispose();
				}
			}
		}

		
		// 级联软删
		protected void _LogicDelete(Boolean isCheck, Boolean cascadeDelete, WelveNixDB dbContext)
		{
            if (cascadeDelete)
            {
				// Cascade hands the inspection items of this type to LogicDeleteAll before the
				// type row itself is marked Deleted.
				Expression<Func<InspectionInfo, Boolean>> LogicColumnDeletePredicate = PredicateExtensions.True<InspectionInfo>();
				LogicColumnDeletePredicate = LogicColumnDeletePredicate.And(t => t.MPInspectionTypeId.InspectionTypeId == InspectionTypeId);
				BaseDB<InspectionInfo, WelveNixDB>.LogicDeleteAll<InspectionType>(this, LogicColumnDeletePredicate, dbContext);
            }
            else if (isCheck)
            {
				// Without cascade, the check throws ExistSubElementsException while any inspection
				// item still refers to this type, and the row is then left untouched.
				IsHaveSub(dbContext);
            }
			// The type row is removed on SaveChanges, not stamped with a delete time.
			dbContext.Entry(this).State = EntityState.Deleted;
		}

		
		protected void _IsHaveSub(WelveNixDB dbContext)
		{
			// This counts the inspection items of this type through InspectionInfo's own criteria,
			// on the caller's context.
			var tempSC = new WelveNix.DBModel.Inspection.InspectionInfoSC();
			tempSC.InspectionTypeIdArr = new long?[] { InspectionTypeId };
			var count = WelveNix.DBModel.Inspection.InspectionInfo.CountAll(tempSC, dbContext);
			if(count > 0)
			{
				throw new LansumCommon.ExistSubElementsException("该巡检类型下存在具体内容,不能删除");
			}
		}
		
		protected static long? _NewId(WelveNixDB dbContext = null)
		{
			var hasNotDB = false;
			if (dbContext == null)
			{
				hasNotDB = true;
				dbContext = new WelveNixDB();
			}
			try
			{
				// This takes the larger of the saved maximum and the maximum in the context's
				// Local view, plus one. Several types created before one SaveChanges therefore get
				// distinct ids. For example, a saved max of 4 and a local max of 5 give 6, and
				// both empty gives 1. The read reserves nothing across contexts.
				return Convert.ToInt64((new[] { dbContext.InspectionType.Max(t => t.InspectionTypeId), dbContext.InspectionType.Local.Max(t => t.InspectionTypeId) }.Max() ?? 0) + 1);
			}
			finally
			{
				if (hasNotDB)
				{
					dbContext.Dispose();
				}
			}
		}
		
		// 根据主键删除
		protected static void _DeleteByPrimaryKey(String key, Boolean cascadeDelete, WelveNixDB dbContext)
		{
			// A non-numeric key or a missing row does nothing. The cascade flag is passed on with
			// the check turned off.
			var primaryKey = key.GetInt64();
			if(primaryKey != null)
			{
				var del = TryFind(primaryKey, dbContext);
				if (del != null)
				{
					del.LogicDelete(false, cascadeDelete, dbContext);
				}
			}
		}
		
		// 根据主键查找数据实例
		protected static InspectionType _TryFind(long? key, WelveNixDB dbContext = null)
		{
			var hasNotDB = false;
			if (dbContext == null)
			{
				hasNotDB = true;
				dbContext = new WelveNixDB();
			}
			// A context created here is disposed before returning, so the type comes back
			// detached.
			var query = GetInclude(dbContext.InspectionType);
			var item = query.FirstOrDefault(t => t.InspectionTypeId == key );
			if (hasNotDB)
			{
				dbContext.Dispose();
			}
			return item;
		}

		protected void _Create(WelveNixDB dbContext)
		{
			// The id is assigned before Add, so this row is not yet in Local when NewId runs. With
			// no context the type is saved at once; with a context, the caller must call
			// SaveChanges.
			SetDefaultValue(dbContext);
			if (dbContext == null)
			{
				using (dbContext = new WelveNixDB())
				{
					dbContext.InspectionType.Add(this);
					dbContext.SaveChanges();
				}
			}
			else
			{
				dbContext.InspectionType.Add(this);
			}
		}


		protected void _Update(WelveNixDB dbContext)
		{
		}

		protected void _Delete(WelveNixDB dbContext)
		{
            // With IsLogicDelete set, this cascades through LogicDelete to the inspection items,
            // then marks the type Deleted.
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
		{
		}
	}
	
	// 查询实体
	public class InspectionTypeSC : InspectionTypeDesignerSC
	{
	}
	
	// 设计器产生的代码 查询实体
	public class InspectionTypeDesignerSC : BaseSC
	{

		public virtual long?[] InspectionTypeIdArr { get; set; }

		public virtual string InspectionTypeName { get; set; }

		public virtual string InspectionTypeNameLike { get; set; }

		public virtual string EnumName { get; set; }

		public virtual string EnumNameLike { get; set; }

	}
	
}
