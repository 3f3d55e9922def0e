/*
 * Reads and writes audit state rows through Entity Framework on top of the generic BaseDB base
 * class. Each public method forwards to a protected underscore method. Searches turn an
 * AuditStateSC into a predicate, then apply includes, ordering and optional paging. Create fills a
 * missing id with the highest known id plus one before adding the entity. Delete paths only mark
 * entities in the given context, so a caller that passes a context must call SaveChanges itself. A
 * logical delete either cascades to employee, recharge and temp application rows or, when checked,
 * refuses while such rows exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using LansumCommon;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace WelveNix.DBModel.Record
{
    /// <summary>
    /// The key is marked as not database-generated, so every insert needs an id from NewId through
    /// SetDefaultValue.
    /// </summary>
    [Table("[AuditState]")]
    public class AuditState : BaseDB<AuditState, WelveNixDB>
    {
        /// <summary>
        /// The constructor copies this false value into the inherited IsAllowCascadeDelete, so each
        /// new instance starts with that flag off.
        /// </summary>
        private bool _IsAllowCascadeDelete = false;
        /// <summary>
        /// 构造函数,用来构造一个基本类
        /// </summary>
        public AuditState()
        {
        	// Runs the per-type setup hook, which does nothing for this type, before the cascade
        	// flag is set.
        	this._AuditState();   
            this.IsAllowCascadeDelete = this._IsAllowCascadeDelete;
        }

        #region 公开方法

        /// <summary>
        /// ToArray runs the query while dbContext is still open. A null context cannot be used
        /// here, because _SearchAll reads dbContext.AuditState directly.
        /// </summary>
        public static IList<AuditState> SearchAll(AuditStateSC sc, WelveNixDB dbContext)
        {
            return _SearchAll(sc, dbContext).ToArray();
        }

        public static IQueryable<AuditState> GetInclude(IQueryable<AuditState> list)
        {
            return _GetInclude(list);
        }

        /// <summary>
        /// Unlike SearchAll, a null context is accepted here, because _SearchOne opens and disposes
        /// a temporary one.
        /// </summary>
        public static AuditState SearchOne(AuditStateSC sc, WelveNixDB dbContext)
        {
            return _SearchOne(sc, dbContext);
        }

        public static int CountAll(AuditStateSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }

        protected static System.Linq.Expressions.Expression<Func<AuditState, bool>> GetCriterion(AuditStateSC sc)
        {
            System.Linq.Expressions.Expression<Func<AuditState, bool>> predicate = _GetCriterion(sc);
            return predicate;
        }

        protected static IQueryable<AuditState> GetOrder(IQueryable<AuditState> list, AuditStateSC sc)
        {
            return _GetOrder(list, sc);
        }

        /// <summary>
        /// Returns null when no row has the key. With a null context, the entity comes from a
        /// context that is already disposed when it returns.
        /// </summary>
        public static AuditState TryFind(long? key, WelveNixDB dbContext)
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

        /// <summary>
        /// Takes the key as text; _DeleteByPrimaryKey converts it to a long before the lookup.
        /// </summary>
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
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

        #endregion
        
        #region 属性定义
        /// <summary>
        /// 审核状态ID
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long? AuditStateId { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string AuditStateName { get; set; }
        /// <summary>
        /// 枚举名称
        /// </summary>
        public string EnumName { get; set; }
        #endregion


        #region 默认值初始化
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // Keeps an id the caller already set and only generates one when it is null. For
            // example, if the highest stored or pending id is 7, a new row gets 8.
            this.AuditStateId = this.AuditStateId ?? NewId(dbContext);
        }
        #endregion
        
        #region 构造方法
        private void _AuditState()
        {
        }
        #endregion
		
        #region SearchCriteria Method
		
        protected static System.Linq.Expressions.Expression<Func<AuditState, bool>> _GetCriterion(AuditStateSC sc)
        {
            // Starts from an always-true predicate so each filter can be ANDed on; with no filters
            // set, every row matches.
            System.Linq.Expressions.Expression<Func<AuditState, bool>> predicate = PredicateExtensions.True<AuditState>();
		
            if (!string.IsNullOrEmpty(sc.AuditStateNameLike)|| (sc.AuditStateIdArr != null && sc.AuditStateIdArr.Length > 0) || !string.IsNullOrEmpty(sc.EnumNameLike)|| (sc.AuditStateIdArr != null && sc.AuditStateIdArr.Length > 0))
            {
                // Starts from false so that only the filters actually set add OR branches. For
                // example, ids {1,2} and a name fragment "a" match rows whose id is 1 or 2, or
                // whose name contains "a".
                var temp_predicate = PredicateExtensions.False<AuditState>();
                if (sc.AuditStateIdArr != null && sc.AuditStateIdArr.Length > 0)
                {
                    temp_predicate = PredicateExtensions.Or<AuditState>(temp_predicate, t => sc.AuditStateIdArr.Contains(t.AuditStateId));
                }
                if (!string.IsNullOrEmpty(sc.AuditStateNameLike))
                {
                    temp_predicate = PredicateExtensions.Or<AuditState>(temp_predicate, t => t.AuditStateName.Contains(sc.AuditStateNameLike));
                }
                if (!string.IsNullOrEmpty(sc.EnumNameLike))
                {
                    temp_predicate = PredicateExtensions.Or<AuditState>(temp_predicate, t => t.EnumName.Contains(sc.EnumNameLike));
                }

                // The whole OR group becomes a single AND term, combined with the exact-match
                // filters that follow.
                predicate = PredicateExtensions.And<AuditState>(predicate, temp_predicate);
            }
            // Exact-name and exact-enum filters use equality and are ANDed, so they narrow
            // whatever the OR group matched.
            if (!string.IsNullOrEmpty(sc.AuditStateName))
            {
                predicate = PredicateExtensions.And<AuditState>(predicate, t => t.AuditStateName == sc.AuditStateName);
            }
            if (!string.IsNullOrEmpty(sc.AuditStateName))
            {
                predicate = PredicateExtensions.And<AuditState>(predicate, t => t.AuditStateName == sc.AuditStateName);
            }
            if (!string.IsNullOrEmpty(sc.EnumName))
            {
                predicate = PredicateExtensions.And<AuditState>(predicate, t => t.EnumName == sc.EnumName);
            }
            if (!string.IsNullOrEmpty(sc.EnumName))
            {
                predicate = PredicateExtensions.And<AuditState>(predicate, t => t.EnumName == sc.EnumName);
            }

            return predicate;
        }
        #endregion

        #region SearchAll Method
        /// <summary>
        /// 查询满足条件的记录集,并按相应的字段进行排序
        /// </summary>
        protected static IQueryable<AuditState> _SearchAll(AuditStateSC sc, WelveNixDB dbContext)
        {
            #region 取得查询条件
            // A null criteria object is treated as an empty one, which means no filters, the
            // default sort and no paging.
            if (sc == null)
            {
                sc = new AuditStateSC();
            }
            System.Linq.Expressions.Expression<Func<AuditState, bool>> predicate = GetCriterion(sc);
            #endregion
            // GetInclude returns the set unchanged for this type, so no related entities are
            // loaded.
            IQueryable<AuditState> res = GetInclude(dbContext.AuditState);
            #region 查询
            res = res.Where(predicate);
            res = GetOrder(res, sc);
            
            // Paging applies only when both values are set, and PageIndex counts from 1. For
            // example, PageIndex 3 with PageSize 20 skips 40 rows and takes 20. Ordering is
            // applied first because LINQ to Entities needs an ordered query before Skip.
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                res = res.Skip((int)(sc.PageIndex - 1) * (int)(sc.PageSize)).Take((int)sc.PageSize);
            }
            
            #endregion

            return res;
        }
        #endregion
        
        #region GetInclude Method
        protected static IQueryable<AuditState> _GetInclude(IQueryable<AuditState> list)
        {
            return list;
        }
        #endregion



        #region GetOrder Method
        protected static IQueryable<AuditState> _GetOrder(IQueryable<AuditState> list, AuditStateSC sc)
        {
            // With no sort key, the highest id comes first; otherwise BaseGetOrder interprets
            // sc.Sort.
            if (string.IsNullOrEmpty(sc.Sort))
            {
                list = list.OrderByDescending(t=>t.AuditStateId);
            }
            else
            {
                list = BaseGetOrder(list, sc);
            }
            return list;
        }
        #endregion
        
        #region SearchOne Method
        protected static AuditState _SearchOne(AuditStateSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // FirstOrDefault runs the query inside the using block, so the temporary context
                // is disposed only after the row is loaded.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            AuditState res = _SearchAll(sc, dbContext).FirstOrDefault();
            return res;
        }
        #endregion

        #region CountAll Method
        protected static int _CountAll(AuditStateSC sc, WelveNixDB dbContext = null )
        {
            // Records whether this method created the context, so finally disposes only its own
            // context and leaves a caller's context open.
            bool isNewContext = false;
            if (sc == null)
            {
                sc = new AuditStateSC();
            }
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }

            try
            {
                System.Linq.Expressions.Expression<Func<AuditState, bool>> predicate = GetCriterion(sc);
                // The count runs in the database on the predicate alone, so Sort, PageSize and
                // PageIndex have no effect on it.
                int res = dbContext.AuditState.Count<AuditState>(predicate);
                return res;
            }
            catch
            {
                throw;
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
        
        #region LogicDelete Method
        protected void _LogicDelete(bool isCheck,bool cascadeDelete,WelveNixDB dbContext)
        {
			// When cascading, LogicDeleteAll handles dependents in three tables, each matched on
			// the MPAuditStateId navigation key equal to this id. isCheck is not consulted in this
			// branch.
			if(cascadeDelete)
			{
                System.Linq.Expressions.Expression<Func<WelveNix.DBModel.Employee.EmployeeInfo, bool>> employeePredicate = PredicateExtensions.True<WelveNix.DBModel.Employee.EmployeeInfo>();
                employeePredicate = PredicateExtensions.And<WelveNix.DBModel.Employee.EmployeeInfo>(employeePredicate, t => t.MPAuditStateId.AuditStateId == this.AuditStateId);
                BaseDB<WelveNix.DBModel.Employee.EmployeeInfo, WelveNixDB>.LogicDeleteAll<AuditState>(this, employeePredicate, dbContext);

                System.Linq.Expressions.Expression<Func<RechargeApply, bool>> rechargePredicate = PredicateExtensions.True<RechargeApply>();
                rechargePredicate = PredicateExtensions.And<RechargeApply>(rechargePredicate, t => t.MPAuditStateId.AuditStateId == this.AuditStateId);
                BaseDB<RechargeApply, WelveNixDB>.LogicDeleteAll<AuditState>(this, rechargePredicate, dbContext);

                System.Linq.Expressions.Expression<Func<TempApply, bool>> tempPredicate = PredicateExtensions.True<TempApply>();
                tempPredicate = PredicateExtensions.And<TempApply>(tempPredicate, t => t.MPAuditStateId.AuditStateId == this.AuditStateId);
                BaseDB<TempApply, WelveNixDB>.LogicDeleteAll<AuditState>(this, tempPredicate, dbContext);
			}
			else if (isCheck)
			{
				// IsHaveSub throws when any dependent row exists, so the Deleted mark below is
				// then never reached.
				this.IsHaveSub(dbContext);
			}	
			// Only marks the entity Deleted in dbContext; the row is removed when the caller
			// saves. dbContext must not be null here.
			dbContext.Entry(this).State = EntityState.Deleted;
        }
        #endregion
        
        #region IsHaveSub Method
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
                // Each table is counted with an id array holding only this id. The checks run in
                // order and stop at the first table that has rows.
                WelveNix.DBModel.Employee.EmployeeInfoSC sc_MPEmployeeInfo = new WelveNix.DBModel.Employee.EmployeeInfoSC(){AuditStateIdArr= new long?[] {this.AuditStateId} };
                int existEmployeeInfos = WelveNix.DBModel.Employee.EmployeeInfo.CountAll(sc_MPEmployeeInfo, dbContext);
                if(existEmployeeInfos > 0)
                {
                    throw new ExistSubElementsException("该审核状态下存在具体内容,不能删除");
                }

                RechargeApplySC sc_MPRechargeApply = new RechargeApplySC(){AuditStateIdArr= new long?[] {this.AuditStateId} };
                int existRechargeApplys = RechargeApply.CountAll(sc_MPRechargeApply, dbContext);
                if(existRechargeApplys > 0)
                {
                    throw new ExistSubElementsException("该审核状态下存在具体内容,不能删除");
                }

                TempApplySC sc_MPTempApply = new TempApplySC(){AuditStateIdArr= new long?[] {this.AuditStateId} };
                int existTempApplys = TempApply.CountAll(sc_MPTempApply, dbContext);
                if(existTempApplys > 0)
                {
                    throw new ExistSubElementsException("该审核状态下存在具体内容,不能删除");
                }
           }
        #endregion
        

        #region NewId Method
        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
        
            try
            {
                // Takes the larger of the stored maximum and the maximum among tracked entities in
                // Local, which include added but unsaved ones. Several Create calls on one context
                // before SaveChanges therefore get consecutive ids instead of the same one.
                object maxId = new[] { dbContext.AuditState.Max(t => t.AuditStateId), dbContext.AuditState.Local.Max(t => t.AuditStateId) }.Max();
                // An empty table and an empty Local set give null, which becomes 0, so the first
                // id is 1.
                maxId = maxId == null ? 0 : maxId;
                long newId = Convert.ToInt64(maxId) + 1;
                return newId;
            }
            catch
            {
                throw;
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

        #region DeleteByPrimaryKey Method
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext) 
        {
            // When the text yields no id, or no row matches, the method does nothing.
            long? id = DBTypeHelper.GetInt64(key);
            if (id != null)
            {
                AuditState model  = TryFind(id,dbContext);
                if(model != null)
                {
                    // Passes isCheck false, so no dependent-row check runs unless cascadeDelete
                    // leads to the cascade branch.
                    model.LogicDelete(false, cascadeDelete,dbContext);
                }
            }
        }
        #endregion
        
        #region TryFind Method
        protected static AuditState _TryFind(long? key, WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            IQueryable<AuditState> list = GetInclude(dbContext.AuditState);
            AuditState obj = list.FirstOrDefault(t => t.AuditStateId == key);
            // A context created here is disposed before returning, so the returned entity is no
            // longer tracked by any context.
            if (isNewContext)
            {
                dbContext.Dispose();
            }
            return obj;
        }
        #endregion
        
        #region Create Method
        protected void _Create(WelveNixDB dbContext)
        {
            // The id is assigned before Add. With a null context, NewId opens its own context just
            // for the maximum lookup.
            SetDefaultValue(dbContext);
            // Without a context, a new one is opened and the insert is saved at once; with a
            // context, the entity is only added and the caller saves.
            if (dbContext == null)
            {
                using (dbContext = new WelveNixDB())
                {
                    dbContext.AuditState.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                dbContext.AuditState.Add(this);
            }
        }
        #endregion

        #region Update Method
        protected void _Update(WelveNixDB dbContext)
        {
        }
        #endregion
        
        #region Delete Method
        protected void _Delete(WelveNixDB dbContext)
        {
            // When the inherited IsLogicDelete is set, deletion goes through LogicDelete with
            // cascading on, marking dependents and then this row.
            if (IsLogicDelete)
            {
                this.LogicDelete(false, true,dbContext);
            }
            else
            {
                dbContext.Entry(this).State = EntityState.Deleted;
            }
        }
        #endregion   
        /// <summary>
        /// 保存时验证
        /// </summary>
        protected void _IsValid(WelveNixDB dbContext) { }
    }
}
