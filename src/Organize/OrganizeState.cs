/*
 * Maps rows of the OrganizeState table to entities through Entity Framework, and offers static
 * query helpers plus create and delete logic for one entity. A search condition flows through
 * _GetCriterion into a filter, then through _GetOrder and optional paging in _SearchAll, which
 * SearchAll and SearchOne reuse, while _CountAll applies the filter alone. Ids are not generated
 * by the database: _SetDefaultValue fills a missing id from _NewId before _Create adds the entity.
 * Deletion first checks or logically deletes the OrganizeInfo rows that point at the state, then
 * marks the entity Deleted on the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using LansumCommon;
using LansumCommon.Json;


namespace WelveNix.DBModel.Organize
{
    [Table("[OrganizeState]")]
    public class OrganizeState : BaseDB<OrganizeState, WelveNixDB>
    {
        /// <summary>
        /// The constructor copies this into the base IsAllowCascadeDelete, so new instances start
        /// with it false.
        /// </summary>
        bool _IsAllowCascadeDelete = false;

        public OrganizeState()
            : base()
        {
            _OrganizeState();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;

        }


        public static IList<OrganizeState> SearchAll(OrganizeStateSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query at once; a context must be passed, since _SearchAll reads its
            // OrganizeState set directly.
            return _SearchAll(sc, dbContext).ToArray();
        }

        public static IQueryable<OrganizeState> GetInclude(IQueryable<OrganizeState> list)
        {
            return _GetInclude(list);
        }
        public static OrganizeState SearchOne(OrganizeStateSC sc, WelveNixDB dbContext)
        {
            return _SearchOne(sc, dbContext);
        }

        public static int CountAll(OrganizeStateSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }


        protected static Expression<Func<OrganizeState, bool>> GetCriterion(OrganizeStateSC sc)
        {
            var result = _GetCriterion(sc);
            return result;
        }

        /// <summary>
        /// 排序
        /// </summary>
        protected static IQueryable<OrganizeState> GetOrder(IQueryable<OrganizeState> list, OrganizeStateSC sc)
        {
            var result = _GetOrder(list, sc);
            return result;
        }

        /// <summary>
        /// 根据主键Find对象
        /// </summary>
        public static OrganizeState TryFind(long? key, WelveNixDB dbContext)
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

        //列定义开始
	 	[Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long? OrganizeStateId { get; set; } 

        public string OrganizeStateName { get; set; } 

        public string EnumName { get; set; } 

	 	//列定义结束
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // The key is marked DatabaseGeneratedOption.None, so the database supplies no value; a
            // preset id is kept, otherwise _NewId picks the next one.
            OrganizeStateId = this.OrganizeStateId == null ? NewId(dbContext) : this.OrganizeStateId;
        }

        void _OrganizeState()
        {
        }

        protected static Expression<Func<OrganizeState, bool>> _GetCriterion(OrganizeStateSC sc)
        {
            var criteria = PredicateExtensions.True<OrganizeState>();

            // Only null is checked here, so an empty array still adds a Contains over no ids,
            // which matches no rows.
            if (sc.OrganizeStateIdArr != null)
            {
                criteria = criteria.And(t => sc.OrganizeStateIdArr.Contains(t.OrganizeStateId));
            }
            // Empty strings count as unset, so a blank name never filters for rows with an empty
            // name.
            if (!string.IsNullOrEmpty(sc.OrganizeStateName))
            {
                criteria = criteria.And(t => t.OrganizeStateName == sc.OrganizeStateName);
            }
            if (!string.IsNullOrEmpty(sc.OrganizeStateNameLike))
            {
                // Contains becomes a substring match in the query, e.g. "tiv" keeps both "Active"
                // and "Inactive".
                criteria = criteria.And(t => t.OrganizeStateName.Contains(sc.OrganizeStateNameLike));
            }

            return criteria;
        }

        protected static IQueryable<OrganizeState> _SearchAll(OrganizeStateSC sc, WelveNixDB dbContext)
        {
            if (sc == null)
                sc = new OrganizeStateSC();

            var criteria = GetCriterion(sc);
            var list = GetInclude(dbContext.OrganizeState);

            list = list.Where(criteria);

            list = GetOrder(list, sc);

            if (sc.PageSize != null && sc.PageIndex != null)
            {
                // PageIndex counts from 1: PageIndex 3 with PageSize 20 skips 40 rows and takes
                // rows 41 to 60, and ordering comes first so pages are cut from a fixed order.
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }


            return list;
        }


        protected static IQueryable<OrganizeState> _GetInclude(IQueryable<OrganizeState> list)
        {
            return list;
        }

        protected static IQueryable<OrganizeState> _GetOrder(IQueryable<OrganizeState> list, OrganizeStateSC sc)
        {
            if (string.IsNullOrEmpty(sc.Sort))
            {
                // With no Sort, rows come highest id first, e.g. 5, 3, 1.
                list = list.OrderByDescending(t => t.OrganizeStateId);
            }
            else
            {
                list = BaseGetOrder(list, sc);
            }

            return list;
        }

        protected static OrganizeState _SearchOne(OrganizeStateSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // FirstOrDefault runs inside the using block, so the row is fetched before the
                // temporary context is disposed.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }

        
        /// <summary>
        /// 查询数量
        /// </summary>

        protected static int _CountAll(OrganizeStateSC sc, WelveNixDB dbContext = null)
            
        {
            bool isNewContext = false;


            //设置默认条件
            if (sc == null)
                sc = new OrganizeStateSC();

            //如果没有指定自定义的，就创建一个
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }

            try
            {
                var criteria = GetCriterion(sc);

                // This uses the same filter as _SearchAll but no ordering or paging, so the total
                // covers every matching row, not one page.
                var result = dbContext.OrganizeState.Count(criteria);

                return result;
            }
            finally
            {
                //如果使用自己创建的上下文，在退出前进行释放
                if (isNewContext)
                {
                    // Only a context created here is disposed; a caller's context stays open.
                    dbContext.Dispose();
                }
            }
        }



        /// <summary>
        /// Only marks the entity Deleted on the context, so the row goes when the caller runs
        /// SaveChanges; the branches decide what happens first to OrganizeInfo rows referencing it.
        /// </summary>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // With cascadeDelete, the rows whose MPOrganizeStateId points at this id go to
            // LogicDeleteAll, and isCheck is ignored.
            if (cascadeDelete)
            {

                Expression<Func<OrganizeInfo, bool>> expSub = PredicateExtensions.True<OrganizeInfo>();
                expSub = expSub.And(t => t.MPOrganizeStateId.OrganizeStateId == this.OrganizeStateId);

                BaseDB<OrganizeInfo, WelveNixDB>.LogicDeleteAll<OrganizeState>(this, expSub, dbContext);


            }
            else if (isCheck)
            {
                // Without cascade, isCheck lets IsHaveSub throw ExistSubElementsException while
                // any OrganizeInfo still refers to this state, so the entity is left unmarked.
                IsHaveSub(dbContext);
            }
            //删除对象
            dbContext.Entry(this).State = EntityState.Deleted;


        }

        protected void _IsHaveSub(WelveNixDB dbContext)
            
        {
            OrganizeInfoSC sc;
            int count;

             
                sc = new OrganizeInfoSC();
				// A one-element id array limits the count to OrganizeInfo rows of this state,
				// counted on the caller's context.
				sc.OrganizeStateIdArr = new long?[] { this.OrganizeStateId };
                

                count = OrganizeInfo.CountAll(sc, dbContext);
                if (count > 0)
                {
                    throw new ExistSubElementsException("该组织状态下存在具体内容,不能删除");
                }
            
        }

        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            //如果没有指定自定义的，就创建一个
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }

            try
            {
                // Takes the larger of the stored maximum and the maximum among entities in Local,
                // which includes added but unsaved ones: stored 7 and an unsaved 8 give 9. An
                // empty table and an empty Local give null, so the first id is 0 + 1 = 1.
                var maxId = (new[] { dbContext.OrganizeState.Max(t => t.OrganizeStateId), dbContext.OrganizeState.Local.Max(t => t.OrganizeStateId) }.Max() ?? 0);
                return maxId + 1;
            }
            finally
            {
                //如果使用自己创建的上下文，在退出前进行释放
                if (isNewContext)
                {
                    dbContext.Dispose();
                }
            }
        }
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
            
        {
            // When GetInt64 returns null for the text key, or no row has that id, nothing is
            // deleted.
            long? parKey = DBTypeHelper.GetInt64(key);

            if (parKey != null)
            {
                var t = TryFind(parKey, dbContext);
                if (t != null)
                {
                    // isCheck is false, so without cascade no referencing rows are checked first.
                    t.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }

        protected static OrganizeState _TryFind(long? key, WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            var list = GetInclude(dbContext.OrganizeState);
            // The row is loaded before any disposal below, so with a temporary context the entity
            // comes back untracked by any live context.
            var result = list.FirstOrDefault(t => t.OrganizeStateId == key); ;
            //如果使用自己创建的上下文，在退出前进行释放
            if (isNewContext)
            {
                dbContext.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Sets the id before Add so the tracked entity has its key; given a null context,
        /// SetDefaultValue passes null on and _NewId opens its own context.
        /// </summary>
        protected void _Create(WelveNixDB dbContext)
        {
            //设定默认值
            SetDefaultValue(dbContext);

            //创建
            if (dbContext == null)
            {
                // Without a caller's context the row is added and saved at once; otherwise it is
                // only added and waits for the caller's SaveChanges.
                using (dbContext = new WelveNixDB())
                {
                    dbContext.OrganizeState.Add(this);
                    dbContext.SaveChanges();       //调用原有上下文的SaveChanges
                }
            }
            else
            {
                //不需要进行实体验证的话，尽量用dbContext.OrganizeState.Add(this),性能较好
                dbContext.OrganizeState.Add(this);
            }
        }

        protected void _Update(WelveNixDB dbContext)
        {
        }
        protected void _Delete(WelveNixDB dbContext)
        {

            // IsLogicDelete comes from the base class; when it is set, deletion runs LogicDelete
            // with cascade on and no check, otherwise the entity is just marked Deleted.
            if (this.IsLogicDelete)
            {
                LogicDelete(false, true, dbContext);
            }
            else
            {
                dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
            }


        }
        protected void _IsValid(WelveNixDB dbContext)
        {
        }
    }

    public class OrganizeStateSC : OrganizeStateDesignerSC
    {
        public OrganizeStateSC()
            : base()
        {
        }

    }
    /// <summary>
    /// Holds the filters that _GetCriterion reads; Sort, PageSize and PageIndex come through
    /// BaseSC.
    /// </summary>
    public class OrganizeStateDesignerSC : BaseSC
    {
   

        public virtual long?[] OrganizeStateIdArr { get; set; }
        public virtual string OrganizeStateName { get; set; }
        public virtual string OrganizeStateNameLike { get; set; }


	   //列定义结束
        public OrganizeStateDesignerSC()
        {
	    }
	
	}
}
