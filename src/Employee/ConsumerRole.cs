/*
 * Maps the ConsumerRole table as an Entity Framework entity and gives it static search, count,
 * lookup and id helpers, plus instance create and delete operations. Each public or protected
 * member without an underscore forwards to its underscore counterpart, which holds the logic.
 * Searches turn a ConsumerRoleSC into one predicate in _GetCriterion; _SearchAll then applies it,
 * orders the rows and optionally pages them, while _CountAll uses the predicate alone. The
 * database does not generate ids, so _SetDefaultValue fills a missing id from _NewId before
 * _Create adds the row. A delete either passes the EmployeeInfo rows that point at the role to
 * LogicDeleteAll or first checks that there are none, and then marks the role itself Deleted in
 * the caller's context.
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
    /// Bound to the ConsumerRole table; the base class is parameterised with this type and the
    /// WelveNixDB context, and the overrides below fill in the create, update and delete members it
    /// declares.
    /// </summary>
    [Table("[ConsumerRole]")]
    public class ConsumerRole : BaseDB<ConsumerRole, WelveNixDB>
    {
        /// <summary>
        /// Copied into the inherited IsAllowCascadeDelete flag by the constructor; false for this
        /// entity.
        /// </summary>
        private bool _IsAllowCascadeDelete = false;

        #region Create or Update or Delete
        public ConsumerRole()
        {
            _ConsumerRole();
            // Runs after _ConsumerRole, so the cascade flag is set on every instance, including
            // those Entity Framework builds through this parameterless constructor.
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        public static IList<ConsumerRole> SearchAll(ConsumerRoleSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query while dbContext is still open; dbContext must not be null
            // here, because _SearchAll reads dbContext.ConsumerRole directly.
            return _SearchAll(sc, dbContext).ToArray();
        }

        public static ConsumerRole SearchOne(ConsumerRoleSC sc, WelveNixDB dbContext)
        {
            // Unlike SearchAll, this accepts a null dbContext: _SearchOne then opens and disposes
            // a context of its own.
            return _SearchOne(sc, dbContext);
        }

        public static int CountAll(ConsumerRoleSC sc, WelveNixDB dbContext)
        {
            // Counts every matching row; PageSize and PageIndex have no effect on the result.
            return _CountAll(sc, dbContext);
        }

        protected static Expression<Func<ConsumerRole, bool>> GetCriterion(ConsumerRoleSC sc)
        {
            return _GetCriterion(sc);
        }

        protected static IQueryable<ConsumerRole> GetOrder(IQueryable<ConsumerRole> list, ConsumerRoleSC sc)
        {
            return _GetOrder(list, sc);
        }

        public static ConsumerRole TryFind(long? key, WelveNixDB dbContext)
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
            // The key arrives as text and is parsed before the lookup.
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
        /// DatabaseGeneratedOption.None means the database supplies no value, so the id must be set
        /// before insert, which _SetDefaultValue does through NewId.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long? ConsumerRoleId { get; set; }

        public string ConsumerName { get; set; }

        public string EnumName { get; set; }

        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // An id the caller has already set is kept; only a null id is replaced with the next
            // number from NewId.
            ConsumerRoleId = ConsumerRoleId ?? NewId(dbContext);
        }

        /// <summary>
        /// Called by the constructor; its body is empty, so construction only sets the cascade
        /// flag.
        /// </summary>
        private void _ConsumerRole()
        {
        }

        #endregion
        #region Search

        protected static Expression<Func<ConsumerRole, bool>> _GetCriterion(ConsumerRoleSC sc)
        {
            // Starts from PredicateExtensions.True, so a criteria object with no filters set
            // matches every row.
            Expression<Func<ConsumerRole, bool>> where = PredicateExtensions.True<ConsumerRole>();

            // The id list and the two Like filters form one OR group: a row passes if it matches
            // any of those that are set. Example: ConsumerRoleIdArr {5} with EnumNameLike "Adm"
            // keeps role 5 and every role whose EnumName contains "Adm".
            if (!string.IsNullOrEmpty(sc.ConsumerNameLike) || sc.ConsumerRoleIdArr != null && sc.ConsumerRoleIdArr.Length > 0 || !string.IsNullOrEmpty(sc.EnumNameLike) || sc.ConsumerRoleIdArr != null && sc.ConsumerRoleIdArr.Length > 0)
            {
                // The group starts from False, and each Or adds one alternative; it is only built
                // when at least one alternative is set, because an empty False group ANDed in
                // would exclude every row.
                var whereIn = PredicateExtensions.False<ConsumerRole>();
                if (sc.ConsumerRoleIdArr != null && sc.ConsumerRoleIdArr.Length > 0)
                {
                    // Contains on the array becomes an SQL IN list when Entity Framework
                    // translates the expression.
                    whereIn = PredicateExtensions.Or<ConsumerRole>(whereIn, t => sc.ConsumerRoleIdArr.Contains(t.ConsumerRoleId));
                }
                if (!string.IsNullOrEmpty(sc.ConsumerNameLike))
                {
                    // String Contains translates to a LIKE substring match in SQL.
                    whereIn = PredicateExtensions.Or<ConsumerRole>(whereIn, t => t.ConsumerName.Contains(sc.ConsumerNameLike));
                }
                if (!string.IsNullOrEmpty(sc.EnumNameLike))
                {
                    whereIn = PredicateExtensions.Or<ConsumerRole>(whereIn, t => t.EnumName.Contains(sc.EnumNameLike));
                }
                where = PredicateExtensions.And<ConsumerRole>(where, whereIn);
            }

            // The exact filters are ANDed onto the OR group, so they narrow its result instead of
            // widening it.
            if (!string.IsNullOrEmpty(sc.ConsumerName))
            {
                where = PredicateExtensions.And<ConsumerRole>(where, t => t.ConsumerName == sc.ConsumerName);
            }
            if (!string.IsNullOrEmpty(sc.ConsumerName))
            {
                where = PredicateExtensions.And<ConsumerRole>(where, t => t.ConsumerName == sc.ConsumerName);
            }
            // When EnumName is set, it must equal the column exactly; null or empty adds no
            // filter.
            if (!string.IsNullOrEmpty(sc.EnumName))
            {
                where = PredicateExtensions.And<ConsumerRole>(where, t => t.EnumName == sc.EnumName);
            }
            if (!string.IsNullOrEmpty(sc.EnumName))
            {
                where = PredicateExtensions.And<ConsumerRole>(where, t => t.EnumName == sc.EnumName);
            }

            // The expression is returned untranslated; _SearchAll and _CountAll apply it to their
            // queries.
            return where;
        }

        /// <summary>
		/// 通过查询条件,查询出指定的对象
		/// </summary>
		/// <param name="sc">查询条件的封装</param>
		/// <param name="dbContext">选择的数据上下文连接</param>
		/// <returns>IQueryable集合</returns>
		protected static IQueryable<ConsumerRole> _SearchAll(ConsumerRoleSC sc, WelveNixDB dbContext)
        {
            // A null criteria object is treated as an empty one: every row matches and the default
            // order applies.
            if (sc == null)
            {
                sc = new ConsumerRoleSC();
            }
            Expression<Func<ConsumerRole, bool>> predicate = GetCriterion(sc);
            // GetInclude returns the set unchanged, so no related entities are loaded with the
            // roles.
            IQueryable<ConsumerRole> dataList = GetInclude(dbContext.ConsumerRole);
            dataList = dataList.Where(predicate);
            // Ordering comes before paging because Entity Framework requires an ordered query
            // before Skip.
            dataList = GetOrder(dataList, sc);
            // Paging applies only when both PageSize and PageIndex are set; with either missing,
            // every match is returned.
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                // PageIndex is 1-based: PageIndex 3 with PageSize 20 skips 40 rows and takes the
                // next 20, while PageIndex 1 skips none.
                dataList = dataList.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            // The query has not run yet; it executes when the caller enumerates it, so dbContext
            // must stay open until then.
            return dataList;
        }

        /// <summary>
        /// 连表查询 考虑缓存
        /// </summary>
        public static IQueryable<ConsumerRole> GetInclude(IQueryable<ConsumerRole> list)
        {
            return _GetInclude(list);
        }

        protected static IQueryable<ConsumerRole> _GetInclude(IQueryable<ConsumerRole> list)
        {
            // Returns the query as given, so searches and TryFind load only ConsumerRole columns.
            return list;
        }

        #endregion

        #region Order
        protected static IQueryable<ConsumerRole> _GetOrder(IQueryable<ConsumerRole> list, ConsumerRoleSC sc)
        {
            // With no Sort text, the highest ConsumerRoleId comes first.
            if (string.IsNullOrEmpty(sc.Sort))
            {
                list = list.OrderByDescending(t => t.ConsumerRoleId);
            }
            else
            {
                // A non-empty Sort is handed to the inherited BaseGetOrder together with the whole
                // criteria object.
                list = BaseGetOrder(list, sc);
            }
            return list;
        }

        #endregion

        #region SearchOne or Count

        protected static ConsumerRole _SearchOne(ConsumerRoleSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // Without a caller context, a temporary one is opened; FirstOrDefault runs inside
                // the using block, before disposal, so the returned role is detached from any open
                // context.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            // With a caller context, the role stays attached to it, so changes to the role are
            // saved by that context's SaveChanges.
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }

        protected static int _CountAll(ConsumerRoleSC sc, WelveNixDB dbContext = null)
        {
            // isNewContext records whether this method created the context, so the finally block
            // disposes only a context it opened itself.
            bool isNewContext = false;
            if (sc == null)
            {
                sc = new ConsumerRoleSC();
            }
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }

            try
            {
                Expression<Func<ConsumerRole, bool>> predicate = GetCriterion(sc);

                // Only the predicate is applied, with no GetInclude, ordering or paging. Example:
                // 45 matches with PageSize 20 still gives 45.
                return dbContext.ConsumerRole.Where(predicate).Count();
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
        /// The cascade or child check runs before the state change, so a thrown
        /// ExistSubElementsException leaves this role's state in the context untouched.
        /// </summary>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // With cascadeDelete the child check is skipped, and the dependent EmployeeInfo rows
            // go to the inherited LogicDeleteAll instead.
            if (cascadeDelete)
            {
                #region 级联删除
                // Selects the EmployeeInfo rows whose MPConsumerRoleId navigation points at this
                // role's id.
                Expression<Func<EmployeeInfo, bool>> where = PredicateExtensions.True<EmployeeInfo>();
                where = PredicateExtensions.And<EmployeeInfo>(where, t => t.MPConsumerRoleId.ConsumerRoleId == ConsumerRoleId);
                BaseDB<EmployeeInfo, WelveNixDB>.LogicDeleteAll<ConsumerRole>(this, where, dbContext);
                #endregion
            }
            else if (isCheck)
            {
                // Throws when any EmployeeInfo row still refers to this role.
                IsHaveSub(dbContext);
            }

            // Marks the role itself Deleted in dbContext, and the DELETE is sent on that context's
            // next SaveChanges; a null dbContext fails here.
            dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
        }

        protected void _IsHaveSub(WelveNixDB dbContext)
        {
            #region 检验是否有子表信息
            {
                var sc = new EmployeeInfoSC();
                sc.ConsumerRoleIdArr = new long?[] { ConsumerRoleId };
                // Counts in the caller's context through EmployeeInfo.CountAll, with this role's
                // id as the only value in the id filter.
                int count = EmployeeInfo.CountAll(sc, dbContext);
                // A single matching row is enough to refuse the delete.
                if (count > 0)
                {
                    throw new ExistSubElementsException("该消费角色下存在具体内容,不能删除");
                }
            }
            #endregion
        }

        /// <summary>
        /// The next id is the current maximum plus one. An empty table gives 1; a maximum of 7
        /// gives 8. Rows this context adds count too; two contexts that have not saved yet can get the
        /// same value.
        /// </summary>
        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            // Same ownership rule as _CountAll: a context opened here is disposed in finally, and
            // a context passed in is left open.
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }

            try
            {
                // Both Max calls give null when their set is empty, and the array's Max skips
                // nulls, so ?? 0 turns "no rows anywhere" into 0 before adding 1. Example: a
                // database maximum of 7 and a tracked unsaved role with id 9 give 10.
                return Convert.ToInt64((new[] { dbContext.ConsumerRole.Max(t => t.ConsumerRoleId), dbContext.ConsumerRole.Local.Max(t => t.ConsumerRoleId) }.Max() ?? 0) + 1);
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
            // DBTypeHelper.GetInt64 turns the key text into a nullable long; a null result ends
            // the method without deleting anything.
            long? ConsumerRoleId = DBTypeHelper.GetInt64(key);
            if (ConsumerRoleId != null)
            {
                // An id with no matching row is ignored as well.
                ConsumerRole item = TryFind(ConsumerRoleId, dbContext);
                if (item != null)
                {
                    // isCheck is false, so without cascadeDelete the role is marked Deleted even
                    // when EmployeeInfo rows still refer to it.
                    item.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }


        protected static ConsumerRole _TryFind(long? key, WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }

            IQueryable<ConsumerRole> query = ConsumerRole.GetInclude(dbContext.ConsumerRole);
            // FirstOrDefault gives null for an unknown key instead of throwing.
            ConsumerRole data = query.FirstOrDefault(t => t.ConsumerRoleId == key);
            // When the context was opened here, the returned role is detached once it is disposed.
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
            // SetDefaultValue runs before the null check, so the id is assigned first; with a null
            // dbContext, NewId opens its own short-lived context for that.
            SetDefaultValue(dbContext);
            if (dbContext == null)
            {
                // With no caller context, the role is added and saved at once in a new context,
                // which the using block then disposes.
                using (dbContext = new WelveNixDB())
                {
                    dbContext.ConsumerRole.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                // With a caller context the role is only added; nothing reaches the database until
                // the caller calls SaveChanges, so several creates can be saved together.
                dbContext.ConsumerRole.Add(this);
            }

        }

        protected void _Update(WelveNixDB dbContext)
        {

        }

        protected void _Delete(WelveNixDB dbContext)
        {
            // IsLogicDelete comes from the base class; when it is set, deletion goes through
            // LogicDelete with cascade on, so the dependent EmployeeInfo rows reach LogicDeleteAll
            // before the role is marked Deleted.
            if (IsLogicDelete)
            {
                LogicDelete(false, true, dbContext);
            }
            else
            {
                // Otherwise the role is marked Deleted directly, with no cascade and no check for
                // EmployeeInfo rows.
                dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
            }
        }

        protected void _IsValid(WelveNixDB dbContext)
        {

        }
        #endregion
    }

    /// <summary>
    /// Criteria type taken by the public methods; all its filters come from ConsumerRoleDesignerSC
    /// and BaseSC.
    /// </summary>
    public class ConsumerRoleSC : ConsumerRoleDesignerSC { }

    /// <summary>
    /// Holds the filters read by _GetCriterion; Sort, PageSize and PageIndex, used by _SearchAll
    /// and _GetOrder, come from BaseSC.
    /// </summary>
    public class ConsumerRoleDesignerSC : BaseSC
    {
        /// <summary>
        /// Ids accepted as one alternative in the OR group; null or empty adds no id filter.
        /// </summary>
        public virtual long?[] ConsumerRoleIdArr { get; set; }
        
        /// <summary>
        /// Exact ConsumerName match, ANDed with the other filters.
        /// </summary>
        public virtual string ConsumerName { get; set; }
        /// <summary>
        /// Substring match on ConsumerName, an alternative in the OR group alongside
        /// ConsumerRoleIdArr and EnumNameLike.
        /// </summary>
        public virtual string ConsumerNameLike { get; set; }
        
        /// <summary>
        /// Exact EnumName match, ANDed with the other filters.
        /// </summary>
        public virtual string EnumName { get; set; }
        /// <summary>
        /// Substring match on EnumName, an alternative in the same OR group.
        /// </summary>
        public virtual string EnumNameLike { get; set; }
    }
}
