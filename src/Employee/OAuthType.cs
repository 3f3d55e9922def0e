/*
 * Maps the OAuthType table as an Entity Framework entity, with static search, count, lookup and id
 * helpers and instance create and delete operations, each reached through a forwarding member and
 * implemented in its underscore counterpart. _GetCriterion builds one predicate from an
 * OAuthTypeSC; _SearchAll applies it, orders the rows and optionally pages them, and _CountAll
 * counts with the predicate alone. Ids come from _NewId as the largest known id plus one, filled
 * in by _SetDefaultValue before _Create adds the row. Deleting an OAuthType either passes the
 * OAuthUser rows that point at it to LogicDeleteAll or refuses when such rows exist, and then
 * marks the type Deleted in the caller's context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Core.Objects;
using System.Linq;
using LansumCommon;
using System.Linq.Expressions;

namespace WelveNix.DBModel.Employee
{
    /// <summary>
    /// Bound to the OAuthType table, with this type and WelveNixDB as the base class's entity and
    /// context parameters.
    /// </summary>
    [Table("[OAuthType]")]
    public class OAuthType : BaseDB<OAuthType, WelveNixDB>
    {
        /// <summary>
        /// Copied into the inherited IsAllowCascadeDelete flag by the constructor; false here.
        /// </summary>
        private bool _IsAllowCascadeDelete = false;

        #region Create or Update or Delete
        public OAuthType()
        {
            _OAuthType();
            // Set on every instance, including those Entity Framework creates through this
            // parameterless constructor.
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        public static IList<OAuthType> SearchAll(OAuthTypeSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query while dbContext is open; a null dbContext fails inside
            // _SearchAll, which reads dbContext.OAuthType.
            return _SearchAll(sc, dbContext).ToArray();
        }

        public static OAuthType SearchOne(OAuthTypeSC sc, WelveNixDB dbContext)
        {
            // Accepts a null dbContext, in which case _SearchOne uses a temporary context.
            return _SearchOne(sc, dbContext);
        }

        public static int CountAll(OAuthTypeSC sc, WelveNixDB dbContext)
        {
            // The count covers every match and ignores paging.
            return _CountAll(sc, dbContext);
        }

        protected static Expression<Func<OAuthType, bool>> GetCriterion(OAuthTypeSC sc)
        {
            return _GetCriterion(sc);
        }

        protected static IQueryable<OAuthType> GetOrder(IQueryable<OAuthType> list, OAuthTypeSC sc)
        {
            return _GetOrder(list, sc);
        }

        public static OAuthType TryFind(long? key, WelveNixDB dbContext)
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

        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // The key is text and is parsed into a long before the lookup.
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

        /// <summary>
        /// The database does not generate this key, so it has to be set before insert;
        /// _SetDefaultValue does that through NewId.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long? OAuthTypeId { get; set; }

        public string OAuthTypeName { get; set; }

        public string EnumName { get; set; }

        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // Keeps an id the caller has set; only a null id is filled with the next number.
            OAuthTypeId = OAuthTypeId ?? NewId(dbContext);
        }

        /// <summary>
        /// Called by the constructor; the body is empty.
        /// </summary>
        private void _OAuthType()
        {
        }

        #endregion
        #region Search

        protected static Expression<Func<OAuthType, bool>> _GetCriterion(OAuthTypeSC sc)
        {
            // With no filters set, the predicate stays PredicateExtensions.True and matches every
            // row.
            Expression<Func<OAuthType, bool>> where = PredicateExtensions.True<OAuthType>();

            // Only the id list and EnumNameLike form the OR group here; OAuthTypeNameLike is ANDed
            // separately further down. Example: OAuthTypeIdArr {2} and EnumNameLike "Wx" keep type
            // 2 and every type whose EnumName contains "Wx".
            if (!string.IsNullOrEmpty(sc.EnumNameLike) || sc.OAuthTypeIdArr != null && sc.OAuthTypeIdArr.Length > 0)
            {
                // Starts from False so each Or adds one alternative; the group is built only when
                // an alternative exists, since an empty False group would exclude every row.
                var whereIn = PredicateExtensions.False<OAuthType>();
                if (sc.OAuthTypeIdArr != null && sc.OAuthTypeIdArr.Length > 0)
                {
                    // Array Contains becomes an SQL IN list when the expression is translated.
                    whereIn = PredicateExtensions.Or<OAuthType>(whereIn, t => sc.OAuthTypeIdArr.Contains(t.OAuthTypeId));
                }
                if (!string.IsNullOrEmpty(sc.EnumNameLike))
                {
                    // String Contains becomes a LIKE substring match.
                    whereIn = PredicateExtensions.Or<OAuthType>(whereIn, t => t.EnumName.Contains(sc.EnumNameLike));
                }
                where = PredicateExtensions.And<OAuthType>(where, whereIn);
            }

            // Unlike EnumNameLike, this substring filter narrows the result: a row must match it
            // in addition to the OR group.
            if (!string.IsNullOrEmpty(sc.OAuthTypeNameLike))
            {
                where = PredicateExtensions.And<OAuthType>(where, t => t.OAuthTypeName.Contains(sc.OAuthTypeNameLike));
            }
            // Exact name match, ANDed with the filters before it.
            if (!string.IsNullOrEmpty(sc.OAuthTypeName))
            {
                where = PredicateExtensions.And<OAuthType>(where, t => t.OAuthTypeName == sc.OAuthTypeName);
            }
            if (!string.IsNullOrEmpty(sc.OAuthTypeName))
            {
                where = PredicateExtensions.And<OAuthType>(where, t => t.OAuthTypeName == sc.OAuthTypeName);
            }
            // When EnumName is set, only rows whose EnumName equals it exactly remain.
            if (!string.IsNullOrEmpty(sc.EnumName))
            {
                where = PredicateExtensions.And<OAuthType>(where, t => t.EnumName == sc.EnumName);
            }
            if (!string.IsNullOrEmpty(sc.EnumName))
            {
                where = PredicateExtensions.And<OAuthType>(where, t => t.EnumName == sc.EnumName);
            }

            // Returned as an expression so that Entity Framework can translate it into SQL in
            // _SearchAll and _CountAll.
            return where;
        }

        /// <summary>
		/// 通过查询条件,查询出指定的对象
		/// </summary>
		/// <param name="sc">查询条件的封装</param>
		/// <param name="dbContext">选择的数据上下文连接</param>
		/// <returns>IQueryable集合</returns>
		protected static IQueryable<OAuthType> _SearchAll(OAuthTypeSC sc, WelveNixDB dbContext)
        {
            // A null criteria object means no filters, the default order and no paging.
            if (sc == null)
            {
                sc = new OAuthTypeSC();
            }
            Expression<Func<OAuthType, bool>> predicate = GetCriterion(sc);
            // GetInclude adds no related entities, so only OAuthType columns are queried.
            IQueryable<OAuthType> dataList = GetInclude(dbContext.OAuthType);
            dataList = dataList.Where(predicate);
            // Ordering must come before Skip and Take, which Entity Framework rejects on an
            // unordered query.
            dataList = GetOrder(dataList, sc);
            // Both PageSize and PageIndex must be set for paging; otherwise all matches are
            // returned.
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                // Pages are numbered from 1: PageIndex 2 with PageSize 10 skips 10 rows and takes
                // rows 11 to 20.
                dataList = dataList.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            // Deferred: the SQL runs when the result is enumerated, which must happen before
            // dbContext is disposed.
            return dataList;
        }

        /// <summary>
        /// 连表查询 考虑缓存
        /// </summary>
        public static IQueryable<OAuthType> GetInclude(IQueryable<OAuthType> list)
        {
            return _GetInclude(list);
        }

        protected static IQueryable<OAuthType> _GetInclude(IQueryable<OAuthType> list)
        {
            // Returns the query unchanged; no navigation properties are eagerly loaded.
            return list;
        }

        #endregion

        #region Order
        protected static IQueryable<OAuthType> _GetOrder(IQueryable<OAuthType> list, OAuthTypeSC sc)
        {
            if (string.IsNullOrEmpty(sc.Sort))
            {
                // Default order is the highest OAuthTypeId first.
                list = list.OrderByDescending(t => t.OAuthTypeId);
            }
            else
            {
                // Any non-empty Sort is resolved by the inherited BaseGetOrder using the whole
                // criteria object.
                list = BaseGetOrder(list, sc);
            }
            return list;
        }

        #endregion

        #region SearchOne or Count

        protected static OAuthType _SearchOne(OAuthTypeSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // The temporary context is disposed after FirstOrDefault has run, so the returned
                // type is no longer tracked.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            // With the caller's context, the result stays attached there.
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }

        protected static int _CountAll(OAuthTypeSC sc, WelveNixDB dbContext = null)
        {
            // Tracks whether the context was created here, so the finally block disposes only that
            // one.
            bool isNewContext = false;
            if (sc == null)
            {
                sc = new OAuthTypeSC();
            }
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }

            try
            {
                Expression<Func<OAuthType, bool>> predicate = GetCriterion(sc);

                // Counts with the predicate only; ordering, paging and GetInclude are not applied.
                return dbContext.OAuthType.Where(predicate).Count();
            }
            finally
            {
                if (isNewContext)
                {
                    dbContext.Dispose();
                }
            }
        }

        #endregion

        #region Delete or LogicDelete

        /// <summary>
        /// The cascade or check runs first and the state change last, so a refusal leaves the
        /// entity's state untouched.
        /// </summary>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // Cascading skips the child check and passes the dependent OAuthUser rows to the
            // inherited LogicDeleteAll.
            if (cascadeDelete)
            {
                #region 级联删除
                // Matches the OAuthUser rows whose MPOAuthTypeId navigation refers to this type's
                // id.
                Expression<Func<OAuthUser, bool>> where = PredicateExtensions.True<OAuthUser>();
                where = PredicateExtensions.And<OAuthUser>(where, t => t.MPOAuthTypeId.OAuthTypeId == OAuthTypeId);
                BaseDB<OAuthUser, WelveNixDB>.LogicDeleteAll<OAuthType>(this, where, dbContext);
                #endregion
            }
            else if (isCheck)
            {
                // Throws ExistSubElementsException when any OAuthUser row still refers to this
                // type.
                IsHaveSub(dbContext);
            }

            // The type itself is marked Deleted and is removed on the context's next SaveChanges;
            // dbContext must not be null.
            dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
        }

        protected void _IsHaveSub(WelveNixDB dbContext)
        {
            #region 检验是否有子表信息
            {
                var sc = new OAuthUserSC();
                sc.OAuthTypeIdArr = new long?[] { OAuthTypeId };
                // Counts the OAuthUser rows in the caller's context, filtered to this type's id.
                int count = OAuthUser.CountAll(sc, dbContext);
                // Any count above zero refuses the delete.
                if (count > 0)
                {
                    throw new ExistSubElementsException("该第三方登录下存在具体内容,不能删除");
                }
            }
            #endregion
        }

        /// <summary>
        /// The next id is the current maximum plus one. An empty table gives 1. Rows this context adds
        /// count too; two contexts that have not saved yet can get the same value.
        /// </summary>
        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            // A context is opened only when none is passed, and only that one is disposed.
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }

            try
            {
                // Each Max gives null on an empty set, the array's Max skips nulls, and ?? 0 makes
                // the no-rows case 0 before the +1. Example: a database maximum of 7 and a tracked
                // unsaved type with id 9 give 10.
                return Convert.ToInt64((new[] { dbContext.OAuthType.Max(t => t.OAuthTypeId), dbContext.OAuthType.Local.Max(t => t.OAuthTypeId) }.Max() ?? 0) + 1);
            }
            finally
            {
                if (isNewContext)
                {
                    dbContext.Dispose();
                }
            }
        }

        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // A key that does not parse to a number leaves the method without deleting anything.
            long? OAuthTypeId = DBTypeHelper.GetInt64(key);
            if (OAuthTypeId != null)
            {
                // An unknown id finds nothing and is ignored.
                OAuthType item = TryFind(OAuthTypeId, dbContext);
                if (item != null)
                {
                    // The child check is off, so without cascadeDelete the type is marked Deleted
                    // even when OAuthUser rows still use it.
                    item.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }


        protected static OAuthType _TryFind(long? key, WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }

            IQueryable<OAuthType> query = OAuthType.GetInclude(dbContext.OAuthType);
            // FirstOrDefault returns null when no row has the key.
            OAuthType data = query.FirstOrDefault(t => t.OAuthTypeId == key);
            // A context opened here is disposed before returning, leaving the result detached.
            if (isNewContext)
            {
                dbContext.Dispose();
            }
            return data;
        }

        #endregion

        #region CreateOrUpdateOrDelete

        protected void _Create(WelveNixDB dbContext)
        {
            // The id is assigned before the null check; with a null dbContext, NewId opens its own
            // context for that.
            SetDefaultValue(dbContext);
            if (dbContext == null)
            {
                // With no caller context, the type is added and saved immediately in a new context
                // that is then disposed.
                using (dbContext = new WelveNixDB())
                {
                    dbContext.OAuthType.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                // With a caller context it is only added, and the caller's SaveChanges writes it.
                dbContext.OAuthType.Add(this);
            }

        }

        protected void _Update(WelveNixDB dbContext)
        {

        }

        protected void _Delete(WelveNixDB dbContext)
        {
            // When the inherited IsLogicDelete is set, deletion goes through LogicDelete with
            // cascade on, so dependent OAuthUser rows reach LogicDeleteAll first.
            if (IsLogicDelete)
            {
                LogicDelete(false, true, dbContext);
            }
            else
            {
                // Otherwise the type is marked Deleted directly, with no cascade or child check.
                dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
            }
        }

        protected void _IsValid(WelveNixDB dbContext)
        {

        }
        #endregion
    }

    /// <summary>
    /// Criteria type taken by the public methods; its filters come from OAuthTypeDesignerSC and
    /// BaseSC.
    /// </summary>
    public class OAuthTypeSC : OAuthTypeDesignerSC { }

    /// <summary>
    /// Filters read by _GetCriterion; Sort, PageSize and PageIndex are inherited from BaseSC.
    /// </summary>
    public class OAuthTypeDesignerSC : BaseSC
    {
        /// <summary>
        /// Ids accepted as one alternative in the OR group; null or empty adds no id filter.
        /// </summary>
        public virtual long?[] OAuthTypeIdArr { get; set; }
        
        /// <summary>
        /// Substring match on OAuthTypeName, ANDed with all other filters.
        /// </summary>
        public virtual string OAuthTypeNameLike { get; set; }

        /// <summary>
        /// Exact OAuthTypeName match, ANDed with the other filters.
        /// </summary>
        public virtual string OAuthTypeName { get; set; }
        
        /// <summary>
        /// Exact EnumName match.
        /// </summary>
        public virtual string EnumName { get; set; }
        /// <summary>
        /// Substring match on EnumName, an alternative alongside OAuthTypeIdArr.
        /// </summary>
        public virtual string EnumNameLike { get; set; }
    }
}
