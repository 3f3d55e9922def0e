/*
 * Maps the OAuthUser table, which links a third-party login (its type, tokens, openid, unionid and
 * profile fields) to an employee record, and provides static query helpers plus instance create,
 * delete and validate operations over a WelveNixDB context. Searches and counts pass an
 * OAuthUserSC through _GetCriterion. It joins name-or-id lookups, an OR group of loose filters,
 * the DefaultWhere rule that hides rows with a DeleteTime, and a chain of exact filters.
 * _SearchAll then adds eager loading, ordering and paging, while TryFind looks up by key alone.
 * Several methods accept a null context and open and dispose their own; with a supplied context,
 * additions and deletions are only staged until the caller saves.
 */
using LansumCommon;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace WelveNix.DBModel.Employee
{
    /// <summary>
    /// Each navigation property prefixed MP is paired with a scalar foreign key column
    /// (OAuthTypeId, EmployeeInfoId) named in its ForeignKey attribute.
    /// </summary>
    [Table("[OAuthUser]")]
    public class OAuthUser:BaseDB<OAuthUser, WelveNixDB>
    {
		/// <summary>
		/// Copied into the inherited IsAllowCascadeDelete by the constructor, so every new instance
		/// starts with cascade delete disallowed.
		/// </summary>
		private bool _IsAllowCascadeDelete=false;

        public OAuthUser()
        {
            // Runs before IsAllowCascadeDelete is assigned; it only switches on the two Specified
            // flags.
            _OAuthUser();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        /// <summary>
        /// Nullable so a new, unsaved entity carries no id; with Identity generation EF fills it in
        /// after SaveChanges.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long? OAuthUserId { get; set; }

        /// <summary>
        ///第三方登录方式
        ///</summary>
        [ForeignKey("OAuthTypeId")]
        public OAuthType MPOAuthTypeId { get; set; }
        /// <summary>
        /// Not stored and not written to JSON or XML; under the XmlSerializer naming convention a
        /// member-name-plus-Specified flag controls whether MPOAuthTypeId is emitted, and the
        /// constructor sets it true.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPOAuthTypeIdSpecified { get; set; }

        public long? OAuthTypeId { get; set; }

        /// <summary>
        ///登录用户ID(对应员工信息)
        ///</summary>
        [ForeignKey("EmployeeInfoId")]
        public EmployeeInfo MPEmployeeInfoId { get; set; }
        /// <summary>
        /// Same role as MPOAuthTypeIdSpecified, for the MPEmployeeInfoId navigation.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool MPEmployeeInfoIdSpecified { get; set; }

        public long? EmployeeInfoId { get; set; }

        /// <summary>
        ///Token
        ///</summary>
        public string Access_Token { get; set; }

        /// <summary>
        ///Token 过期时间
        ///</summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? Expires_In { get; set; }

        /// <summary>
        ///刷新Token
        ///</summary>
        public string Refresh_Token { get; set; }

        /// <summary>
        ///刷新Token 过期时间
        ///</summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? Re_Expires_In { get; set; }

        /// <summary>
        ///昵称
        ///</summary>
        public string NickName { get; set; }

        /// <summary>
        ///Openid
        ///</summary>
        public string Openid { get; set; }

        /// <summary>
        ///第三方唯一ID
        ///</summary>
        public string Unionid { get; set; }

        /// <summary>
        ///性别
        ///</summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public long? Sex { get; set; }

        /// <summary>
        ///第三方登录头像
        ///</summary>
        public string HeadImageUrl { get; set; }

        /// <summary>
        ///新增时间
        ///</summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }

        /// <summary>
        /// Null for live rows; _LogicDelete stamps it, after which the DefaultWhere rule in
        /// OAuthUserDesignerSC hides the row from searches and counts.
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? DeleteTime { get; set; }

        /// <summary>
        ///修改时间
        ///</summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? UpdateTime { get; set; }


        /// <summary>
        /// Fills the creation and update stamps only where they are still null, using local server
        /// time, so values already set by the caller are kept.
        /// </summary>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
			this.AddTime=this.AddTime??DateTime.Now;
			this.UpdateTime=this.UpdateTime??DateTime.Now;
        }

        /// <summary>
        /// Called from the constructor so both navigation properties are marked for serialization
        /// by default.
        /// </summary>
        private void _OAuthUser()
        {
            this.MPOAuthTypeIdSpecified=true;
            this.MPEmployeeInfoIdSpecified=true;
        }

        /// <summary>
        /// Delegates to _GetCriterion; _SearchAll and _CountAll both go through this wrapper, so
        /// they filter identically.
        /// </summary>
        protected static Expression<Func<OAuthUser,bool>> GetCriterion(OAuthUserSC sc)
        {
            Expression<Func<OAuthUser, bool>> criterion = _GetCriterion(sc);
            return criterion;
        }

        /// <summary>
        /// Delegates to _GetOrder; _SearchAll calls it after filtering and before paging, since
        /// Skip and Take need an ordered query.
        /// </summary>
        protected static IQueryable<OAuthUser> GetOrder(IQueryable<OAuthUser> list, OAuthUserSC sc)
        {
            return _GetOrder(list, sc);
        }

        /// <summary>
        /// Builds one predicate by chaining pieces onto criterion with And: optional name-or-id
        /// lookups on the two related entities, then one OR group of loose matches, then
        /// DefaultWhere, then exact-match and date-range filters. Each piece is added only when its
        /// search field is set, so an empty OAuthUserSC leaves only the starting
        /// PredicateExtensions.True and DefaultWhere.
        /// </summary>
        protected static Expression<Func<OAuthUser,bool>> _GetCriterion(OAuthUserSC sc)
        {
                Expression<Func<OAuthUser, bool>> criterion =PredicateExtensions.True<OAuthUser>();
                if (!string.IsNullOrEmpty(sc.MPOAuthTypeIdOAuthTypeNameLike))
                {
                     // The sub-group starts from PredicateExtensions.False and grows with Or, so a
                     // row passes if it meets any one of the alternatives added below.
                     Expression<Func<OAuthUser, bool>> subCriterion = PredicateExtensions.False<OAuthUser>();
                     // The same text is tried both as a list of ids via TypeHelper.GetArr and as a
                     // name fragment, so one input can hold either an id or part of the type name.
                     var tempArr = TypeHelper.GetArr<long?>(sc.MPOAuthTypeIdOAuthTypeNameLike);
                     subCriterion = subCriterion.Or(t => tempArr.Contains(t.MPOAuthTypeId.OAuthTypeId));
                     // Contains on a string column inside an EF query becomes a substring match in
                     // SQL.
                     subCriterion = subCriterion.Or(t => t.MPOAuthTypeId.OAuthTypeName.Contains(sc.MPOAuthTypeIdOAuthTypeNameLike));
                     criterion = criterion.And(subCriterion);
                 }
                if (!string.IsNullOrEmpty(sc.MPEmployeeInfoIdLoginNameLike))
                {
                     Expression<Func<OAuthUser, bool>> subCriterion = PredicateExtensions.False<OAuthUser>();
                     // Same id-or-text lookup as above, against the linked employee's id and
                     // LoginName.
                     var tempArr = TypeHelper.GetArr<long?>(sc.MPEmployeeInfoIdLoginNameLike);
                     subCriterion = subCriterion.Or(t => tempArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId));
                     subCriterion = subCriterion.Or(t => t.MPEmployeeInfoId.LoginName.Contains(sc.MPEmployeeInfoIdLoginNameLike));
                     criterion = criterion.And(subCriterion);
                 }
				// Opens the OR group only when at least one loose filter or OAuthUserIdArr is set;
				// otherwise no group is added, so no empty PredicateExtensions.False alternative
				// is ANDed in.
				if(	!string.IsNullOrEmpty(sc.Access_TokenLike)
				||	sc.OAuthUserIdArr!=null&&sc.OAuthUserIdArr.Length>0
				||	sc.Expires_In!=null
				||	sc.OAuthUserIdArr!=null&&sc.OAuthUserIdArr.Length>0
				||	!string.IsNullOrEmpty(sc.Refresh_TokenLike)
				||	sc.OAuthUserIdArr!=null&&sc.OAuthUserIdArr.Length>0
				||	sc.Re_Expires_In!=null
				||	sc.OAuthUserIdArr!=null&&sc.OAuthUserIdArr.Length>0
				||	!string.IsNullOrEmpty(sc.NickNameLike)
				||	sc.OAuthUserIdArr!=null&&sc.OAuthUserIdArr.Length>0
				||	!string.IsNullOrEmpty(sc.OpenidLike)
				||	sc.OAuthUserIdArr!=null&&sc.OAuthUserIdArr.Length>0
				||	!string.IsNullOrEmpty(sc.UnionidLike)
				||	sc.OAuthUserIdArr!=null&&sc.OAuthUserIdArr.Length>0
				||	sc.Sex!=null
				||	sc.OAuthUserIdArr!=null&&sc.OAuthUserIdArr.Length>0
				||	!string.IsNullOrEmpty(sc.HeadImageUrlLike)
				||	sc.OAuthUserIdArr!=null&&sc.OAuthUserIdArr.Length>0
				)
				{
                	// Every filter set below becomes one alternative, so with OAuthUserIdArr and
                	// NickNameLike both set, a row passes if its id is in the array or its
                	// nickname contains the text, not only when both hold.
                	Expression<Func<OAuthUser, bool>> subCriterion = PredicateExtensions.False<OAuthUser>();
                    if (sc.OAuthUserIdArr!=null&&sc.OAuthUserIdArr.Length>0)
                    {
                        subCriterion=subCriterion.Or(t =>sc.OAuthUserIdArr.Contains(t.OAuthUserId));
                    }
    				if(!string.IsNullOrEmpty(sc.Access_TokenLike))
    				{
    				    subCriterion=subCriterion.Or(t =>t.Access_Token.Contains(sc.Access_TokenLike));
    				}
    				// Expires_In, Re_Expires_In and Sex also appear among the exact filters
    				// further down, which AND the same equality, so when set they end up required
    				// rather than optional alternatives.
    				if(sc.Expires_In!=null)
    				{
    				    subCriterion=subCriterion.Or(t =>t.Expires_In==sc.Expires_In);
    				}
    				if(!string.IsNullOrEmpty(sc.Refresh_TokenLike))
    				{
    				    subCriterion=subCriterion.Or(t =>t.Refresh_Token.Contains(sc.Refresh_TokenLike));
    				}
    				if(sc.Re_Expires_In!=null)
    				{
    				    subCriterion=subCriterion.Or(t =>t.Re_Expires_In==sc.Re_Expires_In);
    				}
    				if(!string.IsNullOrEmpty(sc.NickNameLike))
    				{
    				    subCriterion=subCriterion.Or(t =>t.NickName.Contains(sc.NickNameLike));
    				}
    				if(!string.IsNullOrEmpty(sc.OpenidLike))
    				{
    				    subCriterion=subCriterion.Or(t =>t.Openid.Contains(sc.OpenidLike));
    				}
    				if(!string.IsNullOrEmpty(sc.UnionidLike))
    				{
    				    subCriterion=subCriterion.Or(t =>t.Unionid.Contains(sc.UnionidLike));
    				}
    				if(sc.Sex!=null)
    				{
    				    subCriterion=subCriterion.Or(t =>t.Sex==sc.Sex);
    				}
    				if(!string.IsNullOrEmpty(sc.HeadImageUrlLike))
    				{
    				    subCriterion=subCriterion.Or(t =>t.HeadImageUrl.Contains(sc.HeadImageUrlLike));
    				}
    				criterion=criterion.And(subCriterion);
				}
                // Added to every query; with the constructor-built default it keeps only rows
                // whose DeleteTime is null, that is, not logically deleted.
                criterion = criterion.And(sc.DefaultWhere);
                // Tested against null only, so an empty array keeps no rows while a null array
                // applies no filter.
                if (sc.OAuthTypeIdArr != null)
                {
                    criterion = criterion.And(t=>sc.OAuthTypeIdArr.Contains(t.MPOAuthTypeId.OAuthTypeId));
                }
                if (sc.EmployeeInfoIdArr != null)
                {
                    criterion = criterion.And(t=>sc.EmployeeInfoIdArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId));
                }
                // The exact filters from here on compare whole values and are joined with And,
                // unlike the Like variants in the OR group.
                if (!string.IsNullOrEmpty(sc.Access_Token))
                {
                    criterion = criterion.And(t=>t.Access_Token==sc.Access_Token);
                }
                if (!string.IsNullOrEmpty(sc.Access_Token))
                {
                    criterion = criterion.And(t=>t.Access_Token==sc.Access_Token);
                }
                if (sc.Expires_In != null)
                {
                    criterion = criterion.And(t=>t.Expires_In==sc.Expires_In);
                }
                if (!string.IsNullOrEmpty(sc.Refresh_Token))
                {
                    criterion = criterion.And(t=>t.Refresh_Token==sc.Refresh_Token);
                }
                if (!string.IsNullOrEmpty(sc.Refresh_Token))
                {
                    criterion = criterion.And(t=>t.Refresh_Token==sc.Refresh_Token);
                }
                if (sc.Re_Expires_In != null)
                {
                    criterion = criterion.And(t=>t.Re_Expires_In==sc.Re_Expires_In);
                }
                if (!string.IsNullOrEmpty(sc.NickName))
                {
                    criterion = criterion.And(t=>t.NickName==sc.NickName);
                }
                if (!string.IsNullOrEmpty(sc.NickName))
                {
                    criterion = criterion.And(t=>t.NickName==sc.NickName);
                }
                if (!string.IsNullOrEmpty(sc.Openid))
                {
                    criterion = criterion.And(t=>t.Openid==sc.Openid);
                }
                if (!string.IsNullOrEmpty(sc.Openid))
                {
                    criterion = criterion.And(t=>t.Openid==sc.Openid);
                }
                if (!string.IsNullOrEmpty(sc.Unionid))
                {
                    criterion = criterion.And(t=>t.Unionid==sc.Unionid);
                }
                if (!string.IsNullOrEmpty(sc.Unionid))
                {
                    criterion = criterion.And(t=>t.Unionid==sc.Unionid);
                }
                if (sc.Sex != null)
                {
                    criterion = criterion.And(t=>t.Sex==sc.Sex);
                }
                if (!string.IsNullOrEmpty(sc.HeadImageUrl))
                {
                    criterion = criterion.And(t=>t.HeadImageUrl==sc.HeadImageUrl);
                }
                if (!string.IsNullOrEmpty(sc.HeadImageUrl))
                {
                    criterion = criterion.And(t=>t.HeadImageUrl==sc.HeadImageUrl);
                }
                if (sc.AddTimeBegin != null)
                {
                    criterion = criterion.And(t=>t.AddTime >= sc.AddTimeBegin);
                }
               if (sc.AddTimeEnd != null)
               {
                   // The end date is inclusive: it is moved to the start of the following day and
                   // compared with <, so a row added at any time on the end day still matches,
                   // whatever time part AddTimeEnd carries.
                   DateTime TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                   criterion = criterion.And(t=>t.AddTime < TempDate);
               }
			   return criterion;
        }
		
        /// <summary>
        /// Returns an unexecuted query; filtering, eager loading, ordering and paging are composed
        /// here and run only when the caller enumerates it. A null dbContext is not handled here,
        /// unlike in _SearchOne and _CountAll.
        /// </summary>
        protected static IQueryable<OAuthUser> _SearchAll(OAuthUserSC sc, WelveNixDB dbContext)
        {
            // A null search object means search everything; the new instance still carries
            // DefaultWhere, so logically deleted rows stay hidden.
            if (sc == null)
            {
                sc = new OAuthUserSC();
            }
            Expression<Func<OAuthUser, bool>> criterion = GetCriterion(sc);
            var list = GetInclude(dbContext.OAuthUser);
            list = list.Where(criterion);
            list = GetOrder(list, sc);
            // Paging applies only when both PageSize and PageIndex are given; PageIndex is
            // 1-based, e.g. PageIndex 3 with PageSize 20 skips 40 rows and takes the next 20.
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            return list;
        }

        public static IList<OAuthUser> SearchAll(OAuthUserSC sc,WelveNixDB dbContext)
        {
            // ToArray runs the query at once, so the returned list no longer needs the context to
            // stay open.
            return _SearchAll(sc, dbContext).ToArray();
        }

        public static IQueryable<OAuthUser> GetInclude(IQueryable<OAuthUser> list)
        {
            return _GetInclude(list);
        }

        protected static IQueryable<OAuthUser> _GetInclude(IQueryable<OAuthUser> list)
        {
				// Eager-loads both navigation properties so they are filled even when the context
				// is disposed right after the query, as _TryFind and _SearchOne do.
				list = list.Include(t=>t.MPOAuthTypeId);
				list = list.Include(t=>t.MPEmployeeInfoId);
            return list;
        }
       protected  static IQueryable<OAuthUser> _GetOrder(IQueryable<OAuthUser> list, OAuthUserSC sc)
        {
			// Without a Sort value the newest AddTime comes first; otherwise ordering is handed to
			// BaseGetOrder with the same search object.
			if(string.IsNullOrEmpty(sc.Sort))
			{
				list = list.OrderByDescending(t => t.AddTime);
			}
			else
			{
				list=BaseGetOrder(list,sc);
			}
            return list;
        }

        public static OAuthUser SearchOne(OAuthUserSC sc,WelveNixDB dbContext)
        {
            return _SearchOne(sc , dbContext);
        }

        /// <summary>
        /// With no context a temporary one is opened, and FirstOrDefault runs inside the using
        /// block so the row is read before disposal.
        /// </summary>
        protected static OAuthUser _SearchOne(OAuthUserSC sc ,WelveNixDB dbContext = null)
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

        public static int CountAll(OAuthUserSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc , dbContext );
        }

        protected static int _CountAll(OAuthUserSC sc, WelveNixDB dbContext = null)
        {
            // flag records whether this method created the context, so the finally block disposes
            // only a context it owns and never the caller's.
            bool flag = false ;
            if (sc == null)
            {
                sc = new OAuthUserSC();
            }

            if (dbContext == null)
            {
                flag = true;
                dbContext =  new WelveNixDB();
            }

            try
            {
                   Expression<Func<OAuthUser, bool>> criterion = GetCriterion(sc);
                   // Counts with the same criterion as searches but without Include, ordering or
                   // paging, so PageSize and PageIndex do not affect the total.
                   int count = dbContext.OAuthUser.Count(criterion);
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

        public static OAuthUser TryFind(long? key,WelveNixDB dbContext)
        {
            return _TryFind(key ,dbContext );
        }

        /// <summary>
        /// Looks up by primary key alone, without GetCriterion, so logically deleted rows are
        /// returned too; an unknown key yields null.
        /// </summary>
        protected static OAuthUser _TryFind(long? key,WelveNixDB dbContext = null)
        {
            bool flag = false ;
            if (dbContext == null)
            {
                flag = true;
                dbContext = new WelveNixDB();
            }

            IQueryable<OAuthUser> list = GetInclude(dbContext.OAuthUser);
            OAuthUser entity = list.FirstOrDefault(t => t.OAuthUserId == key);
            // The context is disposed only when it was created here.
            if (flag)
            {
                dbContext.Dispose();
            }

            return entity;
        }

        public override void Create(WelveNixDB dbContext)
        {
            _Create(dbContext);
        }

        /// <summary>
        /// Defaults are filled before the entity is attached. Without a context the row is saved at
        /// once in a private one; with a context it is only added, and nothing reaches the database
        /// until the caller calls SaveChanges.
        /// </summary>
        protected void _Create(WelveNixDB dbContext)
        {
           this.SetDefaultValue(dbContext);
           if(dbContext==null)
           {
              using (dbContext = new WelveNixDB())
              {
                  dbContext.OAuthUser.Add(this);
                  dbContext.SaveChanges();
              }
           }
           else
           {
               dbContext.OAuthUser.Add(this);
           }
        }

        public static long? NewId(WelveNixDB dbContext)
        {
            return _NewId(dbContext);
        }

        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            bool flag = false;
            if (dbContext == null)
            {
                flag = true;
                dbContext = new WelveNixDB();
            }

            try
            {
                // The next id is the current maximum plus one, with an empty table counting as 0,
                // so the first id is 1; e.g. a maximum of 41 gives 42.
                long maxValue = dbContext.OAuthUser.Max(t => t.OAuthUserId)??0;
                return Convert.ToInt64(maxValue+1);
            }
            finally
            {
                if (flag)
                {
                    dbContext.Dispose();
                }
            }
        }

        public override void Update(WelveNixDB dbContext)
        {
            _Update(dbContext);
        }
        
        protected  void _Update(WelveNixDB dbContext)
        {
        }

        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            _SetDefaultValue( dbContext);
        }

        public override void Delete(WelveNixDB dbContext)
        {
            _Delete(dbContext);
        }

        /// <summary>
        /// IsLogicDelete chooses between stamping DeleteTime through LogicDelete, with cascade on
        /// and checks off, and marking the entity Deleted in the caller's context.
        /// </summary>
        protected void _Delete(WelveNixDB dbContext)
        {
            if (IsLogicDelete)
            {
                LogicDelete(false, true, dbContext);
            }
            else
            {
                // Needs a non-null context that can attach this entity; the row is removed only
                // when that context saves.
                dbContext.Entry(this).State =  EntityState.Deleted;
            }
        }
        
        public override void LogicDelete(bool isCheck,bool cascadeDelete,WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        /// <summary>
        /// With cascadeDelete true no check runs; otherwise isCheck decides whether IsHaveSub is
        /// consulted first. In every case DeleteTime is then set to now and Update is called with
        /// the same context.
        /// </summary>
        protected void _LogicDelete(bool isCheck,bool cascadeDelete, WelveNixDB dbContext)
        {
            if (cascadeDelete)
            {
            }
            else if (isCheck)
            {
                IsHaveSub(dbContext);
            }
            // Setting DeleteTime is what makes DefaultWhere exclude the row from later searches
            // and counts once the change is saved.
            DeleteTime=DateTime.Now;            
            this.Update(dbContext);
        }

        public static void DeleteByPrimaryKey(string key,bool cascadeDelete,WelveNixDB dbContext)
        {
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }


        /// <summary>
        /// The string key is converted with DBTypeHelper.GetInt64; when that gives null or no row
        /// is found, nothing happens. A found row is always logically deleted with checks off,
        /// whatever IsLogicDelete holds.
        /// </summary>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            long? primaryKey=DBTypeHelper.GetInt64(key);
            if (primaryKey != null)
            {
                // With the caller's context the found entity is tracked there, so that context can
                // save its DeleteTime change; with a null context TryFind opens and disposes its
                // own.
                OAuthUser employeeInfo = TryFind(primaryKey, dbContext);
                if (employeeInfo != null)
                {
                    employeeInfo.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }

        public override void IsHaveSub(WelveNixDB dbContext)
        {
            _IsHaveSub(dbContext);
        }
        
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
        }

        public override void IsValid(WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }

        /// <summary>
        /// Each check counts other stored rows with the same value and throws ModelException naming
        /// the field on the first clash, in the order access token, refresh token, nickname,
        /// Openid, Unionid, head image URL. A passing entity returns without effect. A non-null
        /// context is required.
        /// </summary>
        protected void _IsValid(WelveNixDB dbContext)
        {
            // Excluding the entity's own id lets an already-saved row be validated again without
            // matching itself.
            if (dbContext.OAuthUser.Count(t => t.Access_Token == Access_Token && t.OAuthUserId != OAuthUserId) > 0)
            {
                throw new ModelException("Token已存在");
            }
            if (dbContext.OAuthUser.Count(t => t.Refresh_Token == Refresh_Token && t.OAuthUserId != OAuthUserId) > 0)
            {
                throw new ModelException("刷新的Token已存在");
            }
            if (dbContext.OAuthUser.Count(t => t.NickName == NickName && t.OAuthUserId != OAuthUserId) > 0)
            {
                throw new ModelException("昵称已存在");
            }
            if (dbContext.OAuthUser.Count(t => t.Openid == Openid && t.OAuthUserId != OAuthUserId) > 0)
            {
                throw new ModelException("Openid已存在");
            }
            if (dbContext.OAuthUser.Count(t => t.Unionid == Unionid && t.OAuthUserId != OAuthUserId) > 0)
            {
                throw new ModelException("Unionid已存在");
            }
            if (dbContext.OAuthUser.Count(t => t.HeadImageUrl == HeadImageUrl && t.OAuthUserId != OAuthUserId) > 0)
            {
                throw new ModelException("第三方登录头像已存在");
            }
        }
    }

    /// <summary>
    ///查询类
    ///</summary>
    public class OAuthUserSC : OAuthUserDesignerSC
    {   
        /// <summary>
        /// Adds nothing of its own; the base constructor builds DefaultWhere, which _GetCriterion
        /// applies to every query.
        /// </summary>
        public OAuthUserSC()
        {
        }
    }

    /// <summary>
    ///查询类
    ///</summary>
    public class OAuthUserDesignerSC : BaseSC
    {
        #region 设计器字段
        /// <summary>
        ///OAuthUserId
        ///</summary>
        public virtual long?[] OAuthUserIdArr { get; set; }


        /// <summary>
        ///OAuthTypeId
        ///</summary>
        public virtual long?[] OAuthTypeIdArr { get; set; }

        /// <summary>
        /// Free-text input read by _GetCriterion both as an id list for OAuthTypeId and as a
        /// fragment of the type's OAuthTypeName.
        /// </summary>
        public virtual string MPOAuthTypeIdOAuthTypeNameLike { get; set; }

        /// <summary>
        ///EmployeeInfoId
        ///</summary>
        public virtual long?[] EmployeeInfoIdArr { get; set; }

        /// <summary>
        /// Same dual id-or-text role, for the linked employee's EmployeeInfoId and LoginName.
        /// </summary>
        public virtual string MPEmployeeInfoIdLoginNameLike { get; set; }

        /// <summary>
        ///Token
        ///</summary>
        public virtual string Access_Token { get; set; }

        /// <summary>
        ///Token
        ///</summary>
        public virtual string Access_TokenLike { get; set; }
        /// <summary>
        ///Token 过期时间
        ///</summary>
        public virtual DateTime? Expires_In { get; set; }
        /// <summary>
        ///刷新Token
        ///</summary>
        public virtual string Refresh_Token { get; set; }

        /// <summary>
        ///刷新Token
        ///</summary>
        public virtual string Refresh_TokenLike { get; set; }
        /// <summary>
        ///刷新Token 过期时间
        ///</summary>
        public virtual DateTime? Re_Expires_In { get; set; }
        /// <summary>
        ///昵称
        ///</summary>
        public virtual string NickName { get; set; }

        /// <summary>
        ///昵称
        ///</summary>
        public virtual string NickNameLike { get; set; }
        /// <summary>
        ///Openid
        ///</summary>
        public virtual string Openid { get; set; }

        /// <summary>
        ///Openid
        ///</summary>
        public virtual string OpenidLike { get; set; }
        /// <summary>
        ///第三方唯一ID
        ///</summary>
        public virtual string Unionid { get; set; }

        /// <summary>
        ///第三方唯一ID
        ///</summary>
        public virtual string UnionidLike { get; set; }
        /// <summary>
        ///性别
        ///</summary>
        public virtual long? Sex { get; set; }
        /// <summary>
        ///第三方登录头像
        ///</summary>
        public virtual string HeadImageUrl { get; set; }

        /// <summary>
        ///第三方登录头像
        ///</summary>
        public virtual string HeadImageUrlLike { get; set; }
        /// <summary>
        ///新增时间
        ///</summary>
        public virtual DateTime? AddTimeBegin { get; set; }       
        /// <summary>
        ///新增时间
        ///</summary>
        public virtual DateTime? AddTimeEnd { get; set; }


        #endregion 设计器字段

        /// <summary>
        /// Predicate ANDed into every criterion; being internal, only code in this assembly can
        /// read or replace it.
        /// </summary>
        internal Expression<Func<OAuthUser,bool>> DefaultWhere;
        
        #region 构造函数
        /// <summary>
        ///查询类默认构造函数
        ///</summary>
        public  OAuthUserDesignerSC()
        {
            // Builds t => t.DeleteTime == null by hand. The nullable property is compared with a
            // null DateTime? constant through DateTime's equality operator, lifted to the nullable
            // type. liftToNull false makes the result a plain bool, true when both sides are null,
            // so it can serve as a filter.
            var parameter = Expression.Parameter(typeof(OAuthUser), "t");
            DefaultWhere = Expression.Lambda<Func<OAuthUser, bool>>(
             Expression.Equal(
            Expression.Property(parameter, typeof(OAuthUser).GetMethod("get_DeleteTime")),
            Expression.Constant(default(DateTime?), typeof(DateTime?)),
            false,
            typeof(DateTime).GetMethod("op_Equality", new Type[]{typeof(DateTime), typeof(DateTime)})
           ),
            parameter
            );
        }
        #endregion 构造函数
    }
}
