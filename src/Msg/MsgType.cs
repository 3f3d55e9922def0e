/*
 * Maps message types to the MsgType table through the WelveNixDB Entity Framework context and
 * supplies their query, id, create and delete helpers. Each public member forwards to a protected
 * underscore method that does the work. Searches build one predicate from a MsgTypeSC, sort it,
 * then page it if asked, and the count and single-row lookups reuse that predicate. Several
 * helpers accept a null context and then open and dispose their own. Given a caller's context,
 * create and delete only stage changes, so the caller must call SaveChanges. Deleting either
 * cascades to the MsgInfo rows of the type or refuses while any exist.
 */
using LansumCommon;
using LansumCommon.Json;
using Newtonsoft.Json;
using WelveNix.DBModel;
using WelveNix.DBModel.Msg;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveNix.DBModel.Msg
{
    [System.ComponentModel.DataAnnotations.Schema.Table("[MsgType]")]
    public class MsgType : BaseDB<MsgType,WelveNixDB>
    {
		private Boolean _IsAllowCascadeDelete = false;
		/// <summary>
		/// Every new instance sets the base class flag IsAllowCascadeDelete to false.
		/// </summary>
		public MsgType()
		{
		    _MsgType();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
		}
		public static IList<MsgType> SearchAll(MsgTypeSC sc, WelveNixDB dbContext)
        {
            return _SearchAll(sc, dbContext).ToArray();
        }
		public static IQueryable<MsgType> GetInclude(IQueryable<MsgType> list)
        {
            return _GetInclude(list);
        }
		public static MsgType SearchOne(MsgTypeSC sc, WelveNixDB dbContext)
        {
            return _SearchOne(sc, dbContext);
        }
		public static Int32 CountAll(MsgTypeSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }
		protected static System.Linq.Expressions.Expression<Func<MsgType,Boolean>> GetCriterion(MsgTypeSC sc)
        {
            var criterion = _GetCriterion(sc);
            return criterion;
        }
        protected static IQueryable<MsgType> GetOrder(IQueryable<MsgType> list, MsgTypeSC sc)
        {
            return _GetOrder(list, sc);
        }
        public static MsgType TryFind(Int64? key, WelveNixDB  dbContext)
        {
            return _TryFind(key, dbContext); 
        }
		public override void Create(WelveNixDB dbContext)
        {
            _Create(dbContext);
        }
		public static Int64? NewId(WelveNixDB dbContext)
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
		public override void LogicDelete(Boolean isCheck, Boolean cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }
		public static void DeleteByPrimaryKey(String key, Boolean cascadeDelete, WelveNixDB dbContext)
        {
            _DeleteByPrimaryKey(key,cascadeDelete, dbContext);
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
		/// The database does not generate this key, so it must be set before insert, which
		/// SetDefaultValue does through NewId.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Key, System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        public Int64? MsgTypeId { get; set; }
        public String TypeName { get; set; }
        public String EnumName { get; set; }
		protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // A caller-supplied id is kept, and a new one is drawn only when the id is still null.
            this.MsgTypeId = this.MsgTypeId ?? NewId(dbContext);
        }
		private void _MsgType()
        {
        }
		protected static System.Linq.Expressions.Expression<Func<MsgType,Boolean>> _GetCriterion(MsgTypeSC sc)
        {
            // Starting from an always-true predicate lets each And that follows narrow the result.
            var criterion = PredicateExtensions.True<MsgType>();
            // The OR group is added only when at least one of its inputs is set, because its
            // always-false seed would otherwise match no rows.
            if (!string.IsNullOrEmpty(sc.TypeNameLike) || sc.MsgTypeIdArr != null && sc.MsgTypeIdArr.Length > 0 || !string.IsNullOrEmpty(sc.EnumNameLike) || sc.MsgTypeIdArr != null && sc.MsgTypeIdArr.Length > 0)
            {
                // Starting from false means each Or widens the group. For example, with
                // MsgTypeIdArr {1, 2} and TypeNameLike "a", a row matches if its id is 1 or 2, or
                // if its TypeName contains "a".
                var cond = PredicateExtensions.False<MsgType>();
                if (sc.MsgTypeIdArr != null && sc.MsgTypeIdArr.Length > 0)
                {
                    // Contains on the id array lets the provider test membership in the list in
                    // the query.
                    cond = cond.Or(t => sc.MsgTypeIdArr.Contains(t.MsgTypeId));
                }
                if (!string.IsNullOrEmpty(sc.TypeNameLike))
                {
                    cond = cond.Or(t => t.TypeName.Contains(sc.TypeNameLike));
                }
                if (!string.IsNullOrEmpty(sc.EnumNameLike))
                {
                    cond = cond.Or(t => t.EnumName.Contains(sc.EnumNameLike));
                }
                criterion = criterion.And(cond);
            }
            // The exact-match TypeName and EnumName filters are ANDed with the OR group, so a row
            // must pass both.
            if (!string.IsNullOrEmpty(sc.TypeName))
            {
                criterion = criterion.And(t=>t.TypeName == sc.TypeName);
            }
            if (!string.IsNullOrEmpty(sc.TypeName))
            {
                criterion = criterion.And(t=>t.TypeName == sc.TypeName);
            }
            if (!string.IsNullOrEmpty(sc.EnumName))
            {
                criterion = criterion.And(t=>t.EnumName == sc.EnumName);
            }
            if (!string.IsNullOrEmpty(sc.EnumName))
            {
                criterion = criterion.And(t=>t.EnumName == sc.EnumName);
            }
            
            return criterion;
        }
	    protected static IQueryable<MsgType> _SearchAll(MsgTypeSC sc, WelveNixDB dbContext)
        {
            // A null criteria object means no filters, the default order and no paging.
            if (sc == null)
            {
                sc = new MsgTypeSC();
            }
            var criterion = GetCriterion(sc);
            var list = GetInclude(dbContext.MsgType);
            list = list.Where(criterion);
            list = GetOrder(list, sc);
            // Paging applies only when both values are set, and PageIndex counts from 1. PageIndex
            // 3 with PageSize 20 skips 40 rows and takes 20.
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            return list;
        }
	    protected static IQueryable<MsgType> _GetInclude(IQueryable<MsgType> list)
        {
            return list;
        }
	    protected static IQueryable<MsgType> _GetOrder(IQueryable<MsgType> list, MsgTypeSC  sc)
        {
            // With no Sort value, rows come newest id first. Otherwise the ordering comes from
            // BaseGetOrder.
            if (string.IsNullOrEmpty(sc.Sort))
            {
                list = list.OrderByDescending(t => t.MsgTypeId);
            }
            else
            {
                list = BaseGetOrder(list, sc);
            }
            return list;
        }
	    protected static MsgType _SearchOne(MsgTypeSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // FirstOrDefault runs the query before the using block disposes the temporary
                // context.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }
	    protected static int _CountAll(MsgTypeSC sc , WelveNixDB dbContext=null)
        {
            var isNewDbContext = false;
            if (sc == null)
            {
                 sc = new MsgTypeSC();
            }
             
            // Only a context created here is disposed in finally, and a caller's context stays
            // open.
            if (dbContext == null)
            {
                isNewDbContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                var criterion = GetCriterion(sc);
                var result = (dbContext.MsgType.Where(criterion)).Count();
                return result;
            }
            finally
            {
                if (isNewDbContext)
                {
                    dbContext.Dispose();
                }
            }
        }
	    protected void _LogicDelete(Boolean isCheck, Boolean cascadeDelete, WelveNixDB dbContext)
        {
            if (cascadeDelete == true)
            {
                // The cascade marks as logically deleted every MsgInfo whose MPMsgTypeId points to
                // this type.
                System.Linq.Expressions.Expression<System.Func<MsgInfo, Boolean>> msgInfoWhere  = PredicateExtensions.True<MsgInfo>();
                msgInfoWhere = msgInfoWhere.And(t => t.MPMsgTypeId.MsgTypeId == this.MsgTypeId);
                BaseDB<MsgInfo, WelveNixDB>.LogicDeleteAll<MsgType>(this, msgInfoWhere, dbContext);
            }
            else if (isCheck == true)
            {
                // Without a cascade, the check throws when MsgInfo rows still use this type, and
                // the type then stays unmarked.
                this.IsHaveSub(dbContext);
            }
            // This only sets the entity state to Deleted. The row is removed only when the caller
            // saves the context.
            dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
        }
	    protected void _IsHaveSub(WelveNixDB dbContext)
        {
            {
                var sc = new MsgInfoSC();
                // The count is limited to MsgInfo rows that refer to this type's id.
                sc.MsgTypeIdArr = new long?[] { this.MsgTypeId };
                int count = MsgInfo.CountAll(sc, dbContext);
                if (count > 0)
                {
                    throw new ExistSubElementsException("该消息类型下存在具体内容,不能删除");
                }
            }
        }
	    protected static Int64? _NewId(WelveNixDB dbContext = null)
        {
            var isNewDbContext = false;
            if (dbContext == null)
            {
                isNewDbContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // The saved and the unsaved (Local) maxima are both taken, so ids staged in the
                // same context are not reused. With a stored max of 5 and an unsaved 7 the result
                // is 8, and an empty table gives 1.
                var maxId = new[] { dbContext.MsgType.Max(t => t.MsgTypeId), dbContext.MsgType.Local.Max(t => t.MsgTypeId) }.Max() ?? 0;
                return Convert.ToInt64(maxId + 1);
            }
            finally
            {
                if(isNewDbContext)
                {
                    dbContext.Dispose();
                }
            }
            
        }
	    protected static void _DeleteByPrimaryKey(String key, Boolean cascadeDelete, WelveNixDB dbContext)
        {
            // When the key yields no id, or no row has it, nothing is deleted.
            var id = DBTypeHelper.GetInt64(key);
            if (id != null)
            {
                MsgType model = MsgType.TryFind(id, dbContext);
                if (model != null)
                {
                    // The sub-element check is skipped here, and the caller's cascade choice is
                    // passed through.
                    model.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }
	    protected static MsgType _TryFind(Int64? key, WelveNixDB dbContext = null)
        {
            var isNewDbContext = false;
            if (dbContext == null)
            {
                isNewDbContext = true;
                dbContext = new WelveNixDB();
            }
            var list = GetInclude(dbContext.MsgType);
            var model = list.FirstOrDefault(t => t.MsgTypeId == key);
            // A context created here is disposed after the query runs, so the returned entity is
            // not tracked by any context.
            if (isNewDbContext)
            {
                dbContext.Dispose();
            }
            return model;
        }
	    protected void _Create(WelveNixDB dbContext)
        {
            // The id is assigned before Add because the key is not generated by the database.
            this.SetDefaultValue(dbContext);
            if (dbContext == null)
            {
                // With no context given, the row is saved at once in a short-lived context.
                // Otherwise it is only added and waits for the caller's SaveChanges.
                using (dbContext = new WelveNixDB())
                {
                    dbContext.MsgType.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                dbContext.MsgType.Add(this);
            }
        }
	    protected void _Update(WelveNixDB dbContext)
        {
        }
	    protected void _Delete(WelveNixDB dbContext)
        {
            // A logical delete always cascades to the MsgInfo rows. Otherwise the entity is just
            // marked Deleted in the context.
            if (IsLogicDelete)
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
}
