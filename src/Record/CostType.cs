/*
 * Maps the CostType table through Entity Framework and wraps it in static search, count, find and
 * ID helpers plus instance create and delete operations. Public members are thin wrappers over
 * protected underscore methods. Queries flow in _SearchAll from GetCriterion through GetInclude,
 * Where, GetOrder and optional paging. A helper given a null WelveNixDB opens and disposes its own
 * context. With a supplied context, Create and Delete only stage changes for the caller to save.
 * Keys are assigned in code by NewId, and deletion can first check for, or cascade to, CostRecord
 * rows that use the type.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using LansumCommon;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using WelveNix.DBModel;
using Newtonsoft.Json.Linq;
using WelveNix.DBModel.Organize;
using WelveNix.DBModel.Employee;

namespace WelveNix.DBModel.Record
{
    /// <summary>
    /// 消费类型表
    /// </summary>
    [Table("[CostType]")]
    public class CostType : BaseDB<CostType, WelveNixDB>
    {
        /// <summary>
        /// Per-class cascade-delete setting, false here; the constructor copies it into the
        /// inherited IsAllowCascadeDelete.
        /// </summary>
        private bool _IsAllowCascadeDelete = false;

        public CostType()
        {
            _CostType();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        #region SearchAll

        /// <summary>
        /// 查询全部记录
        /// </summary>	
        public static IList<CostType> SearchAll(CostTypeSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query at once, so rows are loaded while dbContext is still open.
            return _SearchAll(sc, dbContext).ToArray();
        }

        /// <summary>
        /// 子父关联表非外键导航的子关联表　需重写此方法
        /// </summary>	
        public static IQueryable<CostType> GetInclude(IQueryable<CostType> list)
        {
            // Both _SearchAll and _TryFind start from this hook; for CostType it adds no includes.
            return _GetInclude(list);
        }

        #endregion

        #region SearchOne

        /// <summary>
        /// 查询单表的一条记录
        /// </summary>	
        public static CostType SearchOne(CostTypeSC sc, WelveNixDB dbContext)
        {
            // Takes the first row of the ordered and possibly paged search, so with no Sort it is
            // the row with the highest CostTypeId.
            return _SearchOne(sc, dbContext);
        }

        #endregion

        #region CountAll

        public static int CountAll(CostTypeSC sc, WelveNixDB dbContext)
        {
            // Uses the same filter as SearchAll but ignores Sort, PageIndex and PageSize, giving
            // the total a pager needs.
            return _CountAll(sc, dbContext);
        }

        #endregion

        #region GetCriterion

        protected static System.Linq.Expressions.Expression<Func<CostType, bool>> GetCriterion(CostTypeSC sc)
        {
            // Adds nothing beyond _GetCriterion; any further condition ANDed onto predicate here
            // reaches both _SearchAll and _CountAll.
            System.Linq.Expressions.Expression<Func<CostType, bool>> predicate = _GetCriterion(sc);

            return predicate;
        }

        #endregion        

        #region GetOrder

        protected static IQueryable<CostType> GetOrder(IQueryable<CostType> list, CostTypeSC sc)
        {
            return _GetOrder(list,sc);

        }

        #endregion

        #region TryFind By Key

        /// <summary>
        /// 根据主键查询记录
        /// </summary>
        /// <param name="dbContext"></param>
        public static CostType TryFind(long? key, WelveNixDB dbContext)
        {
            // Key lookup through GetInclude; returns null when no row has that key.
            return _TryFind(key, dbContext);
        }
        #endregion

        #region Create
        /// <summary>
        /// 创建一条记录
        /// </summary>
        /// <param name="dbContext"></param>
        public override void Create(WelveNixDB dbContext)
        {
            _Create(dbContext);
        }

        #endregion

        #region NewId
        /// <summary>
        /// 返回当前表最新的ID
        /// </summary>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        public static long? NewId(WelveNixDB dbContext)
        {
            // One more than the highest CostTypeId, counting both stored rows and entities already
            // tracked by dbContext.
            return _NewId(dbContext);
        }
        #endregion

        #region Update
        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="dbContext"></param>
        public override void Update(WelveNixDB dbContext)
        {
            _Update(dbContext);            
        }

        #endregion

        #region SetDefaultValue

        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            _SetDefaultValue(dbContext);
        }

        #endregion

        #region Delete

        /// <summary>
        /// 根据主键删除一条记录
        /// </summary>
        /// <param name="dbContext"></param>
        public override void Delete(WelveNixDB dbContext)
        {
            // Picks between a cascading LogicDelete and a plain Deleted state, based on the
            // inherited IsLogicDelete flag.
            _Delete(dbContext);
        }

        /// <summary>
        /// 根据主键删除记录
        /// </summary>
        /// <param name="isCheck"></param>
        /// <param name="cascadeDelete"></param>
        /// <param name="dbContext"></param>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 根据主键删除记录　引用的关系表在建立的时候必须设置成级联删除
        /// </summary>
        /// <param name="key">主键值</param>
        /// <param name="dbContext"></param>
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // Takes the key as text; a key that does not parse, or matches no row, leaves
            // everything unchanged.
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 检查是否拥有下级
        /// </summary>
        /// <param name="dbContext"></param>
        public override void IsHaveSub(WelveNixDB dbContext)
        {
            // Throws ExistSubElementsException while any CostRecord still uses this type.
            _IsHaveSub(dbContext);
        }

        #endregion

        #region IsValid

        public override void IsValid(WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }

        #endregion
        #region ColumnAttribute 属性
        /// <summary>
        /// 消费编号(自增序列)
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long? CostTypeId { get; set; }
        /// <summary>
        /// 消费名称(比如:早饭/账本消费/视频号提现/餐厅服务费)
        /// </summary>
        public string CostName { get; set; }
        /// <summary>
        /// 枚举名称
        /// </summary>
        public string EnumName { get; set; }
        #endregion

        #region Private Method

        protected void _SetDefaultValue(WelveNixDB dbContext)
        {            
            // Fills only a missing key, so a CostTypeId set by the caller is kept. NewId is needed
            // because the key column is DatabaseGeneratedOption.None, so the database assigns
            // nothing.
            this.CostTypeId = this.CostTypeId ?? NewId(dbContext);
            
        }

        private void _CostType()
        {
        }

        protected static System.Linq.Expressions.Expression<Func<CostType, bool>> _GetCriterion(CostTypeSC sc)
        {
            // Seeded with PredicateExtensions.True, with each active filter ANDed on; an empty
            // CostTypeSC adds no condition.
            System.Linq.Expressions.Expression<Func<CostType, bool>> predicate = PredicateExtensions.True<CostType>();
            //模糊
            if (!string.IsNullOrEmpty(sc.CostNameLike) || sc.CostTypeIdArr != null && sc.CostTypeIdArr.Length != 0 || !string.IsNullOrEmpty(sc.EnumNameLike))
            {
                // The ID list and the two Like texts form one OR group seeded with False, so a row
                // passes if it matches any of them. For example, CostTypeIdArr {3} with
                // CostNameLike "tea" keeps row 3 plus rows whose name contains "tea".
                System.Linq.Expressions.Expression<Func<CostType, bool>> predicateLike = PredicateExtensions.False<CostType>();
                
                // An empty array is skipped just like null, because Contains on an empty array
                // would match nothing.
                if (sc.CostTypeIdArr != null && sc.CostTypeIdArr.Length != 0)
                {
                    predicateLike = predicateLike.Or(t => sc.CostTypeIdArr.Contains(t.CostTypeId));
                }

                if (!string.IsNullOrEmpty(sc.CostNameLike))
                {
                    predicateLike = predicateLike.Or(t => t.CostName.Contains(sc.CostNameLike));
                }

                if (!string.IsNullOrEmpty(sc.EnumNameLike))
                {
                    predicateLike = predicateLike.Or(t => t.EnumName.Contains(sc.EnumNameLike));
                }
                // The OR group is ANDed as a whole, so it narrows the exact-match conditions below
                // instead of widening them.
                predicate = predicate.And(predicateLike);
            }
            // Exact CostName match. Null or empty means no name filter, so an empty name cannot be
            // searched for.
            if (!string.IsNullOrEmpty(sc.CostName))
            {
                predicate = predicate.And(t => t.CostName == sc.CostName);                
            }

            if (!string.IsNullOrEmpty(sc.CostName))
            {
                predicate = predicate.And(t => t.CostName == sc.CostName);                
            }

            // Exact EnumName match, with the same null-or-empty rule.
            if (!string.IsNullOrEmpty(sc.EnumName))
            {
                predicate = predicate.And(t => t.EnumName == sc.EnumName);                
            }

            if (!string.IsNullOrEmpty(sc.EnumName))
            {
                predicate = predicate.And(t => t.EnumName == sc.EnumName);                
            }

            return predicate;

        }

        protected static IQueryable<CostType> _SearchAll(CostTypeSC sc, WelveNixDB dbContext)
        {
            // 进行默认实例化
            if (sc == null)
            {
                sc = new CostTypeSC();
            }
            System.Linq.Expressions.Expression<Func<CostType, bool>> sqlCriteria = GetCriterion(sc); 
            IQueryable<CostType> list = GetInclude(dbContext.CostType);                        
            list = list.Where(sqlCriteria);
            // Ordering is applied before Skip and Take, because LINQ to Entities accepts Skip only
            // on sorted input.
            list = GetOrder(list,sc); 
            // 分页
            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
                // PageIndex is 1-based: PageIndex 3 with PageSize 20 skips 40 rows and takes the
                // next 20. Paging applies only when both values are set.
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            return list;

        }

        protected static IQueryable<CostType> _GetInclude(IQueryable<CostType> list)
        {
            return list;
        }

        protected static IQueryable<CostType> _GetOrder(IQueryable<CostType> list, CostTypeSC sc)
        {
            if (string.IsNullOrEmpty(sc.Sort))
            {
                // With no Sort value, the highest keys come first; these are the latest issued,
                // since NewId hands out increasing IDs.
                list = list.OrderByDescending(t => t.CostTypeId);
            }
            else
            {
                list = BaseGetOrder(list,sc);          
            }

            return list;

        }

        protected static CostType _SearchOne(CostTypeSC sc, WelveNixDB dbContext = null)
        {                                               
            // With no context given, a temporary one is used. FirstOrDefault runs inside the using
            // block, so the row is loaded before disposal.
            if (dbContext == null)
            {
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }

        protected static int _CountAll(CostTypeSC sc, WelveNixDB dbContext = null)
        {
            // isNewDB records whether this method created the context, so the finally block
            // disposes only its own context and never the caller's.
            bool isNewDB = false;
            // 进行默认实例化
             if (sc == null)
            {
                sc = new CostTypeSC();
            }
            if (dbContext == null)
            {
                isNewDB = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                System.Linq.Expressions.Expression<Func<CostType, bool>> sqlCriteria = GetCriterion(sc);
                // Counts straight on the DbSet, with no include, order or paging.
                int result = dbContext.CostType.Count(sqlCriteria);
                return result;
            }
            finally
            {
                if (isNewDB)
                {
                    dbContext.Dispose();
                }
            }
        }
        // 如果配置了级联删除　可以重写以下方法
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // With cascadeDelete, the CostRecord rows whose MPCostTypeId points at this type go to
            // LogicDeleteAll together with this entity, and the IsHaveSub check is skipped.
            if (cascadeDelete)
            {
                // 记录
                System.Linq.Expressions.Expression<Func<CostRecord, bool>> preCostRecord = PredicateExtensions.True<CostRecord>();
                preCostRecord = preCostRecord.And(t => t.MPCostTypeId.CostTypeId == this.CostTypeId);
                BaseDB<CostRecord, WelveNixDB>.LogicDeleteAll<CostType>(this, preCostRecord, dbContext);
            }
            else if (isCheck)
            {
                // The check runs before the state change, so if it throws, the entity is left
                // unmarked.
                this.IsHaveSub(dbContext);                
            }
            // Only marks the entity Deleted in dbContext; nothing is removed until the caller
            // saves.
            dbContext.Entry(this).State = EntityState.Deleted;
        }

        protected void _IsHaveSub(WelveNixDB dbContext)
        {            
            // 记录
            CostRecordSC scCostRecord = new CostRecordSC();
            // Filters CostRecord by an ID array holding just this type's key, counted in the same
            // context.
            scCostRecord.CostTypeIdArr = new long?[] { this.CostTypeId };
            int checkCountCostRecord = CostRecord.CountAll(scCostRecord, dbContext);
            if (checkCountCostRecord > 0)
            {
                throw new ExistSubElementsException("该消费类型下存在具体内容,不能删除");
            }
        }
       
        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            bool isNewDB = false;
            if (dbContext == null)
            {
                isNewDB = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // Takes the larger of the stored maximum and the tracked maximum, so IDs already
                // given to added but unsaved entities are not handed out again. With 7 stored and
                // an added entity holding 8, the result is 9. An empty table with nothing tracked
                // gives null, then 0, so the first ID is 1.
                long lastId = new[] { dbContext.CostType.Max(t => t.CostTypeId), dbContext.CostType.Local.Max(t => t.CostTypeId) }.Max().GetValueOrDefault();
                return Convert.ToInt64(lastId+1);
            }
            finally
            {
                if (isNewDB)
                {
                    dbContext.Dispose();
                }
            }
        }

        /// <summary>
        /// 根据主键删除记录
        /// </summary>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {

            long? idKey = DBTypeHelper.GetInt64(key);
            if (idKey != null)
            {
                // Loading through the same dbContext makes the found entity the one LogicDelete
                // then marks in that context.
                var obj = CostType.TryFind(idKey, dbContext);
                if (obj != null)
                {
                    // isCheck is false, so no CostRecord count runs before deletion.
                    obj.LogicDelete(false, cascadeDelete, dbContext);

                }
            }
        }

        protected static CostType _TryFind(long? key, WelveNixDB dbContext = null)
        {
            bool isNewDB = false;
            if (dbContext == null)
            {
                isNewDB = true;
                dbContext = new WelveNixDB();
            }
            IQueryable<CostType> list = GetInclude(dbContext.CostType);
            // Null when no row matches. A context created here is disposed before returning, so
            // the entity comes back without a live context.
            CostType obj = list.FirstOrDefault(t => t.CostTypeId == key);
            if (isNewDB)
            {
                dbContext.Dispose();
            }
            return obj;
        }

        protected void _Create(WelveNixDB dbContext)
        {            
            // Defaults go first so the entity has its CostTypeId before Add. With no context,
            // NewId opens its own.
            this.SetDefaultValue(dbContext);                      
            if (dbContext == null)
            {
                 // Without a caller context, the entity is added and saved at once in a context
                 // created and disposed here.
                 using (dbContext = new WelveNixDB())
                {                   
                    dbContext.CostType.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                // Only added here; the caller must save. Because NewId also scans tracked
                // entities, two Create calls before saving get, for example, 8 and then 9.
                dbContext.CostType.Add(this);
            }
        }       

        protected void _Update(WelveNixDB dbContext)
        {
            
        }

        protected void _Delete(WelveNixDB dbContext)
        {
            // When the inherited IsLogicDelete is set, deletion goes through LogicDelete with
            // cascading on and no dependency check.
            if (this.IsLogicDelete)
            {
                this.LogicDelete(false, true, dbContext);
            }
            else
            {
                // Otherwise only this entity is marked Deleted; CostRecord rows are not touched.
                dbContext.Entry(this).State = EntityState.Deleted;
            }                
        }

         protected void _IsValid(WelveNixDB dbContext)
        {
        }



        #endregion

        
    }

    #region SearchCondition

    /// <summary>
    /// 消费类型表
    /// </summary>
    public class CostTypeSC : CostTypeDesignerSC
    {       
        public CostTypeSC()
        {
        }
    }

    /// <summary>
    /// 消费类型表
    /// </summary>
    public class CostTypeDesignerSC : BaseSC
    {
        /// <summary>
        /// 消费编号(自增序列)
        /// </summary>
        public virtual long?[] CostTypeIdArr { get; set; }
        /// <summary>
        /// 消费名称(比如:早饭/账本消费/视频号提现/餐厅服务费)
        /// </summary>
        public virtual string CostName { get; set; }
        /// <summary>
        /// 消费名称(比如:早饭/账本消费/视频号提现/餐厅服务费)
        /// </summary>
        public virtual string CostNameLike { get; set; }
        /// <summary>
        /// 枚举名称
        /// </summary>
        public virtual string EnumName { get; set; }
        /// <summary>
        /// 枚举名称
        /// </summary>
        public virtual string EnumNameLike { get; set; }
    }

    #endregion
}
