/*
 * Maps rows of the OrganizeType table to entities through Entity Framework, and offers static
 * query helpers plus create and delete logic for one entity. A search condition becomes a filter
 * in _GetCriterion, where the id list and the two substring fields form one OR group that the
 * exact-match fields then narrow; _SearchAll adds ordering and paging, and _CountAll only the
 * filter. _SetDefaultValue fills a missing id from _NewId, which looks at both stored and tracked
 * rows, before _Create adds the entity. Deletion checks or logically deletes OrganizeInfo rows of
 * the type, then marks the entity Deleted on the context.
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
    /// <summary>
    /// Binds to the OrganizeType table; public members forward to the protected underscore methods,
    /// which hold the logic.
    /// </summary>
    [Table("[OrganizeType]")]
    public class OrganizeType : BaseDB<OrganizeType, WelveNixDB>
    {
        bool _IsAllowCascadeDelete = false;

        public OrganizeType()
            : base()
        {
            _OrganizeType();
            // Sets the base IsAllowCascadeDelete from the field above, which is false.
            IsAllowCascadeDelete = _IsAllowCascadeDelete;

        }


        public static IList<OrganizeType> SearchAll(OrganizeTypeSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query at once on the given context, which must not be null.
            return _SearchAll(sc, dbContext).ToArray();
        }

        public static IQueryable<OrganizeType> GetInclude(IQueryable<OrganizeType> list)
        {
            return _GetInclude(list);
        }
        public static OrganizeType SearchOne(OrganizeTypeSC sc, WelveNixDB dbContext)
        {
            return _SearchOne(sc, dbContext);
        }

        public static int CountAll(OrganizeTypeSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }


        protected static Expression<Func<OrganizeType, bool>> GetCriterion(OrganizeTypeSC sc)
        {
            var result = _GetCriterion(sc);
            return result;
        }

        /// <summary>
        /// 排序
        /// </summary>
        protected static IQueryable<OrganizeType> GetOrder(IQueryable<OrganizeType> list, OrganizeTypeSC sc)
        {
            var result = _GetOrder(list, sc);
            return result;
        }

        /// <summary>
        /// 根据主键Find对象
        /// </summary>
        public static OrganizeType TryFind(long? key, WelveNixDB dbContext)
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
        public long? OrganizeTypeId { get; set; } 

        public string OrganizeTypeName { get; set; } 

        public string EnumName { get; set; } 

	 	//列定义结束
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // The key is not generated by the database, so a preset id is kept and a missing one
            // comes from _NewId.
            OrganizeTypeId = this.OrganizeTypeId == null ? NewId(dbContext) : this.OrganizeTypeId;
        }

        void _OrganizeType()
        {
        }

        protected static Expression<Func<OrganizeType, bool>> _GetCriterion(OrganizeTypeSC sc)
        {
            var criteria = PredicateExtensions.True<OrganizeType>();

            // The OR group is built only when at least one of its fields is set; an empty id array
            // counts as unset.
            if (string.IsNullOrEmpty(sc.OrganizeTypeNameLike) == false || 
				(sc.OrganizeTypeIdArr != null && sc.OrganizeTypeIdArr.Length > 0) || 
				string.IsNullOrEmpty(sc.EnumNameLike) == false || 
				(sc.OrganizeTypeIdArr != null && sc.OrganizeTypeIdArr.Length > 0))
            {
                // Starts from PredicateExtensions.False and ORs in each set field, so a row passes
                // when it meets any one of them: ids {2, 4} with EnumNameLike "Co" keep rows 2 and
                // 4 plus any whose EnumName contains "Co".
                var orWhere = PredicateExtensions.False<OrganizeType>();
                if (sc.OrganizeTypeIdArr != null && sc.OrganizeTypeIdArr.Length > 0)
                {
                    orWhere = orWhere.Or(t => sc.OrganizeTypeIdArr.Contains(t.OrganizeTypeId));
                }
				
				if (string.IsNullOrEmpty(sc.OrganizeTypeNameLike) == false)
                {
                    orWhere = orWhere.Or(t => t.OrganizeTypeName.Contains(sc.OrganizeTypeNameLike));
                }
				if (string.IsNullOrEmpty(sc.EnumNameLike) == false)
                {
                    orWhere = orWhere.Or(t => t.EnumName.Contains(sc.EnumNameLike));
                }

                // The whole OR group is then ANDed with the exact-match filters below.
                criteria = criteria.And(orWhere);
            }
            
            // Exact matches on name and EnumName narrow whatever the OR group kept; empty strings
            // count as unset.
            if (string.IsNullOrEmpty(sc.OrganizeTypeName) == false)
            {
                criteria = criteria.And(t => t.OrganizeTypeName == sc.OrganizeTypeName);
            }
			if (string.IsNullOrEmpty(sc.OrganizeTypeName) == false)
            {
                criteria = criteria.And(t => t.OrganizeTypeName == sc.OrganizeTypeName);
            }
			if (string.IsNullOrEmpty(sc.EnumName) == false)
            {
                criteria = criteria.And(t => t.EnumName == sc.EnumName);
            }
			if (string.IsNullOrEmpty(sc.EnumName) == false)
            {
                criteria = criteria.And(t => t.EnumName == sc.EnumName);
            }

            return criteria;
        }

        protected static IQueryable<OrganizeType> _SearchAll(OrganizeTypeSC sc, WelveNixDB dbContext)
        {
            // Null conditions become fresh ones so that GetCriterion and GetOrder can read their
            // fields.
            if (sc == null)
                sc = new OrganizeTypeSC();

            var criteria = GetCriterion(sc);
            var list = GetInclude(dbContext.OrganizeType);

            list = list.Where(criteria);

            list = GetOrder(list, sc);

            if (sc.PageSize != null && sc.PageIndex != null)
            {
                // PageIndex counts from 1: PageIndex 2 with PageSize 10 skips 10 and takes rows 11
                // to 20 of the ordered list; paging needs both values.
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }


            // The query is returned unexecuted and runs when enumerated, so the context must still
            // be open then.
            return list;
        }


        protected static IQueryable<OrganizeType> _GetInclude(IQueryable<OrganizeType> list)
        {
            return list;
        }

        protected static IQueryable<OrganizeType> _GetOrder(IQueryable<OrganizeType> list, OrganizeTypeSC sc)
        {
            if (string.IsNullOrEmpty(sc.Sort))
            {
                // Without Sort, rows come highest id first; any other Sort goes to BaseGetOrder
                // with the whole condition.
                list = list.OrderByDescending(t => t.OrganizeTypeId);
            }
            else
            {
                list = BaseGetOrder(list, sc);
            }

            return list;
        }

        protected static OrganizeType _SearchOne(OrganizeTypeSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // The row is fetched inside the using block, before the temporary context is
                // disposed.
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

        protected static int _CountAll(OrganizeTypeSC sc, WelveNixDB dbContext = null)
            
        {
            bool isNewContext = false;


            //设置默认条件
            if (sc == null)
                sc = new OrganizeTypeSC();

            //如果没有指定自定义的，就创建一个
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }

            try
            {
                var criteria = GetCriterion(sc);

                // Uses the same filter as _SearchAll without ordering or paging, so it counts all
                // matches, not one page.
                var result = dbContext.OrganizeType.Count(criteria);

                return result;
            }
            finally
            {
                //如果使用自己创建的上下文，在退出前进行释放
                if (isNewContext)
                {
                    // Disposes only a context this method created.
                    dbContext.Dispose();
                }
            }
        }



        /// <summary>
        /// Only marks the entity Deleted on the context, so the row goes when the caller calls
        /// SaveChanges; the branches first deal with OrganizeInfo rows of this type.
        /// </summary>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            if (cascadeDelete)
            {

                Expression<Func<OrganizeInfo, bool>> expSub = PredicateExtensions.True<OrganizeInfo>();
                // Selects OrganizeInfo rows whose MPOrganizeTypeId points at this id;
                // LogicDeleteAll receives them, and isCheck is not consulted.
                expSub = expSub.And(t => t.MPOrganizeTypeId.OrganizeTypeId == this.OrganizeTypeId);

                BaseDB<OrganizeInfo, WelveNixDB>.LogicDeleteAll<OrganizeType>(this, expSub, dbContext);


            }
            else if (isCheck)
            {
                // Without cascade, isCheck makes IsHaveSub throw ExistSubElementsException while
                // any OrganizeInfo uses this type, so the entity is never marked.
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
				// Counts only OrganizeInfo rows of this type, on the caller's context; any count
				// above zero blocks the delete.
				sc.OrganizeTypeIdArr = new long?[] { this.OrganizeTypeId };
                

                count = OrganizeInfo.CountAll(sc, dbContext);
                if (count > 0)
                {
                    throw new ExistSubElementsException("该组织类型下存在具体内容,不能删除");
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
                // The stored maximum alone would miss types added to this context but not saved,
                // so Local is checked too: stored 4 and an unsaved 5 give 6. With no rows anywhere
                // both maxima are null, giving 0 and a first id of 1.
                var maxId = (new[] { dbContext.OrganizeType.Max(t => t.OrganizeTypeId), dbContext.OrganizeType.Local.Max(t => t.OrganizeTypeId) }.Max() ?? 0);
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
            // A key that GetInt64 turns into null, or one with no matching row, deletes nothing.
            long? parKey = DBTypeHelper.GetInt64(key);

            if (parKey != null)
            {
                var t = TryFind(parKey, dbContext);
                if (t != null)
                {
                    // Passes isCheck as false, so a non-cascading delete skips the reference
                    // check.
                    t.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }

        protected static OrganizeType _TryFind(long? key, WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            var list = GetInclude(dbContext.OrganizeType);
            // The query runs before the disposal below, so with a temporary context the entity
            // returns untracked by any live context.
            var result = list.FirstOrDefault(t => t.OrganizeTypeId == key); ;
            //如果使用自己创建的上下文，在退出前进行释放
            if (isNewContext)
            {
                dbContext.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Sets the id before Add so the tracked entity has its key; a null context reaches _NewId
        /// as null, which then opens its own context.
        /// </summary>
        protected void _Create(WelveNixDB dbContext)
        {
            //设定默认值
            SetDefaultValue(dbContext);

            //创建
            if (dbContext == null)
            {
                // With no caller's context the row is added and saved at once; otherwise it is
                // only added and saved by the caller's SaveChanges.
                using (dbContext = new WelveNixDB())
                {
                    dbContext.OrganizeType.Add(this);
                    dbContext.SaveChanges();       //调用原有上下文的SaveChanges
                }
            }
            else
            {
                //不需要进行实体验证的话，尽量用dbContext.OrganizeType.Add(this),性能较好
                dbContext.OrganizeType.Add(this);
            }
        }

        protected void _Update(WelveNixDB dbContext)
        {
        }
        protected void _Delete(WelveNixDB dbContext)
        {

            // When the base class's IsLogicDelete is set, deletion goes through LogicDelete with
            // cascade on and no check; otherwise the entity is just marked Deleted.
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

    public class OrganizeTypeSC : OrganizeTypeDesignerSC
    {
        public OrganizeTypeSC()
            : base()
        {
        }

    }
    /// <summary>
    /// Holds the filters that _GetCriterion reads; the Like fields match substrings and join the OR
    /// group, and the others match exactly. Sort and paging fields come through BaseSC.
    /// </summary>
    public class OrganizeTypeDesignerSC : BaseSC
    {
   

        public virtual long?[] OrganizeTypeIdArr { get; set; }
        public virtual string OrganizeTypeName { get; set; }
        public virtual string OrganizeTypeNameLike { get; set; }
		public virtual string EnumName { get; set; }
        public virtual string EnumNameLike { get; set; }


	   //列定义结束
        public OrganizeTypeDesignerSC()
        {
	    }
	
	}
}
