/*
 * Holds the mapped columns and the query, create and delete logic for recharge records, which link
 * an employee, a recharge type and an auditing employee to point, amount, balance and
 * exchange-rate values. Searches flow through _SearchAll: _GetCriterion builds one predicate from
 * the criteria, _GetInclude eagerly loads the three related rows, _GetOrder sorts, and optional
 * paging trims the result. Methods that accept a null context open and dispose their own. With a
 * supplied context they only stage changes, and the caller saves.
 */
using LansumCommon;
using LansumCommon.Json;
using Newtonsoft.Json.Converters;
using WelveNix.DBModel.Employee;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace WelveNix.DBModel.Record
{
	public partial class RechargeRecord
	{
		/// <summary>
		/// The database generates this value on insert, so a new record has no id until SaveChanges
		/// runs.
		/// </summary>
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
				public long? RelId { get; set; }
		
		[ForeignKey("EmployeeInfoId")]
		public EmployeeInfo MPEmployeeInfoId { get; set; }
		
		/// <summary>
		/// This flag is not mapped to a column and is left out of JSON and XML output; the
		/// constructor sets it to true.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		[System.Xml.Serialization.XmlIgnore]
		[NotMapped]
		public bool MPEmployeeInfoIdSpecified { get; set; }
		
		public long? EmployeeInfoId { get; set; }

		[ForeignKey("RechargeTypeId")]
		public RechargeType MPRechargeTypeId { get; set; }
		
		[Newtonsoft.Json.JsonIgnore]
		[System.Xml.Serialization.XmlIgnore]
		[NotMapped]
		public bool MPRechargeTypeIdSpecified { get; set; }
		
		public long? RechargeTypeId { get; set; }

		[ForeignKey("AuditorId")]
		public EmployeeInfo MPAuditorId { get; set; }
		
		[Newtonsoft.Json.JsonIgnore]
		[System.Xml.Serialization.XmlIgnore]
		[NotMapped]
		public bool MPAuditorIdSpecified { get; set; }
		
		public long? AuditorId { get; set; }
				/// <summary>
				/// JSON writes the decimal values through Decimal2Convert and AddTime through
				/// DateTimeJsonConvert.
				/// </summary>
				[Newtonsoft.Json.JsonConverter(typeof(Decimal2Convert))]
		public decimal? Point { get; set; }
		
				[Newtonsoft.Json.JsonConverter(typeof(Decimal2Convert))]
		public decimal? Amount { get; set; }
		
				[Newtonsoft.Json.JsonConverter(typeof(Decimal2Convert))]
		public decimal? PointBalance { get; set; }
		
				[Newtonsoft.Json.JsonConverter(typeof(DateTimeJsonConvert))]
		public DateTime? AddTime { get; set; }
		
				[Newtonsoft.Json.JsonConverter(typeof(Decimal2Convert))]
		public decimal? ExchangeRate { get; set; }
		
        /// <summary>
        /// Fills AddTime with the local current time only when the caller left it null; Create
        /// calls this before adding the entity.
        /// </summary>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
AddTime=AddTime??DateTime.Now;        }
		
		private void _RechargeRecord()
		{
			MPEmployeeInfoIdSpecified = true;
			MPRechargeTypeIdSpecified = true;
			MPAuditorIdSpecified = true;
		}
        protected static Expression<Func<RechargeRecord, bool>> _GetCriterion(RechargeRecordSC sc)
        {
            // Starts from an always-true predicate and ANDs on one condition for each filter that
            // is set, so empty criteria return every record.
            var predicate= PredicateExtensions.True<RechargeRecord>();

			if(!string.IsNullOrEmpty(sc.MPEmployeeInfoIdLoginNameLike))
			{
				// Starting from false makes the OR chain match only when the id list or the
				// login-name substring matches.
				var temp = PredicateExtensions.False<RechargeRecord>();
				
				// The same text is tried both as an id list through TypeHelper.GetArr and as a
				// login-name substring.
				var tempArr = TypeHelper.GetArr<long?>(sc.MPEmployeeInfoIdLoginNameLike);
				temp=temp.Or(t=> tempArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId));
				temp=temp.Or(t => t.MPEmployeeInfoId.LoginName.Contains(sc.MPEmployeeInfoIdLoginNameLike));
				
				predicate = predicate.And(temp);
			}

			if(!string.IsNullOrEmpty(sc.MPRechargeTypeIdRechargeNameLike))
			{
				var temp = PredicateExtensions.False<RechargeRecord>();
				
				var tempArr = TypeHelper.GetArr<long?>(sc.MPRechargeTypeIdRechargeNameLike);
				temp=temp.Or(t=> tempArr.Contains(t.MPRechargeTypeId.RechargeTypeId));
				temp=temp.Or(t => t.MPRechargeTypeId.RechargeName.Contains(sc.MPRechargeTypeIdRechargeNameLike));
				
				predicate = predicate.And(temp);
			}

			if(!string.IsNullOrEmpty(sc.MPAuditorIdLoginNameLike))
			{
				var temp = PredicateExtensions.False<RechargeRecord>();
				
				var tempArr = TypeHelper.GetArr<long?>(sc.MPAuditorIdLoginNameLike);
				temp=temp.Or(t=> tempArr.Contains(t.MPAuditorId.EmployeeInfoId));
				temp=temp.Or(t => t.MPAuditorId.LoginName.Contains(sc.MPAuditorIdLoginNameLike));
				
				predicate = predicate.And(temp);
			}
			        // Array filters are tested only for null, so an empty array produces a
			        // Contains over nothing and matches no rows.
			        if (sc.RelIdArr!=null)
            {
                predicate = predicate.And(t => sc.RelIdArr.Contains(t.RelId));
            }
            if (sc.EmployeeInfoIdArr!=null)
            {
                predicate = predicate.And(t => sc.EmployeeInfoIdArr.Contains(t.MPEmployeeInfoId.EmployeeInfoId));
            }
            if (sc.RechargeTypeIdArr!=null)
            {
                predicate = predicate.And(t => sc.RechargeTypeIdArr.Contains(t.MPRechargeTypeId.RechargeTypeId));
            }
            if (sc.AuditorIdArr!=null)
            {
                predicate = predicate.And(t => sc.AuditorIdArr.Contains(t.MPAuditorId.EmployeeInfoId));
            }
            if (sc.AddTimeBegin.HasValue)
            {
                predicate = predicate.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd.HasValue)
            {
                // The end date moves to midnight of the next day and is compared with less-than.
                // An end value of day D at 15:00 becomes D+1 at 00:00, so records from any time on
                // day D are included.
                DateTime TempDate = new DateTime();
                TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;

                predicate = predicate.And(t => t.AddTime < TempDate);
            }
            
            return predicate;
        }
        
        protected static IQueryable<RechargeRecord> _SearchAll(RechargeRecordSC sc, WelveNixDB dbContext)
        {
            if (sc == null)
            {
                sc = new RechargeRecordSC();
            }
            // GetCriterion, GetInclude and GetOrder are the wrappers in the other partial file,
            // and they forward back into this file.
            var p = GetCriterion(sc);

            var temp = GetInclude(dbContext.RechargeRecord);
            temp = temp.Where(p);

            temp = GetOrder(temp, sc);

            // PageIndex counts from 1: index 3 with size 20 skips 40 rows and takes the next 20.
            // Paging applies only when both values are set.
            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
                temp = temp.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }

            return temp;
        }
        
        protected static IQueryable<RechargeRecord> _GetInclude(IQueryable<RechargeRecord> list)
        {
			list=list.Include(t => t.MPEmployeeInfoId);
			list=list.Include(t => t.MPRechargeTypeId);
			list=list.Include(t => t.MPAuditorId);
return list;        }

        protected static IQueryable<RechargeRecord> _GetOrder(IQueryable<RechargeRecord> list, RechargeRecordSC sc)
        {
			// With no Sort value the newest records by AddTime come first; otherwise ordering is
			// left to BaseGetOrder.
			if(string.IsNullOrEmpty(sc.Sort))
			{
				list=list.OrderByDescending(t=>t.AddTime);
			}
			else
			{
				list=BaseGetOrder(list, sc);
			}
			
            return list;
        }

        protected static RechargeRecord _SearchOne(RechargeRecordSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // FirstOrDefault runs the query before the temporary context is disposed.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }

        protected static int _CountAll(RechargeRecordSC sc, WelveNixDB dbContext = null)
        {
            bool IsDispose = false;
            if (sc == null)
            {
                sc = new RechargeRecordSC();
            }
            if (dbContext == null)
            {
                IsDispose = true;
                dbContext = new WelveNixDB();
            }
            try
            {
        	    var criterion = GetCriterion(sc);
        	    // Counts against the table directly, without includes, ordering or paging.
        	    int count = dbContext.RechargeRecord.Count(criterion);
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
            // The cascade branch does nothing for this type. Either way the entity ends up marked
            // Deleted in the context, and the row is removed only when the caller saves.
            if (cascadeDelete)
            {
            }
            else if (isCheck)
            {
                IsHaveSub(dbContext);
            }
            dbContext.Entry(this).State = EntityState.Deleted;
        }
        
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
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
                // The next id is the current maximum plus one, or 1 for an empty table, where Max
                // yields null.
                return Convert.ToInt64((dbContext.RechargeRecord.Max(t => t.RelId) ?? 0) + 1);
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
            // If parsing the key yields null, the method ends with no change.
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

        protected static RechargeRecord _TryFind(long? key, WelveNixDB dbContext = null)
        {
        	bool IsDispose = false;
            if (dbContext == null)
            {
                IsDispose = true;
                dbContext = new WelveNixDB();
            }
            var temp = GetInclude(dbContext.RechargeRecord);

            // The lookup runs with includes, so the related rows are loaded before a self-opened
            // context is disposed.
            var result = temp.FirstOrDefault(t => t.RelId == key);
            if (IsDispose)
            {
                dbContext.Dispose();
            }
            return result;            
        }

        protected void _Create(WelveNixDB dbContext)
        {
            // Defaults are set first so that AddTime is present when the entity is added.
            SetDefaultValue(dbContext);

            // Without a context the record is saved at once in a fresh one. With a context it is
            // only added, and the caller must call SaveChanges.
            if (dbContext == null)
            {
                using (dbContext = new WelveNixDB())
                {
            		dbContext.RechargeRecord.Add(this);
            		dbContext.SaveChanges();
                }
            }
            else
            {
            	dbContext.RechargeRecord.Add(this);
            }
        }

        protected void _Update(WelveNixDB dbContext)
        {
        }
        
        protected void _Delete(WelveNixDB dbContext)
        {
            // IsLogicDelete comes from the base class. When it is set, deletion goes through
            // LogicDelete with cascading on and no sub-record check.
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
