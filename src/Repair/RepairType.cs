/*
 * Maps the RepairType table and provides search, count, id allocation, create and delete
 * operations on a WelveNixDB context. A search takes a RepairTypeSC through _GetCriterion for
 * filtering, _GetInclude (which returns its input unchanged), _GetOrder and optional paging;
 * counting reuses the same filter with no ordering or paging. Creating a row first fills a missing
 * id from _NewId and then adds the row. Deleting either cascades a logical delete to RepairInfo
 * and RepairLog rows that reference this type, or first checks that no such rows exist. Several
 * methods open and dispose their own context when given null, and otherwise leave SaveChanges to
 * the caller.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using LansumCommon;
using LansumCommon.Json;
using System.Collections.Generic;
using System.Data.SqlTypes;

namespace WelveNix.DBModel.Repair
{
    /// <summary>
    /// 报修类型
    /// </summary>
    [Table("[RepairType]")]
    public class RepairType : WelveNix.DBModel.BaseDB<WelveNix.DBModel.Repair.RepairType, WelveNixDB>
    {
        #region 属性

        /// <summary>
        ///报修类型ID
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public System.Int64? RepairTypeId { get; set; }

        /// <summary>
        ///报修类型名称
        /// </summary>
        public System.String RepairTypeName { get; set; }

        /// <summary>
        ///枚举名称：在代码里定义的枚举值
        /// </summary>
        public System.String EnumName { get; set; }
        #endregion
        #region 构造函数

        /// <summary>
        /// Copied into IsAllowCascadeDelete by the constructor, so new instances start with that
        /// flag false.
        /// </summary>
        private bool _IsAllowCascadeDelete = false;
        public RepairType()
        {
            // Runs the per-class initialisation hook before the base flag is set.
            this._RepairType();

            this.IsAllowCascadeDelete = this._IsAllowCascadeDelete;
        }
        #endregion
        #region 查询方法-高级

        /// <summary>
        /// 查询-高级
        /// </summary>
        public static IList<RepairType> SearchAll(RepairTypeSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query right away, so the rows are read while dbContext is still
            // open and the caller gets a fixed list rather than a deferred query.
            return (WelveNix.DBModel.Repair.RepairType._SearchAll(sc, dbContext)).ToArray();
        }

        /// <summary>
        /// 获取Include后的查询条件，以便添加条件
        /// </summary>
        public static IQueryable<WelveNix.DBModel.Repair.RepairType> GetInclude(IQueryable<WelveNix.DBModel.Repair.RepairType> list)
        {
            return _GetInclude(list);
        }

        /// <summary>
        /// 查询一行-高级
        /// </summary>
        public static WelveNix.DBModel.Repair.RepairType SearchOne(RepairTypeSC sc, WelveNixDB dbContext)
        {
            return WelveNix.DBModel.Repair.RepairType._SearchOne(sc, dbContext);
        }


        /// <summary>
        /// 获取行数-高级
        /// </summary>
        public static int CountAll(RepairTypeSC sc, WelveNixDB dbContext)
        {
            return WelveNix.DBModel.Repair.RepairType._CountAll(sc, dbContext);
        }


        /// <summary>
        /// 获取查询条件
        /// </summary>
        protected static Expression<Func<WelveNix.DBModel.Repair.RepairType, bool>> GetCriterion(RepairTypeSC sc)
        {
            // Passes through to _GetCriterion; _SearchAll and _CountAll build their filter through
            // this method, so both apply the same conditions.
            Expression<Func<WelveNix.DBModel.Repair.RepairType, bool>> criterion = WelveNix.DBModel.Repair.RepairType._GetCriterion(sc);
            return criterion;
        }

        /// <summary>
        /// 获取排序后的列表
        /// </summary>
        protected static IQueryable<WelveNix.DBModel.Repair.RepairType> GetOrder(IQueryable<WelveNix.DBModel.Repair.RepairType> list, RepairTypeSC sc)
        {
            return _GetOrder(list, sc);
        }
        #endregion
        #region 查找-相等查询

        /// <summary>
        /// 寻找-相等查询
        /// </summary>
        public static WelveNix.DBModel.Repair.RepairType TryFind(System.Int64? key, WelveNixDB dbContext)
        {
            // Looks a row up by primary key through GetInclude; returns null when no row matches.
            return WelveNix.DBModel.Repair.RepairType._TryFind(key, dbContext);
        }


        #endregion
        #region 数据库中创建记录-更改数据库

        /// <summary>
        /// 创建行，保存到数据库
        /// </summary>
        public override void Create(WelveNixDB dbContext)
        {
            // The id is assigned before the row is added, and the row is only saved here when no
            // context is supplied.
            _Create(dbContext);
        }
        /// <summary>
        /// 获取
        /// </summary>
        public static long? NewId(WelveNixDB dbContext)
        {
            return _NewId(dbContext);
        }
        #endregion
        #region 数据库中修改记录-要在类中重载,自动根据主键判断,更改数据库

        /// <summary>
        /// 修改，保存到数据库
        /// </summary>
        public override void Update(WelveNixDB dbContext)
        {
            _Update(dbContext);
        }
        /// <summary>
        /// 添加默认值
        /// </summary>
        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            this._SetDefaultValue(dbContext);
        }
        #endregion
        #region 从数据库中删除-更改数据库

        /// <summary>
        /// 从数据库中删除
        /// </summary>
        public override void Delete(WelveNixDB dbContext)
        {
            _Delete(dbContext);
        }
        /// <summary>
        /// 逻辑删除
        /// </summary>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }
        /// <summary>
        /// 根据主键删除值
        /// </summary>
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }
        /// <summary>
        /// 检查该报修类型下是否存在具体内容
        /// </summary>
        public override void IsHaveSub(WelveNixDB dbContext)
        {
            _IsHaveSub(dbContext);
        }

        #endregion
        #region 与业务相关的检查

        /// <summary>
        /// 检查-是否有效
        /// </summary>
        public override void IsValid(WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }

        #endregion


        #region 添加的代码

        #region private void _SetDefaultValue(WelveNixDB dbContext)

        /// <summary>
        /// 添加默认值
        /// </summary>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // Keeps an id that is already set and allocates one only when it is null, so callers
            // may choose their own ids.
            this.RepairTypeId = this.RepairTypeId ?? NewId(dbContext);
        }

        #endregion

        #region private void _RepairType()

        /// <summary>
        /// 初始化-必须保留
        /// </summary>
        private void _RepairType()
        {

        }
        #endregion


        #region private static Expression<Func<RepairType, bool>> _GetCriterion(RepairTypeSC sc)

        /// <summary>
        /// 获取查询条件
        /// </summary>
        protected static Expression<Func<RepairType, bool>> _GetCriterion(RepairTypeSC sc)
        {
            var criterion = PredicateExtensions.True<RepairType>();
            // The id list, name substring and enum substring options form one alternative group,
            // added only when at least one of them is given.
            if (!String.IsNullOrEmpty(sc.RepairTypeNameLike) || sc.RepairTypeIdArr != null && sc.RepairTypeIdArr.Length > 0 || !String.IsNullOrEmpty(sc.EnumNameLike) || sc.RepairTypeIdArr != null && sc.RepairTypeIdArr.Length > 0)
            {
                // The group starts from False and each supplied option is joined with Or, so a row
                // passes the group if it meets any supplied option. For example, ids {1, 2} with
                // name substring "水" keep rows 1 and 2 plus any row whose name contains "水".
                var orCriteria = PredicateExtensions.False<RepairType>();
                if (sc.RepairTypeIdArr != null && sc.RepairTypeIdArr.Length > 0)
                {
                    // The array Contains becomes an IN-style test on RepairTypeId in the query.
                    orCriteria = orCriteria.Or(t => sc.RepairTypeIdArr.Contains(t.RepairTypeId));
                }
                if (!String.IsNullOrEmpty(sc.RepairTypeNameLike))
                {
                    // String Contains is translated by Entity Framework into a LIKE match against
                    // the stored name.
                    orCriteria = orCriteria.Or(t => t.RepairTypeName.Contains(sc.RepairTypeNameLike));
                }
                if (!String.IsNullOrEmpty(sc.EnumNameLike))
                {
                    orCriteria = orCriteria.Or(t => t.EnumName.Contains(sc.EnumNameLike));
                }
                // The Or group is joined with And to the exact-match conditions below, so those
                // conditions limit whatever the group matched.
                criterion = criterion.And(orCriteria);
            }
            if (!String.IsNullOrEmpty(sc.RepairTypeName))
            {
                // An exact name match adds to the optional group instead of replacing it: a row
                // must equal RepairTypeName and also pass the group when the group is present.
                criterion = criterion.And(t => t.RepairTypeName == sc.RepairTypeName);
            }
            if (!String.IsNullOrEmpty(sc.RepairTypeName))
            {
                criterion = criterion.And(t => t.RepairTypeName == sc.RepairTypeName);
            }
            if (!String.IsNullOrEmpty(sc.EnumName))
            {
                // Exact enum-name match, joined with And like the name condition above.
                criterion = criterion.And(t => t.EnumName == sc.EnumName);
            }
            if (!String.IsNullOrEmpty(sc.EnumName))
            {
                criterion = criterion.And(t => t.EnumName == sc.EnumName);
            }
            return criterion;
        }

        #endregion

        #region private static IQueryable<RepairType> _SearchAll(RepairTypeSC sc, WelveNixDB dbContext)

        /// <summary>
        /// 查询表全部-高级
        /// </summary>
        protected static IQueryable<RepairType> _SearchAll(RepairTypeSC sc, WelveNixDB dbContext)
        {
            // A null search object is replaced with an empty one, which produces no filter, the
            // default ordering and no paging.
            if (sc == null)
            {
                sc = new RepairTypeSC();
            }
            var criterion = GetCriterion(sc);
            var list = GetInclude(dbContext.RepairType);
            list = list.Where(criterion);
            list = GetOrder(list, sc);
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                // PageIndex counts from 1. For example, PageIndex 3 with PageSize 20 skips (3 − 1)
                // × 20 = 40 rows and takes the next 20. Paging is applied only when both values
                // are set.
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            return list;
        }

        #endregion

        #region private static IQueryable<RepairType> _GetInclude(IQueryable<RepairType> list)

        /// <summary>
        /// Include处理
        /// </summary>
        protected static IQueryable<WelveNix.DBModel.Repair.RepairType> _GetInclude(IQueryable<WelveNix.DBModel.Repair.RepairType> list)
        {
            // Extension point for eager loading; returning the input unchanged means no related
            // entities are loaded.
            return list;
        }

        #endregion

        #region private static IQueryable<RepairType> _GetOrder(IQueryable<RepairType> list, RepairTypeSC sc)

        /// <summary>
        /// 获取排序后的列表
        /// </summary>
        protected static IQueryable<WelveNix.DBModel.Repair.RepairType> _GetOrder(IQueryable<WelveNix.DBModel.Repair.RepairType> list, RepairTypeSC sc)
        {
            if (String.IsNullOrEmpty(sc.Sort))
            {
                // With no Sort value, the newest ids come first. For example, ids 3, 7 and 5 are
                // returned as 7, 5, 3.
                list = list.OrderByDescending(t => t.RepairTypeId);
            }
            else
            {
                // A non-empty Sort is handed to the base class ordering helper.
                list = BaseGetOrder(list, sc);
            }
            return list;
        }

        #endregion


        #region private static RepairType _SearchOne(RepairTypeSC sc)

        /// <summary>
        /// 查询表满足条件的第一条数据-高级
        /// </summary>
        protected static WelveNix.DBModel.Repair.RepairType _SearchOne(RepairTypeSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // The temporary context is disposed when the using block ends, but FirstOrDefault
                // has already read the row by then, so the returned entity is detached.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return WelveNix.DBModel.Repair.RepairType._SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            // Runs the full filtered, ordered and paged query and takes the first row, so paging
            // fields in sc change which row is returned.
            var model = WelveNix.DBModel.Repair.RepairType._SearchAll(sc, dbContext).FirstOrDefault();
            return model;
        }

        #endregion

        #region private static int _CountAll(RepairTypeSC sc, WelveNixDB dbContext = null)

        /// <summary>
        /// 获取行数-高级
        /// </summary>
        protected static int _CountAll(RepairTypeSC sc, WelveNixDB dbContext = null)
        {
            // Records whether this method created the context, so that only a context it owns is
            // disposed in the finally block.
            bool dbContextNull = false;
            if (sc == null)
            {
                sc = new RepairTypeSC();
            }
            if (dbContext == null)
            {
                dbContextNull = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                var criterion = GetCriterion(sc);
                // Counts every row that meets the filter; PageSize, PageIndex and Sort in sc have
                // no effect on the count.
                int result = dbContext.RepairType.Count(criterion);
                return result;
            }
            finally
            {
                if (dbContextNull)
                {
                    dbContext.Dispose();
                }
            }
        }

        #endregion

        #region private void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)

        /// <summary>
        /// 逻辑删除
        /// </summary>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // With cascading, dependent rows are logically deleted and no child check runs;
            // without cascading, isCheck decides whether the presence of children blocks the
            // delete.
            if (cascadeDelete)
            {
            {
                var criterion = PredicateExtensions.True<RepairInfo>();
                // Selects child rows through their MPRepairTypeId navigation whose RepairTypeId
                // equals this type's id.
                criterion = criterion.And(t => t.MPRepairTypeId.RepairTypeId == this.RepairTypeId);
                BaseDB<RepairInfo, WelveNixDB>.LogicDeleteAll<RepairType>(this, criterion, dbContext);
            }

            {
                var criterion = PredicateExtensions.True<RepairLog>();
                criterion = criterion.And(t => t.MPRepairTypeId.RepairTypeId == this.RepairTypeId);
                BaseDB<RepairLog, WelveNixDB>.LogicDeleteAll<RepairType>(this, criterion, dbContext);
            }

            }
            else if (isCheck)
            {
                // Throws ExistSubElementsException if any RepairInfo or RepairLog row still
                // references this type, so the state change below is never reached.
                this.IsHaveSub(dbContext);
            }
            // Only changes the tracked state; the row is removed when the caller's context calls
            // SaveChanges.
            dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
        }

        #endregion

        #region private void _IsHaveSub(WelveNixDB dbContext)

        /// <summary>
        /// 检查该报修类型下是否存在具体内容
        /// </summary>
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
            { 
                var q = new RepairInfoSC();
                // Filters the child search by this type's id, so the count covers only rows that
                // reference this type.
                q.RepairTypeIdArr = new long?[] { this.RepairTypeId };
                int subCount = RepairInfo.CountAll(q, dbContext);
                if (subCount > 0)
                {
                    // Throwing at the first child table that has rows means RepairLog is checked
                    // only when RepairInfo has none. Both tables use the same message.
                    throw new ExistSubElementsException("该报修类型下存在具体内容,不能删除");
                }
            }

            { 
                var q = new RepairLogSC();
                q.RepairTypeIdArr = new long?[] { this.RepairTypeId };
                int subCount = RepairLog.CountAll(q, dbContext);
                if (subCount > 0)
                {
                    throw new ExistSubElementsException("该报修类型下存在具体内容,不能删除");
                }
            }
        }

        #endregion


        #region private static long? _NewId(WelveNixDB dbContext = null)

        /// <summary>
        /// 获取
        /// </summary>
        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            bool dbContextNull = false;
            if (dbContext == null)
            {
                dbContextNull = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // Max over an empty table yields null, so the first id is 0 + 1 = 1; with ids 3
                // and 7 present the next id is 8. Two contexts reading Max before either saves will
                // get the same id.
                var maxId = new[] { dbContext.RepairType.Max(t => t.RepairTypeId), dbContext.RepairType.Local.Max(t => t.RepairTypeId) }.Max() ?? 0;
                return Convert.ToInt64(maxId + 1);
            }
            finally
            {
                if (dbContextNull)
                {
                    dbContext.Dispose();
                }
            }
        }
        #endregion


        #region private static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)

        /// <summary>
        /// 根据主键删除值
        /// </summary>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
          // A key that fails to convert gives a null id and the call does nothing. An id with no
          // matching row is also ignored silently.
          var id = DBTypeHelper.GetInt64(key);
            if(id!=null){
                var model = TryFind(id, dbContext);
                if (model != null)
                {
                    // Passes isCheck false, so without cascadeDelete the row is marked deleted
                    // even when child rows still reference it.
                    model.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }
        /// <summary>
        /// 寻找-相等查询
        /// </summary>
        protected static WelveNix.DBModel.Repair.RepairType _TryFind(System.Int64? key, WelveNixDB dbContext = null)
        {
            var dbContextNull = false;
            if (dbContext == null)
            {
                dbContextNull = true;
                dbContext = new WelveNixDB();
            }
            var list = GetInclude(dbContext.RepairType);
            // The lookup runs before any disposal, so the returned entity is detached when the
            // method created its own context.
            var q = list.FirstOrDefault(t => t.RepairTypeId == key);
            if (dbContextNull)
            {
                dbContext.Dispose();
            }
            return q;
        }
        #endregion
        #region private void _Create(WelveNixDB dbContext)

        /// <summary>
        /// 创建行，保存到数据库
        /// </summary>
        protected void _Create(WelveNixDB dbContext)
        {
            // Runs before the null check because SetDefaultValue can open its own context through
            // NewId, so the id exists before Add.
            this.SetDefaultValue(dbContext);
            if (dbContext == null)
            {
                using (dbContext = new WelveNixDB())
                {
                    dbContext.RepairType.Add(this);
                    // Only a context created here is saved. With a caller's context the row is
                    // only added and stays pending until the caller saves.
                    dbContext.SaveChanges();
                }
            }
            else
            {
                dbContext.RepairType.Add(this);
            }
        }
        #endregion
        #region private void _Update(WelveNixDB dbContext)

        /// <summary>
        /// 修改，保存到数据库
        /// </summary>
        protected void _Update(WelveNixDB dbContext)
        {

        }

        #endregion
        #region private void _Delete(WelveNixDB dbContext)

        /// <summary>
        /// 从数据库中删除
        /// </summary>
        protected void _Delete(WelveNixDB dbContext)
        {
            // When the base IsLogicDelete flag is set, deletion goes through LogicDelete with
            // cascading on, so referencing RepairInfo and RepairLog rows are processed as well.
            if (this.IsLogicDelete)
            {
                this.LogicDelete(false, true, dbContext);
            }
            else
            {
                // Otherwise the row is marked Deleted directly, with no child check and no
                // cascade.
                dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
            }
        }
        #endregion

        #region private void _IsValid(WelveNixDB dbContext)

        /// <summary>
        /// 检查-是否有效
        /// </summary>
        protected void _IsValid(WelveNixDB dbContext)
        {

        }
        #endregion
        #endregion
    }

    /// <summary>
    /// 报修类型-查询实体
    /// </summary>
    public class RepairTypeSC : RepairTypeDesignerSC
    {
        #region 构造函数

        /// <summary>
        /// Adds nothing to RepairTypeDesignerSC; it exists as the type passed to the search
        /// methods.
        /// </summary>
        public RepairTypeSC()
        {

        }
        #endregion

    }

    /// <summary>
    /// 报修类型-查询实体-设计器
    /// </summary>
    public class RepairTypeDesignerSC : BaseSC
    {
        #region 属性
        /// <summary>
        /// 查询条件-报修类型ID
        /// </summary>
        public virtual System.Int64?[] RepairTypeIdArr { get; set; }
        /// <summary>
        /// 查询条件-报修类型名称
        /// </summary>
        public virtual System.String RepairTypeName { get; set; }
        /// <summary>
        /// 模糊查询条件-报修类型名称
        /// </summary>
        public virtual System.String RepairTypeNameLike { get; set; }
        /// <summary>
        /// 查询条件-枚举名称：在代码里定义的枚举值
        /// </summary>
        public virtual System.String EnumName { get; set; }
        /// <summary>
        /// 模糊查询条件-枚举名称：在代码里定义的枚举值
        /// </summary>
        public virtual System.String EnumNameLike { get; set; }
        #endregion
        #region 构造函数

        /// <summary>
        /// All criteria default to null, which _GetCriterion treats as not filtering.
        /// </summary>
        public RepairTypeDesignerSC()
        {

        }
        #endregion
    }



}
