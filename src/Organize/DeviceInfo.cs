/*
 * Maps the DeviceInfo table of client devices, each tied to an organisation through OrganizeId and
 * its MPOrganizeId navigation, and wraps search, count, lookup, create and delete around it.
 * DeviceInfoSC values become one predicate in _GetCriterion. _SearchAll applies that predicate to
 * the set with the organisation eagerly loaded, then orders and pages it, and _CountAll reuses it
 * without paging. The search conditions add no deleted-row filter, and every delete route that
 * reaches an entity marks it Deleted, so the row goes when the caller saves. Methods given a null
 * context open and dispose their own.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Entity;

using LansumCommon;
using LansumCommon.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Schema;
using Newtonsoft.Json.Converters;
using WelveNix.DBModel.Organize;
using System.Xml.Serialization;

#endregion

namespace WelveNix.DBModel.Organize
{
	#region Model
	//客户端设备信息表
	[Table("[DeviceInfo]")]
	public class DeviceInfo :BaseDB<DeviceInfo,WelveNixDB>
	{
		#region 构造函数
        /// <summary>
        /// Copied into the inherited IsAllowCascadeDelete in the constructor, so new devices start
        /// with cascade delete off.
        /// </summary>
        private Boolean _IsAllowCascadeDelete = false;
		public  DeviceInfo ()
		{
			_DeviceInfo();
			this.IsAllowCascadeDelete = this._IsAllowCascadeDelete;
		}
		#endregion
		#region 静态方法
		public static IList<DeviceInfo> SearchAll(DeviceInfoSC sc,WelveNixDB dbContext)
		{
			// ToArray loads the rows while the caller's context is still open.
			return _SearchAll(sc,dbContext).ToArray();
		}
	    static public IQueryable<DeviceInfo> GetInclude(IQueryable<DeviceInfo> list)
		{
			return _GetInclude(list) ;
		}
		public static DeviceInfo SearchOne(DeviceInfoSC sc,WelveNixDB dbContext)
		{
			// A null dbContext is allowed; _SearchOne then uses a short-lived context of its own.
			return _SearchOne(sc,dbContext);
		}
		public static int CountAll(DeviceInfoSC sc,WelveNixDB dbContext)
		{
			return _CountAll(sc,dbContext);
		}
		protected static Expression<Func<DeviceInfo,bool>> GetCriterion(DeviceInfoSC sc)
		{
			var result = _GetCriterion(sc);
			return result;
		}
		static protected IQueryable<DeviceInfo> GetOrder(IQueryable<DeviceInfo> list,DeviceInfoSC sc)
		{
			return _GetOrder(list,sc);
		}
		public static DeviceInfo TryFind(long? key,WelveNixDB dbContext)
		{
			return _TryFind(key,dbContext);
		}
		#endregion
		#region 实例方法 EF
		//创建时自动触发
		public override void Create(WelveNixDB dbContext)
		{
			_Create(dbContext);
        }
		public static long? NewId(WelveNixDB dbContext)
		{
		    // Highest DeviceInfoId plus one, read-only; _Create does not use it since the key is
		    // database generated.
		    return _NewId(dbContext);
        }
        //修改时自动触发
        public override void Update(WelveNixDB dbContext)
		{
			_Update(dbContext);
		}
		//设置默认值 2014-07-30
		public override void SetDefaultValue(WelveNixDB dbContext)
		{
			_SetDefaultValue(dbContext);
		}
		//删除
		public override void Delete(WelveNixDB dbContext)
		{
			_Delete(dbContext);
		}
		//自动触发逻辑删除
		public override void LogicDelete(Boolean isCheck,Boolean cascadeDelete,WelveNixDB dbContext)
		{
			_LogicDelete(isCheck,cascadeDelete,dbContext);
		}
		//自动触发，用于前端页面删除后台主键，业务逻辑方式删除数据 没有缓存不要用2014-04-24
		public static void DeleteByPrimaryKey(String key,Boolean cascadeDelete,WelveNixDB dbContext)
		{
		    _DeleteByPrimaryKey(key,cascadeDelete,dbContext);
        }
		public override void IsHaveSub(WelveNixDB dbContext)
		{
			_IsHaveSub(dbContext);
        }
		public override void IsValid(WelveNixDB dbContext)
		{
			_IsValid(dbContext);
        }
        #endregion
        /// <summary>
        /// DeviceInfoId
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public Int64? DeviceInfoId {get;set;}
		/// <summary>
        /// OrganizeId
        /// </summary>
        [ForeignKey("OrganizeId")]
        public OrganizeInfo MPOrganizeId { get; set; }
        /// <summary>
        /// 级联删除单据
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public Boolean MPOrganizeIdSpecified { get; set; }
		/// <summary>
        /// 单位
        /// </summary>
		public Int64? OrganizeId {get;set;}
		/// <summary>
        /// 设备唯一标识，要求统一分配，比如使用时间戳+设备随机码+Hash 按一定策略生成000
        /// </summary>
		public String DevinceUNID {get;set;}
		/// <summary>
        /// 注册时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime {get;set;}
		/// <summary>
		/// 设置初始值
		///</summary>
		protected void _SetDefaultValue(WelveNixDB dbContext)
		{
			// Only a missing AddTime is filled, with local current time; a registration time set
			// by the caller is kept.
			AddTime = AddTime ?? DateTime.Now;
		}
		///<summary>
		///初始化属性
		///</summary>
		private void _DeviceInfo()
		{
			// Flag for XmlSerializer's XxxSpecified convention governing MPOrganizeId; NotMapped
			// and JSON-ignored, so it is never stored.
			this.MPOrganizeIdSpecified = true;
		}
		///<summary>
		/// 准则
		///</summary>
		protected static Expression<Func<DeviceInfo, bool>> _GetCriterion(DeviceInfoSC sc)
		{
            // Each filled SC value ANDs one clause onto an always-true start, so an SC with
            // nothing set matches every device.
            Expression<Func<DeviceInfo, Boolean>> result = r => true;
            if (!string.IsNullOrEmpty(sc.MPOrganizeIdOrganizeNameLike))
            {
                Expression<Func<DeviceInfo, bool>> temp = t => false;
                // The text doubles as an id list via TypeHelper.GetArr and as a substring of
                // OrganizeName; a device passes if either matches.
                var tempArr = TypeHelper.GetArr<long?>(sc.MPOrganizeIdOrganizeNameLike);
                temp = temp.Or(t => tempArr.Contains(t.MPOrganizeId.OrganizeId));
                temp = temp.Or(t => t.MPOrganizeId.OrganizeName.Contains(sc.MPOrganizeIdOrganizeNameLike));
                result = result.And(temp);
            }
            // Any non-null array filters, so an empty DeviceInfoIdArr or OrganizeIdArr returns no
            // devices.
            if (sc.DeviceInfoIdArr != null)
            {
                result = result.And(t => sc.DeviceInfoIdArr.Contains(t.DeviceInfoId));
            }
            if (sc.OrganizeIdArr != null)
            {
                result = result.And(t => sc.OrganizeIdArr.Contains(t.MPOrganizeId.OrganizeId));
            }
            if (sc.AddTimeBegin != null)
            {
                // Inclusive lower bound at the exact time given.
                result = result.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd != null)
            {
                // Exclusive bound at midnight after AddTimeEnd's day: an end of day D at 09:00
                // still admits devices registered any time on D.
                var tempDate = sc.AddTimeEnd.Value.AddDays(1).Date;   
            	result = result.And(t => t.AddTime < tempDate);
            }
            return result;
		}
		///<summary>
		///查询
		///</summary>
		protected static IQueryable<DeviceInfo> _SearchAll(DeviceInfoSC sc,WelveNixDB dbContext)
		{
            // A null SC becomes an empty one, which selects all devices.
            if (sc == null)
            {
                sc = new DeviceInfoSC();
            }
            var whereCondition = GetCriterion(sc);
            // dbContext must be non-null here.
            var result = GetInclude(dbContext.DeviceInfo);
            result = result.Where(whereCondition);
            // Order precedes Skip and Take, since LINQ to Entities needs an ordered query for
            // Skip.
            result = GetOrder(result, sc);
			//分页处理
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                // One-based pages: PageIndex 2 with PageSize 10 skips 10 and takes 10; paging
                // needs both values.
                result = result.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
			return result;
		}
		///<summary>
		///级联加载
		///</summary>
		protected static IQueryable<DeviceInfo> _GetInclude(IQueryable<DeviceInfo> list)
		{
			// Eager loading keeps MPOrganizeId usable after a temporary context is disposed, as in
			// _TryFind.
			list = list.Include(t=>t.MPOrganizeId);
			return list;
		}
		///<summary>
		///排序
		///</summary>
		protected  static IQueryable<DeviceInfo> _GetOrder(IQueryable<DeviceInfo> list,DeviceInfoSC sc)
		{
            if (string.IsNullOrEmpty(sc.Sort))
            {
                // Newest registrations come first when Sort is empty; otherwise BaseGetOrder
                // applies the SC's sort.
                list = list.OrderByDescending(t => t.AddTime); ;
            }
            else
            {
                list = BaseGetOrder(list, sc);
            }
			return list;
		}
		///<summary>
		///查询第一项,没数据时返回 null
		///</summary>
		protected static DeviceInfo _SearchOne(DeviceInfoSC sc,WelveNixDB dbContext=null)
		{
			if (dbContext == null)
			{
				using (WelveNixDB tempContext = new WelveNixDB())
				{
					// The row is fetched before the using block disposes the context.
					return _SearchAll(sc, tempContext).FirstOrDefault();
				}
			}
			var result = _SearchAll(sc,dbContext).FirstOrDefault();
			return result;
		}
		///<summary>
		///求总数
		///</summary>
		protected static int _CountAll(DeviceInfoSC sc,WelveNixDB dbContext=null)
		{
            // needClose makes sure only a context opened here is disposed.
            Boolean needClose = false;
            if (sc == null)
            {
                sc = new DeviceInfoSC();
            }
			if (dbContext == null)
	        {
	            needClose = true;
	            dbContext = new WelveNixDB();
	        }
			try
			{
				var criterion = GetCriterion(sc);
            	// No include, ordering or paging, so the total covers every match.
            	var result = dbContext.DeviceInfo.Count(criterion);
	            return result;
	        }
	        finally
	        {
	            if (needClose)
	                dbContext.Dispose();
	        }
        }
		///<summary>
		///逻辑删除2014-04-18 级联删除
		///</summary>
		protected void _LogicDelete(Boolean isCheck,Boolean cascadeDelete,WelveNixDB dbContext)
		{
			// Cascade skips the child check; otherwise isCheck decides whether IsHaveSub runs.
			if (cascadeDelete)
             {
             }
             else if (isCheck)
             {
                 IsHaveSub(dbContext);
             }
			 // Whatever the flags are, this always ends in marking the row Deleted.
			 dbContext.Entry(this).State = EntityState.Deleted;
		}
		//检查，有其他数据引用是报错，比如分单之类的 
		/// <summary>
		/// 检查是否有下一级的数据 2014-04-24
		///</summary>
		protected void _IsHaveSub(WelveNixDB dbContext)
		{
		}
		/// <summary>
		/// 创建ID
		///</summary>
		protected static long? _NewId(WelveNixDB dbContext=null)
		{
		    Boolean needClose = false;
			if (dbContext == null)
	        {
	            needClose = true;
	            dbContext = new WelveNixDB();
	        }
			try
			{
				// A null Max on an empty table becomes 0, so the first value is 1.
				var result= Convert.ToInt64(dbContext.DeviceInfo.Max(t => t.DeviceInfoId)??  0 ) + 1;
				return result;
	        }
	        finally
	        {
	            if (needClose)
	                dbContext.Dispose();
	        }
		}
		///<summary>
		///根据主键删除自己 2014-04-24
		///</summary>
		protected static void _DeleteByPrimaryKey(String key, Boolean cascadeDelete,WelveNixDB dbContext)
		{
			// When GetInt64 gives null or no device matches, nothing happens; isCheck false skips
			// IsHaveSub.
			var id = DBTypeHelper.GetInt64(key);
			if (id != null)
			{
				var dbModel = TryFind(id,dbContext);
	            if (dbModel != null)
	                dbModel.LogicDelete(false, cascadeDelete,dbContext);
			}
		}
		///<summary>
		///根据主键查找
		///</summary>
		protected static DeviceInfo _TryFind(long? key,WelveNixDB dbContext=null)
		{
			Boolean needClose = false;
            if (dbContext == null)
            {
                needClose = true;
                dbContext = new WelveNixDB();
            }
            // Include keeps the organisation loaded after a context opened here is disposed.
            var tempDbSet = GetInclude(dbContext.DeviceInfo);
            var result = tempDbSet.FirstOrDefault(t => t.DeviceInfoId== key);
            if (needClose)
                dbContext.Dispose();
            return result;
		}
		///<summary>
		///创建
		///</summary>
		protected void _Create(WelveNixDB dbContext)
		{
        	// AddTime is defaulted before the add.
        	SetDefaultValue(dbContext);
        	if (dbContext == null)
        	{
            	// Without a context the device is added and saved at once; with one it is only
            	// added, and the caller saves.
            	using (dbContext = new WelveNixDB())
            	{
                	dbContext.DeviceInfo.Add(this);
                	dbContext.SaveChanges();
            	}
        	}
        	else
        	{
            	dbContext.DeviceInfo.Add(this);
        	}
		}
		///<summary>
		///修改
		///</summary>
		protected void _Update(WelveNixDB dbContext)
		{
		}
		///<summary>
		///物理删除
		///</summary>
		protected void _Delete(WelveNixDB dbContext)
		{
			// Both branches end with the entity marked Deleted in dbContext, so dbContext must be
			// non-null and the row is removed when the caller saves.
			if (IsLogicDelete)
                LogicDelete(false, true,dbContext);
            else
                dbContext.Entry<DeviceInfo>(this).State = EntityState.Deleted;
		}
		/// <summary>
		/// 验证数据 2014-07-30
		///</summary>
		protected void _IsValid(WelveNixDB dbContext)
		{
		}
	}
	#endregion
	#region searchcondition
	//查询准则
    public class DeviceInfoSC : DeviceInfoDesignerSC
    {
    }
    /// <summary>
    /// Holds no default condition, so searches return every stored device that matches the fields
    /// set.
    /// </summary>
    public class DeviceInfoDesignerSC : BaseSC
    {
        public virtual Int64?[] DeviceInfoIdArr {get;set;}
        public virtual Int64?[] OrganizeIdArr {get;set;}
        public virtual string MPOrganizeIdOrganizeNameLike {get;set;}
        public virtual DateTime? AddTimeBegin {get;set;}
        public virtual DateTime? AddTimeEnd {get;set;}
}
	#endregion
}
