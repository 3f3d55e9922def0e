/*
 * Holds the mapped columns and the query, id, create and delete logic for recharge types, whose
 * ids are assigned by the application rather than the database. Searches pass through
 * _GetCriterion, _GetOrder and optional paging in _SearchAll, and no related rows are eagerly
 * loaded. Deleting a type either hands the matching recharge records to the base class's
 * LogicDeleteAll or, when checked, refuses while any recharge record still references the type.
 */
using LansumCommon;
using LansumCommon.Json;
using Newtonsoft.Json.Converters;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace WelveNix.DBModel.Record
{
	public partial class RechargeType
	{
		/// <summary>
		/// The database does not generate this value; _SetDefaultValue assigns it from _NewId when
		/// the caller leaves it null.
		/// </summary>
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
				public long? RechargeTypeId { get; set; }
		
		public string RechargeName { get; set; }
		
		public string EnumName { get; set; }
		
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
// Runs from _Create before Add, so the id exists before the entity is tracked.
RechargeTypeId=RechargeTypeId??NewId(dbContext);        }
		
		private void _RechargeType()
		{
		}
        protected static Expression<Func<RechargeType, bool>> _GetCriterion(RechargeTypeSC sc)
        {
            var predicate= PredicateExtensions.True<RechargeType>();

			// The keyword filters and the id array form one OR group, so a type matches if any
			// supplied keyword or id matches. An empty id array adds no condition.
			if (!string.IsNullOrEmpty(sc.RechargeNameLike) || (sc.RechargeTypeIdArr != null && sc.RechargeTypeIdArr.Length > 0) || !string.IsNullOrEmpty(sc.EnumNameLike) || (sc.RechargeTypeIdArr != null && sc.RechargeTypeIdArr.Length > 0))
			{
				var temp = PredicateExtensions.False<RechargeType>();
				
				if (sc.RechargeTypeIdArr != null && sc.RechargeTypeIdArr.Length > 0)
				{
					temp=temp.Or(t => sc.RechargeTypeIdArr.Contains(t.RechargeTypeId));
				}
				if(!string.IsNullOrEmpty(sc.RechargeNameLike))
				{
					temp=temp.Or(t => t.RechargeName.Contains(sc.RechargeNameLike));
				}
				if(!string.IsNullOrEmpty(sc.EnumNameLike))
				{
					temp=temp.Or(t => t.EnumName.Contains(sc.EnumNameLike));
				}

				predicate = predicate.And(temp);
			}
			        // The exact-name filters are ANDed after the keyword group, so they narrow
			        // whatever the group matched.
			        if(!string.IsNullOrEmpty(sc.RechargeName))
        	{
        		predicate = predicate.And(t => t.RechargeName == sc.RechargeName);
	        }
			if(!string.IsNullOrEmpty(sc.RechargeName))
        	{
        		predicate = predicate.And(t => t.RechargeName == sc.RechargeName);
	        }
			if(!string.IsNullOrEmpty(sc.EnumName))
        	{
        		predicate = predicate.And(t => t.EnumName == sc.EnumName);
	        }
			if(!string.IsNullOrEmpty(sc.EnumName))
        	{
        		predicate = predicate.And(t => t.EnumName == sc.EnumName);
	        }
			
            return predicate;
        }
        
        protected static IQueryable<RechargeType> _SearchAll(RechargeTypeSC sc, WelveNixDB dbContext)
        {
            if (sc == null)
            {
                sc = new RechargeTypeSC();
            }
            var p = GetCriterion(sc);

            var temp = GetInclude(dbContext.RechargeType);
            temp = temp.Where(p);

            temp = GetOrder(temp, sc);

            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
                // PageIndex counts from 1, and paging applies only when both page values are set.
                temp = temp.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }

            return temp;
        }
        
        protected static IQueryable<RechargeType> _GetInclude(IQueryable<RechargeType> list)
        {
						return list;        }

        protected static IQueryable<RechargeType> _GetOrder(IQueryable<RechargeType> list, RechargeTypeSC sc)
        {
			if(string.IsNullOrEmpty(sc.Sort))
			{
				// The default order puts the highest id first.
				list=list.OrderByDescending(t=>t.RechargeTypeId);
			}
			else
			{
				list=BaseGetOrder(list, sc);
			}
			
            return list;
        }

        protected static RechargeType _SearchOne(RechargeTypeSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }

        protected static int _CountAll(RechargeTypeSC sc, WelveNixDB dbContext = null)
        {
            bool IsDispose = false;
            if (sc == null)
            {
                sc = new RechargeTypeSC();
            }
            if (dbContext == null)
            {
                IsDispose = true;
                dbContext = new WelveNixDB();
            }
            try
            {
        	    var criterion = GetCriterion(sc);
        	    // Counts the full filtered set and ignores paging and sort.
        	    int count = dbContext.RechargeType.Count(criterion);
                return count;
            }
            finally
            {
                if (IsDispose)
                {
                    dbContext.Dispose();
                }
            }
        }

        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            if (cascadeDelete)
            {
                // Selects the recharge records of this type and passes them, together with this
                // type, to LogicDeleteAll in the base class.
                var criterion = PredicateExtensions.True<RechargeRecord>();
                            criterion = criterion.And(t => t.MPRechargeTypeId.RechargeTypeId == RechargeTypeId);
                BaseDB<RechargeRecord, WelveNixDB>.LogicDeleteAll<RechargeType>(this, criterion, dbContext);
            }
            else if (isCheck)
            {
                IsHaveSub(dbContext);
            }
            // Both branches end by marking this type Deleted, and nothing is removed until the
            // caller saves.
            dbContext.Entry(this).State = EntityState.Deleted;
        }
        
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
        	// Reuses the recharge record count with a one-element type id array. Any match raises
        	// ExistSubElementsException, which stops the delete before the entity is marked.
        	if (RechargeRecord.CountAll(new RechargeRecordSC() { RechargeTypeIdArr = new long?[] { RechargeTypeId } }, dbContext) > 0)
        	{
        		throw new LansumCommon.ExistSubElementsException("该充值类型下存在具体内容,不能删除");
        	}
        }

        protected static long? _NewId(WelveNixDB dbContext = null)
        {
        	bool IsDispose = false;
            if (dbContext == null)
            {
                IsDispose = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // Takes the larger of the saved maximum and the maximum among entities tracked in
                // Local, so several types added in one context before saving get distinct ids. A
                // saved maximum of 5 and a pending 6 give 7, and with neither the result is 1.
                return Convert.ToInt64((new[] { dbContext.RechargeType.Max(t => t.RechargeTypeId), dbContext.RechargeType.Local.Max(t => t.RechargeTypeId) }.Max() ?? 0) + 1);
            }
            finally
            {
                if (IsDispose)
                {
                    dbContext.Dispose();
                }
            }
        }

        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            var pk = DBTypeHelper.GetInt64(key);
            if (pk != null)
            {
                var obj = TryFind(pk, dbContext);
                if (obj != null)
                {
                    obj.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }

        protected static RechargeType _TryFind(long? key, WelveNixDB dbContext = null)
        {
        	bool IsDispose = false;
            if (dbContext == null)
            {
                IsDispose = true;
                dbContext = new WelveNixDB();
            }
            var temp = GetInclude(dbContext.RechargeType);

            var result = temp.FirstOrDefault(t => t.RechargeTypeId == key);
            if (IsDispose)
            {
                dbContext.Dispose();
            }
            return result;            
        }

        protected void _Create(WelveNixDB dbContext)
        {
            SetDefaultValue(dbContext);

            if (dbContext == null)
            {
                // Without a context, SetDefaultValue has already opened its own context to get the
                // id; the type is then saved at once in a new one.
                using (dbContext = new WelveNixDB())
                {
            		dbContext.RechargeType.Add(this);
            		dbContext.SaveChanges();
                }
            }
            else
            {
            	dbContext.RechargeType.Add(this);
            }
        }

        protected void _Update(WelveNixDB dbContext)
        {
        }
        
        protected void _Delete(WelveNixDB dbContext)
        {
            // When the base flag IsLogicDelete is set, deletion cascades to recharge records
            // through LogicDelete with no check.
            if (IsLogicDelete)
            {
                LogicDelete(false, true, dbContext);
            }
            else
            {
                dbContext.Entry(this).State = EntityState.Deleted;
            }
        }

        protected void _IsValid(WelveNixDB dbContext)
        {
        }
	}
}
