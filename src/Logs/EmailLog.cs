/*
 * Entity mapped to the EmailLog table, with static search, count, find and id helpers and instance
 * create and delete methods that forward to private-style underscore versions. A search flows from
 * SearchAll or SearchOne into _SearchAll, which builds a predicate from an EmailLogSC in
 * _GetCriterion, eager-loads the email type, orders, then pages. Most helpers take an optional
 * WelveNixDB: when it is null they open their own context and dispose it before returning. When a
 * context is passed, Create and the delete methods only add or mark entities, and the caller must
 * save changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace WelveNix.DBModel.Logs
{
	/// <summary>
	/// EmailLog:
	/// </summary>
	[Table("[EmailLog]")]
	public class EmailLog : BaseDB<EmailLog, WelveNixDB>
	{
		/// <summary>
		/// Default for cascade deletion; the constructor copies it into IsAllowCascadeDelete after
		/// _EmailLog runs.
		/// </summary>
		private bool _IsAllowCascadeDelete = false;

		public EmailLog()
		{
			_EmailLog();
			IsAllowCascadeDelete = _IsAllowCascadeDelete;
		}

		/// <summary>
		/// 搜索所有
		/// </summary>
		public static IList<EmailLog> SearchAll(EmailLogSC sc, WelveNixDB dbContext)
		{
			// ToArray runs the query at once, so the results exist before the caller disposes the
			// context.
			return _SearchAll(sc, dbContext).ToArray();
		}

		/// <summary>
		/// 获取子类
		/// </summary>
		public static IQueryable<EmailLog> GetInclude(IQueryable<EmailLog> list)
		{
			return _GetInclude(list);
		}

		/// <summary>
		/// 搜索
		/// </summary>
		public static EmailLog SearchOne(EmailLogSC sc, WelveNixDB dbContext)
		{
			return _SearchOne(sc, dbContext);
		}

		/// <summary>
		/// 搜索count
		/// </summary>
		/// <param name="sc"></param>
		/// <param name="dbContext"></param>
		/// <returns></returns>
		public static int CountAll(EmailLogSC sc, WelveNixDB dbContext)
		{
			return _CountAll(sc, dbContext);
		}

		protected static Expression<Func<EmailLog, bool>> GetCriterion(EmailLogSC sc)
		{
			var p = _GetCriterion(sc);
			return p;
		}

		/// <summary>
		/// 设置排序
		/// </summary>
		/// <param name="list"></param>
		/// <param name="sc"></param>
		/// <returns></returns>
		protected static IQueryable<EmailLog> GetOrder(IQueryable<EmailLog> list, EmailLogSC sc)
		{
			return _GetOrder(list, sc);
		}

		/// <summary>
		/// 获取主键
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public static EmailLog TryFind(Int64? key, WelveNixDB dbContext)
		{
			return _TryFind(key, dbContext);
		}

		/// <summary>
		/// 创建
		/// </summary>
		public override void Create(WelveNixDB dbContext)
		{
			_Create(dbContext);
		}

		/// <summary>
		/// 获取新的唯一键
		/// </summary>
		/// <returns></returns>
		public static Int64? NewId(WelveNixDB dbContext)
		{
			return _NewId(dbContext);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public override void Update(WelveNixDB dbContext)
		{
			_Update(dbContext);
		}

		/// <summary>
		/// 设置修改默认值
		/// </summary>
		public override void SetDefaultValue(WelveNixDB dbContext)
		{
			_SetDefaultValue(dbContext);
		}

		/// <summary>
		/// 删除对象。
		/// </summary>
		public override void Delete(WelveNixDB dbContext)
		{
			_Delete(dbContext);
		}

		/// <summary>
		/// 逻辑删除对象。如果是主对象,可以级联删除下级子对象.
		/// </summary>
		/// <param name="isCheck">是否检查有下级对象</param>
		/// <param name="cascadeDelete">是否级联删除下级子对象</param>
		/// <param name="dbContext">数据库上下文</param>
		public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
		{
			_LogicDelete(isCheck, cascadeDelete, dbContext);
		}

		/// <summary>
		/// 递归按主键删除本对象的方法。如果是主对象,可以级联删除下级子对象.
		/// </summary>
		/// <param name="key">主键字符串,格式为: 值1,值2</param>
		/// <param name="cascadeDelete">是否级联删除子对象</param>
		/// <param name="dbContext">数据库上下文</param>
		public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
		{
			_DeleteByPrimaryKey(key, cascadeDelete, dbContext);
		}

		/// <summary>
		/// 判断是否有没删除的下级对象
		/// </summary>
		/// <param name="dbContext"></param>
		public override void IsHaveSub(WelveNixDB dbContext)
		{
			_IsHaveSub(dbContext);
		}

		/// <summary>
		/// 验证数据的有效性(在IsValid()方法中编码实现)
		/// </summary>
		public override void IsValid(WelveNixDB dbContext)
		{
			_IsValid(dbContext);
		}

        /// <summary>
        /// 邮件日志编号EmailLogId
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Nullable<Int64> EmailLogId{get;set;}

        // <summary>
        /// 邮件类别EmailType:
        /// </summary>
        [ForeignKey("EmailTypeId")]
        public EmailType MPEmailTypeId { get; set; }

        /// <summary>
        /// Not stored and left out of JSON and XML output; _EmailLog sets it true for every new
        /// instance.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPEmailTypeIdSpecified { get; set; }

        /// <summary>
        /// 邮件类别EmailTypeId
        /// </summary>
        public Nullable<Int64> EmailTypeId{get;set;}
        /// <summary>
        /// 目标邮箱Email
        /// </summary>
        public string Email{get;set;}
        /// <summary>
        /// 邮件TitleTitle
        /// </summary>
        public string Title{get;set;}
        /// <summary>
        /// 邮件内容Content
        /// </summary>
        public string Content{get;set;}
        /// <summary>
        /// 添加时间AddTime
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public Nullable<DateTime> AddTime{get;set;}
        /// <summary>
        /// 发送后的返回码RetCode
        /// </summary>
        public string RetCode{get;set;}
        /// <summary>
        /// 是否成功IsSuccess
        /// </summary>
        public Nullable<bool> IsSuccess{get;set;}

		protected void _SetDefaultValue(WelveNixDB dbContext)
		{
		// Fills AddTime with local now only when the caller left it null, so an explicit time is
		// kept; _Create calls this before adding the row.
		AddTime = AddTime ?? DateTime.Now;
		}

		private void _EmailLog()
		{
            // <summary>
            /// EmailType:邮件类别
            /// </summary>
            MPEmailTypeIdSpecified = true;
		}

		protected static Expression<Func<EmailLog, bool>> _GetCriterion(EmailLogSC sc)
		{
			
			// Starts from an always-true predicate so each supplied criterion is ANDed on; with
			// all criteria empty every row matches.
			var ScWhere = PredicateExtensions.True<EmailLog>();
			if(!String.IsNullOrEmpty(sc.MPEmailTypeIdEmailTypeNameLike))
			{
                // The type filter is its own OR group starting from false: a row matches if its
                // type id is among the ids TypeHelper.GetArr returns for the text, or its type
                // name contains the text.
                var emailTypeWhere = PredicateExtensions.False<EmailLog>();
                var tempArr = LansumCommon.TypeHelper.GetArr<Nullable<Int64>>(sc.MPEmailTypeIdEmailTypeNameLike); 
                emailTypeWhere = emailTypeWhere.Or(t => tempArr.Contains(t.MPEmailTypeId.EmailTypeId));
				emailTypeWhere = emailTypeWhere.Or(t => t.MPEmailTypeId.EmailTypeName.Contains(sc.MPEmailTypeIdEmailTypeNameLike));
				ScWhere = ScWhere.And(emailTypeWhere);
			}
			// TitleLike, the id list and RetCodeLike form one OR group, so a row matches if any
			// supplied one matches, and that group as a whole is ANDed with the rest.
			if(!String.IsNullOrEmpty(sc.TitleLike) || sc.EmailLogIdArr != null && sc.EmailLogIdArr.Length > 0 || !String.IsNullOrEmpty(sc.RetCodeLike))
			{
				Expression<Func<EmailLog, bool>> orWhere = PredicateExtensions.False<EmailLog>();
				if(sc.EmailLogIdArr != null && sc.EmailLogIdArr.Length > 0)
				{
					orWhere = orWhere.Or(t=>sc.EmailLogIdArr.Contains(t.EmailLogId));
				}
				if(!String.IsNullOrEmpty(sc.TitleLike))
				{
					orWhere = orWhere.Or<EmailLog>(t => t.Title.Contains(sc.TitleLike));
				}
				if(!String.IsNullOrEmpty(sc.RetCodeLike))
				{
					orWhere = orWhere.Or<EmailLog>(t => t.RetCode.Contains(sc.RetCodeLike));
				}
				ScWhere = ScWhere.And(orWhere);
			}
			// Applied whenever the array is non-null; an empty array matches no rows, since
			// Contains is then false for every row.
			if(sc.EmailTypeIdArr != null)
			{
				ScWhere = ScWhere.And<EmailLog>(t => sc.EmailTypeIdArr.Contains(t.MPEmailTypeId.EmailTypeId));
			}
			if(!String.IsNullOrEmpty(sc.Email))
			{
				ScWhere = ScWhere.And<EmailLog>(t => t.Email == sc.Email);
			}
			if(!String.IsNullOrEmpty(sc.Title))
			{
				ScWhere = ScWhere.And<EmailLog>(t => t.Title == sc.Title);
			}
			if(!String.IsNullOrEmpty(sc.Title))
			{
				ScWhere = ScWhere.And<EmailLog>(t => t.Title == sc.Title);
			}
			if(sc.AddTimeBegin.HasValue)
			{
				ScWhere = ScWhere.And<EmailLog>(t => t.AddTime >= sc.AddTimeBegin);
			}
			if(sc.AddTimeEnd.HasValue)
			{
				// Turns the end date into an exclusive bound at the next midnight, so an end of
				// 14:30 still admits every row from the whole end day.
				var TempDate = sc.AddTimeEnd.Value.AddDays( 1).Date;
				ScWhere = ScWhere.And<EmailLog>(t => t.AddTime < TempDate);
			}
			if(!String.IsNullOrEmpty(sc.RetCode))
			{
				ScWhere = ScWhere.And<EmailLog>(t => t.RetCode == sc.RetCode);
			}
			if(!String.IsNullOrEmpty(sc.RetCode))
			{
				ScWhere = ScWhere.And<EmailLog>(t => t.RetCode == sc.RetCode);
			}
			if(sc.IsSuccess.HasValue)
			{
				ScWhere = ScWhere.And<EmailLog>(t => t.IsSuccess == sc.IsSuccess);
			}
			return ScWhere;
		}

		protected static IQueryable<EmailLog> _SearchAll(EmailLogSC sc, WelveNixDB dbContext)
		{
			// A null criteria object becomes an empty one, so every row matches and the default
			// order applies.
			if(sc == null)
			{
				sc = new EmailLogSC();
			}
			var wherelambda = GetCriterion(sc);
			var list = GetInclude(dbContext.EmailLog);
			list = list.Where(wherelambda);
			//设置排序
			list = GetOrder(list, sc);
			// Paging needs both values and treats PageIndex as 1-based: index 3 with size 20 skips
			// 40 rows and takes 20.
			if(sc.PageSize != null && sc.PageIndex != null)
			{
				list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
			}
			return list;
		}

		protected static IQueryable<EmailLog> _GetInclude(IQueryable<EmailLog> list)
		{
            // Eager-loads the email type so filters and callers can read it after a temporary
            // context is gone.
            list = list.Include(t => t.MPEmailTypeId);
			return list;
		}



		protected static IQueryable<EmailLog> _GetOrder(IQueryable<EmailLog> list, EmailLogSC sc)
		{
			if (String.IsNullOrEmpty(sc.Sort))
			{
				// With no Sort given, rows come newest first by AddTime; otherwise BaseGetOrder
				// decides.
				list = list.OrderByDescending(t => t.AddTime);}
			else
			{
				list = BaseGetOrder(list, sc);
			}
			return list;
		}

		protected static EmailLog _SearchOne(EmailLogSC sc, WelveNixDB dbContext = null)
		{
			if (dbContext == null)
			{
				// The temporary context is disposed only after FirstOrDefault has run the query.
				using (WelveNixDB tempContext = new WelveNixDB())
				{
					return _SearchAll(sc, tempContext).FirstOrDefault();
				}
			}
            return _SearchAll(sc, dbContext).FirstOrDefault();
		}


		protected static int _CountAll(EmailLogSC sc, WelveNixDB dbContext = null)
		{
			// Records whether the context was made here, so the finally block disposes only an
			// owned context, even if the query throws.
			var isNewContext = false;
			if(sc == null)
			{
				sc = new EmailLogSC();
			}
			if(dbContext == null)
			{
				isNewContext = true;
				dbContext = new WelveNixDB();
			}
			try
			{
				var wherelambda = GetCriterion(sc);
				var count = dbContext.EmailLog.Where(wherelambda).Count();
				return count;
			}
			finally
			{
				if(isNewContext)
				{
					dbContext.Dispose();
				}
			}
		}

		protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
		{
			if(cascadeDelete)
			{
			}
			else
			{
				if(isCheck)
				{
					IsHaveSub(dbContext);
				}
			}
			// Only marks the entity Deleted in the given context; nothing is written until the
			// caller saves, and dbContext must be non-null here.
			dbContext.Entry(this).State = EntityState.Deleted;
		}

		protected void _IsHaveSub(WelveNixDB dbContext)
		{
		}

		protected static Int64? _NewId(WelveNixDB dbContext = null)
		{
			var isNewContext = false;
			if(dbContext == null)
			{
				isNewContext = true;
				dbContext = new WelveNixDB();
			}
			try
			{
				// Max is nullable, so an empty table yields null and then 0, making the first id
				// 1; a current maximum of 41 gives 42, read at call time.
				var maxId = dbContext.EmailLog.Max(t => t.EmailLogId) ?? 0;
				return Convert.ToInt64(maxId + 1);
			}
			finally
			{
				if(isNewContext)
				{
					dbContext.Dispose();
				}
			}
		}

		protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
		{
			// An unparsable key gives null and nothing is deleted; a found entity is deleted
			// without the sub-object check.
			var id = LansumCommon.DBTypeHelper.GetInt64(key);
			if(id != null)
			{
				var entity = TryFind(id, dbContext);
				if(entity != null)
				{
					entity.LogicDelete(false, cascadeDelete, dbContext);
				}
			}
		}

		protected static EmailLog _TryFind(Int64? key, WelveNixDB dbContext = null)
		{
			var isNewContext = false;
			if(dbContext == null)
			{
				isNewContext = true;
				dbContext = new WelveNixDB();
			}
            // Unlike the other helpers, disposal here is not in a finally block, so the owned
            // context is disposed only when the query returns normally.
            var list = GetInclude(dbContext.EmailLog);
			var entity = list.FirstOrDefault(t=>t.EmailLogId == key);
			if(isNewContext)
			{
				dbContext.Dispose();
			}
			return entity;
		}

		protected void _Create(WelveNixDB dbContext)
		{
			// Defaults are applied before the add so AddTime is set; with no context a new one
			// adds and saves at once, otherwise the row is only added and the caller saves.
			SetDefaultValue(dbContext);
			if(dbContext == null)
			{
				using(dbContext = new WelveNixDB())
				{
					dbContext.EmailLog.Add(this);
					dbContext.SaveChanges();
				}
			}
			else
			{
				dbContext.EmailLog.Add(this);
			}
		}

		protected void _Update(WelveNixDB dbContext)
		{
		}

		protected void _Delete(WelveNixDB dbContext)
		{
			// IsLogicDelete routes deletion through LogicDelete with cascade on and no check;
			// otherwise the entity is marked Deleted directly.
			if(IsLogicDelete)
			{
				LogicDelete(false, true, dbContext);
			}
			else
			{
				dbContext.Entry<EmailLog>(this).State = System.Data.Entity.EntityState.Deleted;
			}
		}

		protected void _IsValid(WelveNixDB dbContext)
		{
		}
	}

    /// <summary>
	/// 搜索条件
	/// </summary>
	public class EmailLogSC : EmailLogDesignerSC
	{

	}
}
