/*
 * Maps the MsgInfo message table through Entity Framework and wraps search, count, lookup, create
 * and delete around it. A MsgInfoSC carries the filter values. _GetCriterion turns them into one
 * predicate, which _SearchAll applies to the set with the message type eagerly loaded, then orders
 * and pages. _CountAll applies the same predicate without include or paging. Each new MsgInfoSC
 * starts with a DefaultWhere that keeps only rows whose DeleteTime is null, so the logic delete
 * path, which stamps DeleteTime, hides a message from later searches and counts. _SearchOne,
 * _CountAll, _NewId, _TryFind and _Create open and dispose their own WelveNixDB when given null.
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
using WelveNix.DBModel.Msg;
using System.Xml.Serialization;

#endregion

namespace WelveNix.DBModel.Msg
{
	#region Model
	//消息信息
	[Table("[MsgInfo]")]
	public class MsgInfo :BaseDB<MsgInfo,WelveNixDB>
	{
		#region 构造函数
        /// <summary>
        /// Copied into the inherited IsAllowCascadeDelete by the constructor, so new messages start
        /// with cascade delete turned off.
        /// </summary>
        private Boolean _IsAllowCascadeDelete = false;
		public  MsgInfo ()
		{
			_MsgInfo();
			this.IsAllowCascadeDelete = this._IsAllowCascadeDelete;
		}
		#endregion
		#region 静态方法
		public static IList<MsgInfo> SearchAll(MsgInfoSC sc,WelveNixDB dbContext)
		{
			// ToArray runs the query while the caller's context is still open, so rows are loaded
			// now rather than deferred.
			return _SearchAll(sc,dbContext).ToArray();
		}
	    static public IQueryable<MsgInfo> GetInclude(IQueryable<MsgInfo> list)
		{
			return _GetInclude(list) ;
		}
		public static MsgInfo SearchOne(MsgInfoSC sc,WelveNixDB dbContext)
		{
			// dbContext may be null here; _SearchOne then uses a short-lived context of its own.
			return _SearchOne(sc,dbContext);
		}
		public static int CountAll(MsgInfoSC sc,WelveNixDB dbContext)
		{
			return _CountAll(sc,dbContext);
		}
		protected static Expression<Func<MsgInfo,bool>> GetCriterion(MsgInfoSC sc)
		{
			var result = _GetCriterion(sc);
			return result;
		}
		static protected IQueryable<MsgInfo> GetOrder(IQueryable<MsgInfo> list,MsgInfoSC sc)
		{
			return _GetOrder(list,sc);
		}
		public static MsgInfo TryFind(long? key,WelveNixDB dbContext)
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
		    // Highest MsgInfoId plus one, computed without writing anything; _Create does not use
		    // it because MsgInfoId is database generated.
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
        /// MsgInfoId
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public Int64? MsgInfoId {get;set;}
		/// <summary>
        /// MsgTypeId
        /// </summary>
        [ForeignKey("MsgTypeId")]
        public MsgType MPMsgTypeId { get; set; }
        /// <summary>
        /// 级联删除单据
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public Boolean MPMsgTypeIdSpecified { get; set; }
		/// <summary>
        /// 消息类型
        /// </summary>
		public Int64? MsgTypeId {get;set;}
		/// <summary>
        /// 标题
        /// </summary>
		public String MsgTitle {get;set;}
		/// <summary>
        /// 消息内容
        /// </summary>
		public String MsgContent {get;set;}
		/// <summary>
        /// 消息链接 如果内容只截取部分展示，可设置链接 用于弹出显示完整信息2014-09-25
        /// </summary>
		public String MsgLink {get;set;}
		/// <summary>
        /// 发送时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime {get;set;}
		/// <summary>
        /// 删除时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? DeleteTime {get;set;}
		/// <summary>
        /// 消息是否打开或查看过
        /// </summary>
		public Boolean? IsRead {get;set;}
		/// <summary>
        /// 发送目标ID ToType：0 指定发送对象id
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public Int64? ToId {get;set;}
		/// <summary>
		/// 设置初始值
		///</summary>
		protected void _SetDefaultValue(WelveNixDB dbContext)
		{
			// Only a missing AddTime is filled, with local current time; a send time set by the
			// caller is kept.
			AddTime = AddTime ?? DateTime.Now;
		}
		///<summary>
		///初始化属性
		///</summary>
		private void _MsgInfo()
		{
			// Under XmlSerializer's XxxSpecified convention this flag governs whether MPMsgTypeId
			// is written; it is NotMapped and JSON-ignored, so it never reaches the table.
			this.MPMsgTypeIdSpecified = true;
		}
		///<summary>
		/// 准则
		///</summary>
		protected static Expression<Func<MsgInfo, bool>> _GetCriterion(MsgInfoSC sc)
		{
            // Each filled SC value ANDs one clause onto an always-true start, and DefaultWhere is
            // ANDed in as well. The lambdas capture sc itself, so its values are read when the
            // query is translated and run.
            Expression<Func<MsgInfo, Boolean>> result = r => true;
            if (!string.IsNullOrEmpty(sc.MPMsgTypeIdTypeNameLike))
            {
                Expression<Func<MsgInfo, bool>> temp = t => false;
                // The same text is used two ways: TypeHelper.GetArr turns it into an id array, and
                // it is also matched as a substring of TypeName; a row passes if either holds.
                var tempArr = TypeHelper.GetArr<long?>(sc.MPMsgTypeIdTypeNameLike);
                temp = temp.Or(t => tempArr.Contains(t.MPMsgTypeId.MsgTypeId));
                temp = temp.Or(t => t.MPMsgTypeId.TypeName.Contains(sc.MPMsgTypeIdTypeNameLike));
                result = result.And(temp);
            }
            // Ids and title text form one OR group: with MsgInfoIdArr {5} and MsgTitleLike "abc",
            // message 5 and every message whose title contains "abc" pass. An empty id array
            // counts as not given.
            if(!string.IsNullOrEmpty(sc.MsgTitleLike) || (sc.MsgInfoIdArr != null && sc.MsgInfoIdArr.Length > 0))
            {
	            Expression<Func<MsgInfo, bool>> temp = t => false;
	            if (sc.MsgInfoIdArr != null && sc.MsgInfoIdArr.Length > 0)
	            {
	                temp = temp.Or(t => sc.MsgInfoIdArr.Contains(t.MsgInfoId));
	            }
	            if (!string.IsNullOrEmpty(sc.MsgTitleLike))
	            {
	                temp = temp.Or(t => t.MsgTitle.Contains(sc.MsgTitleLike));
	            }
	            result = result.And(temp);
            }
            // By default this is DeleteTime == null, so logically deleted messages are left out.
            result = result.And(sc.DefaultWhere);
            if (sc.MsgTypeIdArr != null)
            {
                // Unlike MsgInfoIdArr, any non-null array applies here, so an empty MsgTypeIdArr
                // matches no rows; the match goes through the MPMsgTypeId navigation.
                result = result.And(t => sc.MsgTypeIdArr.Contains(t.MPMsgTypeId.MsgTypeId));
            }
            if (!string.IsNullOrEmpty(sc.MsgTitle))
            {
                result = result.And(t => t.MsgTitle == sc.MsgTitle);
            }
            if (!string.IsNullOrEmpty(sc.MsgTitle))
            {
                result = result.And(t => t.MsgTitle == sc.MsgTitle);
            }
            if (sc.AddTimeBegin != null)
            {
                result = result.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd != null)
            {
                // The end bound becomes midnight after AddTimeEnd's day and is exclusive, so an
                // end of day D at 14:30 still admits every message sent on D.
                var tempDate = sc.AddTimeEnd.Value.AddDays(1).Date;   
            	result = result.And(t => t.AddTime < tempDate);
            }
            if (sc.ToId != null)
            {
                result = result.And(t => t.ToId == sc.ToId);
            }
            return result;
		}
		///<summary>
		///查询
		///</summary>
		protected static IQueryable<MsgInfo> _SearchAll(MsgInfoSC sc,WelveNixDB dbContext)
		{
            // A null SC is replaced with a fresh one, which still carries the DeleteTime filter.
            if (sc == null)
            {
                sc = new MsgInfoSC();
            }
            var whereCondition = GetCriterion(sc);
            // dbContext must be non-null here.
            var result = GetInclude(dbContext.MsgInfo);
            result = result.Where(whereCondition);
            // Ordering comes before Skip and Take because LINQ to Entities only accepts Skip on an
            // ordered query.
            result = GetOrder(result, sc);
			//分页处理
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                // PageIndex is one-based: PageIndex 3 with PageSize 20 skips 40 rows and takes 20.
                // Paging needs both values.
                result = result.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
			return result;
		}
		///<summary>
		///级联加载
		///</summary>
		protected static IQueryable<MsgInfo> _GetInclude(IQueryable<MsgInfo> list)
		{
			// Eager loading keeps MPMsgTypeId usable after a temporary context, as in _SearchOne
			// or _TryFind, is disposed.
			list = list.Include(t=>t.MPMsgTypeId);
			return list;
		}
		///<summary>
		///排序
		///</summary>
		protected  static IQueryable<MsgInfo> _GetOrder(IQueryable<MsgInfo> list,MsgInfoSC sc)
		{
            // With no Sort text the newest messages come first; otherwise the inherited
            // BaseGetOrder applies the SC's sort.
            if (string.IsNullOrEmpty(sc.Sort))
            {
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
		protected static MsgInfo _SearchOne(MsgInfoSC sc,WelveNixDB dbContext=null)
		{
			if (dbContext == null)
			{
				// FirstOrDefault runs inside the using block, so the row and its type are loaded
				// before the context is disposed.
				using (WelveNixDB tempContext = new WelveNixDB())
				{
					return _SearchAll(sc, tempContext).FirstOrDefault();
				}
			}
			var result = _SearchAll(sc,dbContext).FirstOrDefault();
			return result;
		}
		///<summary>
		///求总数
		///</summary>
		protected static int _CountAll(MsgInfoSC sc,WelveNixDB dbContext=null)
		{
            // needClose records whether this method opened the context, so a caller's context is
            // never disposed here.
            Boolean needClose = false;
            if (sc == null)
            {
                sc = new MsgInfoSC();
            }
			if (dbContext == null)
	        {
	            needClose = true;
	            dbContext = new WelveNixDB();
	        }
			try
			{
				var criterion = GetCriterion(sc);
            	// No include, ordering or paging: the total covers every match, suited to showing
            	// beside a paged search.
            	var result = dbContext.MsgInfo.Count(criterion);
	            return result;
	        }
	        finally
	        {
	            if (needClose)
	                dbContext.Dispose();
	        }
        }
		///<summary>
		///逻辑删除2014-07-30
		///</summary>
		protected void _LogicDelete(Boolean isCheck,Boolean cascadeDelete,WelveNixDB dbContext)
		{
			// With cascadeDelete set no child check runs; otherwise isCheck decides whether
			// IsHaveSub is asked.
			if (cascadeDelete)
             {
             }
             else if (isCheck)
             {
                 IsHaveSub(dbContext);
             }
             // Stamping DeleteTime is what hides the message, since DefaultWhere filters on
             // DeleteTime == null; the row stays in the table and the change is stored only when
             // the caller saves a context tracking this entity.
             DeleteTime = DateTime.Now;
             Update(dbContext);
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
				// An empty table gives a null Max, which becomes 0, so the first id is 1; a
				// highest id of 41 gives 42.
				var result= Convert.ToInt64(dbContext.MsgInfo.Max(t => t.MsgInfoId)??  0 ) + 1;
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
			// When DBTypeHelper.GetInt64 gives null, or no row matches, nothing happens. isCheck
			// is passed as false, so IsHaveSub is skipped.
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
		protected static MsgInfo _TryFind(long? key,WelveNixDB dbContext=null)
		{
			Boolean needClose = false;
            if (dbContext == null)
            {
                needClose = true;
                dbContext = new WelveNixDB();
            }
            // Include keeps the type loaded after a context opened here is disposed.
            var tempDbSet = GetInclude(dbContext.MsgInfo);
            var result = tempDbSet.FirstOrDefault(t => t.MsgInfoId== key);
            if (needClose)
                dbContext.Dispose();
            return result;
		}
		///<summary>
		///创建
		///</summary>
		protected void _Create(WelveNixDB dbContext)
		{
        	// Defaults are filled before the add so the inserted row has an AddTime.
        	SetDefaultValue(dbContext);
        	if (dbContext == null)
        	{
            	// Without a context the message is inserted and saved at once; with a supplied
            	// context it is only added, and the caller must call SaveChanges.
            	using (dbContext = new WelveNixDB())
            	{
                	dbContext.MsgInfo.Add(this);
                	dbContext.SaveChanges();
            	}
        	}
        	else
        	{
            	dbContext.MsgInfo.Add(this);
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
			// IsLogicDelete comes from the base class; when set, deletion becomes LogicDelete with
			// cascade on, which stamps DeleteTime, otherwise the entry is marked Deleted so the
			// caller's SaveChanges removes the row.
			if (IsLogicDelete)
                LogicDelete(false, true,dbContext);
            else
                dbContext.Entry<MsgInfo>(this).State = EntityState.Deleted;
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
    public class MsgInfoSC : MsgInfoDesignerSC
    {
    }
    public class MsgInfoDesignerSC : BaseSC
    {
        /// <summary>
        /// Set per instance in the constructor and always ANDed in by _GetCriterion.
        /// </summary>
        internal Expression<Func<MsgInfo, bool>> DefaultWhere;
        public MsgInfoDesignerSC()
        {
            var tempParameterExpression = Expression.Parameter(typeof(MsgInfo), "t"); 
            // Builds t => t.DeleteTime == null by hand: DateTime's equality operator is used in
            // lifted form with liftToNull false, so a null DeleteTime against the null constant
            // gives true and any set value gives false.
            DefaultWhere =  Expression.Lambda<Func<MsgInfo, bool>>(Expression.Equal(Expression.Property(tempParameterExpression, typeof(MsgInfo).GetMethod("get_DeleteTime")), Expression.Constant(null, typeof(DateTime?)),false,typeof(DateTime).GetMethod("op_Equality", new Type[] { typeof(DateTime), typeof(DateTime) })) ,tempParameterExpression);     
        }
        public virtual Int64?[] MsgInfoIdArr {get;set;}
        public virtual Int64?[] MsgTypeIdArr {get;set;}
        public virtual string MPMsgTypeIdTypeNameLike {get;set;}
        public virtual string MsgTitle {get;set;}
        public virtual string MsgTitleLike {get;set;}
        public virtual DateTime? AddTimeBegin {get;set;}
        public virtual DateTime? AddTimeEnd {get;set;}
        public virtual Int64? ToId {get;set;}
}
	#endregion
}
