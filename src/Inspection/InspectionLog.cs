namespace WelveNix.DBModel.Inspection
{
    using WelveNix.DBModel;
    using WelveNix.DBModel.Employee;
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
	[Table("[InspectionLog]")]
	public class InspectionLog : BaseDB<InspectionLog, WelveNixDB>
	{
		/// <summary>
		/// The constructor copies this into IsAllowCascadeDelete, so a log starts with cascade
		/// delete disallowed.
		/// </summary>
		private bool _IsAllowCascadeDelete = false;
		
		// 构造函数
		public InspectionLog()
		{
			// This sets the Specified flags so XmlSerializer writes both navigations, and it runs
			// before the cascade flag is copied.
			_InspectionLog();
			IsAllowCascadeDelete = _IsAllowCascadeDelete;
		}
		
		// 高度关联查询多条
		public static IList<InspectionLog> SearchAll(InspectionLogSC sc, WelveNixDB dbContext)
		{
				// ToArray runs the query now, while the caller's context is still open.
				return _SearchAll(sc, dbContext).ToArray();
		}

		
		// 获取前端展示实体
		public static IQueryable<InspectionLog> GetInclude(IQueryable<InspectionLog> list)
		{
			return _GetInclude(list);
		}
		
		// 关联查询单条的方法
		public static InspectionLog SearchOne(InspectionLogSC sc, WelveNixDB dbContext)
		{
			return _SearchOne(sc, dbContext);
		}
		
		// 条数
		public static int CountAll(InspectionLogSC sc, WelveNixDB dbContext)
		{
			return _CountAll(sc, dbContext);
		}
		
		protected static Expression<Func<InspectionLog, Boolean>> GetCriterion(InspectionLogSC sc)
		{
			var predicate = _GetCriterion(sc);

			// logType 1, 2 and 3 select success, failure and no recorded result. Null, 0 or any
			// other value adds no condition.
			if(sc.logType != null)
			{
				if(sc.logType == 1 )
				{
					predicate = predicate.And(t => t.IsSuccess == true );
				}
				if(sc.logType == 2 )
				{
					predicate = predicate.And(t => t.IsSuccess == false );
				}
				if(sc.logType == 3 )
				{
					// IsSuccess == null matches rows whose result was never set, which is separate
					// from false.
					predicate = predicate.And(t => t.IsSuccess == null );
				}

			}

			return predicate;
		}
		
		protected static IQueryable<InspectionLog> GetOrder(IQueryable<InspectionLog> list, InspectionLogSC sc)
		{
			return _GetOrder(list, sc);
		}
		
		// 根据主键查找数据实例
		public static InspectionLog TryFind(long? key, WelveNixDB dbContext)
		{
			return _TryFind(key, dbContext);
		}
		
		public override void Create(WelveNixDB dbContext)
		{
			_Create(dbContext);
		}
		
		/// <summary>
		/// RelId is database-generated and SetDefaultValue does not call this, so a new log gets
		/// its key from the database.
		/// </summary>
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
		// 主键
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public long? RelId { get; set; }
		// 设备人员
		[ForeignKey("EmployeeInfoId")]
		public WelveNix.DBModel.Employee.EmployeeInfo MPEmployeeInfoId { get; set; }

		[JsonIgnore]
		[XmlIgnore]
		[NotMapped]
		public bool MPEmployeeInfoIdSpecified { get; set; }
		
		// 设备人员
		public long? EmployeeInfoId { get; set; }
		// 线路
		[ForeignKey("InspectionInfoId")]
		public InspectionInfo MPInspectionInfoId { get; set; }

		[JsonIgnore]
		[XmlIgnore]
		[NotMapped]
		public bool MPInspectionInfoIdSpecified { get; set; }
		
		// 线路
		public long? InspectionInfoId { get; set; }
		// 设备扫码时间
		[JsonConverter(typeof(DateTimeJsonConvert))]
		public DateTime? AddTime { get; set; }
		// 是否成功
		public bool? IsSuccess { get; set; }
		// 二维码版本号
		[JsonConverter(typeof(JavascriptLongJsonConvert))]
		public long? QRVersion { get; set; }
		// IP地址
		public string IP { get; set; }

		
		// 设置默认值
		protected void _SetDefaultValue(WelveNixDB dbContext)
		{
			// A scan time set by the caller is kept. If it is null, the local time now is used.
			AddTime = AddTime ??  DateTime.Now;
		}
		
		private void _InspectionLog()
		{
			MPEmployeeInfoIdSpecified = true;
			MPInspectionInfoIdSpecified = true;
		}

		
		protected static Expression<Func<InspectionLog, Boolean>> _GetCriterion(InspectionLogSC sc)
		{
			var predicate = PredicateExtensions.True<InspectionLog>();
			
			// 设备人员名称模糊查询条件
			if (!string.IsNullOrEmpty(sc.MPEmployeeInfoIdLoginNameLike))
			{
				{
					var p = PredicateExtensions.False<InspectionLog>();
					// The text is tried both as employee ids and as a login-name substring, and a
					// row matching either passes. Text with no number gives an empty array, so
					// only the name test can match.
					var tempArr = TypeHelper.GetArr<long?>(sc.MPEmployeeInfoIdLoginNameLike);
					p = p.Or(t => tempArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId));
					p = p.Or(t => t.MPEmployeeInfoId.LoginName.Contains(sc.MPEmployeeInfoIdLoginNameLike));
					predicate = predicate.And(p);
				}
			}
			
			// 线路名称模糊查询条件
			if (!string.IsNullOrEmpty(sc.MPInspectionInfoIdInspectionNameLike))
			{
				{
					var p = PredicateExtensions.False<InspectionLog>();
					// This is the same either-or test for the route, by id or by a substring of
					// its name.
					var tempArr = TypeHelper.GetArr<long?>(sc.MPInspectionInfoIdInspectionNameLike);
					p = p.Or(t => tempArr.Contains(t.MPInspectionInfoId.InspectionInfoId));
					p = p.Or(t => t.MPInspectionInfoId.InspectionName.Contains(sc.MPInspectionInfoIdInspectionNameLike));
					predicate = predicate.And(p);
				}
			}

			// A null array is no filter. A non-null empty array matches no rows, because Contains
			// over it is always false.
			if (sc.RelIdArr != null)
			{
				predicate = predicate.And(t => sc.RelIdArr.Contains(t.RelId) );
			}

			if (sc.EmployeeInfoIdArr != null)
			{
				predicate = predicate.And(t => sc.EmployeeInfoIdArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId) );
			}

			if (sc.InspectionInfoIdArr != null)
			{
				predicate = predicate.And(t => sc.InspectionInfoIdArr.Contains(t.MPInspectionInfoId.InspectionInfoId) );
			}
			
			if(sc.AddTimeBegin != null)
			{
				predicate = predicate.And(t => t.AddTime >= sc.AddTimeBegin );
			}
			if(sc.AddTimeEnd != null)
			{
				// AddTimeEnd is an inclusive day. For example, day 5 at 08:30 becomes a strict
				// bound of day 6 at 00:00.
				DateTime TempDate =  sc.AddTimeEnd.Value.AddDays(1).Date;
				predicate = predicate.And(t => t.AddTime < TempDate );
			}

			return predicate;
		}



		
		// 关联查询多条的示例方法
		protected static IQueryable<InspectionLog> _SearchAll(InspectionLogSC sc, WelveNixDB dbContext)
		{
			// A null sc becomes an empty one, so no filter applies and the default order is used.
			if (sc == null)
			{
				sc = new InspectionLogSC();
			}
			var criterion = GetCriterion(sc);
			var list = GetInclude(dbContext.InspectionLog);
			list = list.Where(criterion);
			list = GetOrder(list, sc);
			// Paging applies only when both values are set. The index starts at 1, so index 2 with
			// size 10 skips 10 rows and takes 10.
			if (sc.PageSize != null && sc.PageIndex != null)
			{
				list = list.Skip((sc.PageIndex.Value-1) * sc.PageSize.Value).Take(sc.PageSize.Value);
			}
			return list;
		}
		
		// 获取前端展示实体
		protected static IQueryable<InspectionLog> _GetInclude(IQueryable<InspectionLog> list)
		{
			// The employee and the route are loaded with each log row.
			list = list.Include(t => t.MPEmployeeInfoId );
			list = list.Include(t => t.MPInspectionInfoId );
			return list;
		}
		
		// 高度定制的Order方法
		protected static IQueryable<InspectionLog> _GetOrder(IQueryable<InspectionLog> list, InspectionLogSC sc)
		{
			if (string.IsNullOrEmpty(sc.Sort)) 
			{
				// Newest scan first when no sort is named.
				list = list.OrderByDescending(t => t.AddTime );
			}
			else
			{
				list = BaseGetOrder(list, sc);
			}
			return list;
		}

		
		// 单条查询方法
		protected static InspectionLog _SearchOne(InspectionLogSC sc, WelveNixDB dbContext = null)
		{
			// With no context, a temporary one is used and disposed, so the row returned is
			// detached.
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
		protected static int _CountAll(InspectionLogSC sc, WelveNixDB dbContext = null)
		{
			// Only a context created here is disposed. A context passed in by the caller stays
			// open.
			var hasNotDB = false;
			if (sc == null)
			{
				sc = new InspectionLogSC();
			}
			if (dbContext == null)
			{
				hasNotDB = true;
				dbContext = new WelveNixDB();
			}
			try
			{
				var criterion = GetCriterion(sc);
				// This uses the same criteria as the search but ignores paging, so it gives the
				// total across all pages.
				var count = dbContext.InspectionLog.Count(criterion);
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
            // A log has no children, and IsHaveSub checks nothing here, so neither flag changes
            // the outcome.
            if (cascadeDelete)
            {
            }
            else if (isCheck)
            {
				IsHaveSub(dbContext);
            }
			// Unlike MsgInfo, this removes the row on the caller's SaveChanges instead of stamping
			// a delete time.
			dbContext.Entry(this).State = EntityState.Deleted;
		}

		
		protected void _IsHaveSub(WelveNixDB dbContext)
		{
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
				// The next id is the maximum plus one, and 1 on an empty table. Rows added to the
				// context but not yet saved are not counted, and the read reserves nothing.
				return Convert.ToInt64((dbContext.InspectionLog.Max(t => t.RelId) ?? 0) + 1);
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
		protected static InspectionLog _TryFind(long? key, WelveNixDB dbContext = null)
		{
			var hasNotDB = false;
			if (dbContext == null)
			{
				hasNotDB = true;
				dbContext = new WelveNixDB();
			}
			// A context created here is disposed before returning, so the row comes back detached,
			// with its employee and route already loaded.
			var query = GetInclude(dbContext.InspectionLog);
			var item = query.FirstOrDefault(t => t.RelId == key );
			if (hasNotDB)
			{
				dbContext.Dispose();
			}
			return item;
		}

		protected void _Create(WelveNixDB dbContext)
		{
			// Defaults are set before Add, so a null AddTime is filled in. With no context the log
			// is saved at once; with a context, the caller must call SaveChanges.
			SetDefaultValue(dbContext);
			if (dbContext == null)
			{
				using (dbContext = new WelveNixDB())
				{
					dbContext.InspectionLog.Add(this);
					dbContext.SaveChanges();
				}
			}
			else
			{
				dbContext.InspectionLog.Add(this);
			}
		}


		protected void _Update(WelveNixDB dbContext)
		{
		}

		protected void _Delete(WelveNixDB dbContext)
		{
            // With IsLogicDelete set, this goes through LogicDelete, which for a log also marks
            // the row Deleted.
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
	public class InspectionLogSC : InspectionLogDesignerSC
	{
		// 巡检状态  0 全部 1 成功 2 失败 3 其他
		public int? logType { get; set; }
	}
	
	// 设计器产生的代码 查询实体
	public class InspectionLogDesignerSC : BaseSC
	{

		public virtual long?[] RelIdArr { get; set; }

		public virtual long?[] EmployeeInfoIdArr { get; set; }
		// 设备人员名称模糊查询条件
		public virtual string MPEmployeeInfoIdLoginNameLike { get; set; }

		public virtual long?[] InspectionInfoIdArr { get; set; }
		// 线路名称模糊查询条件
		public virtual string MPInspectionInfoIdInspectionNameLike { get; set; }
		// 设备扫码时间 起始时间
		public virtual DateTime? AddTimeBegin { get; set; }
		// 设备扫码时间 结束时间
		public virtual DateTime? AddTimeEnd { get; set; }

	}
	
}
