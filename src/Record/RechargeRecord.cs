/*
 * Declares the public persistence methods for recharge records and the criteria class used to
 * filter them. Each public or overriding method forwards to an underscore-prefixed counterpart in
 * the partial designer file, so changes to query or save behaviour belong there. RechargeRecordSC
 * carries the filter values, and through BaseSC the sort and paging settings, that the search and
 * count methods read.
 */
using LansumCommon;
using LansumCommon.Json;
using Newtonsoft.Json.Converters;
using WelveNix.DBModel.Employee;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace WelveNix.DBModel.Record
{
	[Table("[RechargeRecord]")]
	public partial class RechargeRecord : BaseDB<RechargeRecord, WelveNixDB>
	{
		/// <summary>
		/// The constructor copies this into the base class's IsAllowCascadeDelete; it is false for
		/// every instance.
		/// </summary>
		private bool _IsAllowCascadeDelete = false;
		/// <summary>
		/// Runs the designer initialiser first, which sets the three navigation Specified flags to
		/// true, and then applies the cascade-delete setting.
		/// </summary>
		public RechargeRecord()
		{
			_RechargeRecord();

            IsAllowCascadeDelete = _IsAllowCascadeDelete;
		}

        /// <summary>
        /// ToArray runs the query while the supplied context is still usable, so the included
        /// employee, type and auditor rows come back loaded.
        /// </summary>
        public static IList<RechargeRecord> SearchAll(RechargeRecordSC sc, WelveNixDB dbContext)
        { 
            return _SearchAll(sc, dbContext).ToArray();
        }

        public static IQueryable<RechargeRecord> GetInclude(IQueryable<RechargeRecord> list)
        {
            return _GetInclude(list);
        }
        
        public static RechargeRecord SearchOne(RechargeRecordSC sc, WelveNixDB dbContext)
        { 
        	return _SearchOne(sc, dbContext);
        }

        /// <summary>
        /// Counts every match of the filters; the sort and paging settings on sc are ignored.
        /// </summary>
        public static int CountAll(RechargeRecordSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }        
        
        protected static Expression<Func<RechargeRecord, bool>> GetCriterion(RechargeRecordSC sc)
        {
            return _GetCriterion(sc);
        }

        protected static IQueryable<RechargeRecord> GetOrder(IQueryable<RechargeRecord> list, RechargeRecordSC sc)
        {
            return _GetOrder(list, sc);
        }

        public static RechargeRecord TryFind(long? key, WelveNixDB dbContext)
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
        /// Takes the key as text; a key that does not parse, or that finds no row, leaves the
        /// context unchanged.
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
	}
	
	public class RechargeRecordSC : RechargeRecordDesignerSC
	{
		public RechargeRecordSC()
		{
		}
	}
	
	public class RechargeRecordDesignerSC : BaseSC
	{
		/// <summary>
		/// Each non-null array filter is applied even when it is empty, and an empty array then
		/// matches no records.
		/// </summary>
		public virtual long?[] RelIdArr { get; set; }
		
		public virtual long?[] EmployeeInfoIdArr { get; set; }
		
		/// <summary>
		/// Matched either as a list of employee ids or as a substring of the employee login name.
		/// </summary>
		public virtual string MPEmployeeInfoIdLoginNameLike { get; set; }

		public virtual long?[] RechargeTypeIdArr { get; set; }
		
		public virtual string MPRechargeTypeIdRechargeNameLike { get; set; }

		public virtual long?[] AuditorIdArr { get; set; }
		
		public virtual string MPAuditorIdLoginNameLike { get; set; }

		public virtual DateTime? AddTimeBegin { get; set; }
		
		/// <summary>
		/// Includes the whole end day, because the search compares against midnight of the
		/// following day.
		/// </summary>
		public virtual DateTime? AddTimeEnd { get; set; }
	}
}
