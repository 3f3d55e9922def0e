/*
 * Maps rows of the PermissionRel_Role_Operate table, each linking a RoleId to an OperateId, to an
 * Entity Framework entity, with static query helpers and instance create and delete helpers. A
 * PermissionRel_Role_OperateSC goes into _GetCriterion, which builds one filter expression.
 * _SearchAll then eager loads the role and operate objects, applies that filter, orders the rows
 * and optionally pages them. SearchAll, SearchOne and CountAll all run through this path. Most
 * public methods only forward to their underscore-prefixed versions. Methods that accept a null
 * context open and dispose their own WelveNixDB; with a caller's context, adds and deletions wait
 * until that context saves.
 */
using System.Linq.Expressions;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;
using WelveNix.DBModel;
using System.Data.Entity;
using LansumCommon;
using Newtonsoft.Json;
using System.Xml.Serialization;
using Newtonsoft.Json.Converters;

namespace WelveNix.DBModel.Employee
{
    /// <summary>
    /// 角色rel菜单
    /// </summary>
    [Table("[PermissionRel_Role_Operate]")]
    public class PermissionRel_Role_Operate : BaseDB<PermissionRel_Role_Operate, WelveNixDB>
    {
        #region 生成的代码

        /// <summary>
        /// The constructor copies this into the inherited IsAllowCascadeDelete, so every new
        /// instance starts with cascade delete turned off.
        /// </summary>
        private bool _IsAllowCascadeDelete = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PermissionRel_Role_Operate()
        {
            // Runs before the cascade flag is set and makes both Specified flags true. Json.NET
            // and XmlSerializer read a property named with the Specified suffix to decide whether
            // to write the matching property, so a new instance writes its role and operate
            // objects unless a caller clears a flag.
            _PermissionRel_Role_Operate();
            IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }

        /// <summary>
        /// 查询全部
        /// </summary>
        public static IList<PermissionRel_Role_Operate> SearchAll(PermissionRel_Role_OperateSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query while the caller's context is still open, so the list holds
            // loaded entities rather than a deferred query. dbContext must not be null here,
            // because _SearchAll reads its set directly.
            return _SearchAll(sc, dbContext).ToArray();
        }
        /// <summary>
        /// 切换list中string类型字段为object类型 使用关系对象
        /// </summary>
        public static IQueryable<PermissionRel_Role_Operate> GetInclude(IQueryable<PermissionRel_Role_Operate> list)
        {
            return _GetInclude(list);
        }

        /// <summary>
        /// 查询第一个
        /// </summary>
        public static PermissionRel_Role_Operate SearchOne(PermissionRel_Role_OperateSC sc, WelveNixDB dbContext)
        {
            // A null dbContext is accepted here: _SearchOne then opens a temporary context and
            // disposes it after loading the first row.
            return _SearchOne(sc, dbContext);
        }

        /// <summary>
        /// 统计
        /// </summary>
        public static int CountAll(PermissionRel_Role_OperateSC sc, WelveNixDB dbContext)
        {
            // Uses the same filter as SearchAll but no ordering or paging, so PageSize and
            // PageIndex never limit the count.
            return _CountAll(sc, dbContext);
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        protected static Expression<Func<PermissionRel_Role_Operate, bool>> GetCriterion(PermissionRel_Role_OperateSC sc)
        {
            var tempWhere = _GetCriterion(sc);
            return tempWhere;
        }

        /// <summary>
        /// 排序字符
        /// </summary>
        protected static IQueryable<PermissionRel_Role_Operate> GetOrder(IQueryable<PermissionRel_Role_Operate> list, PermissionRel_Role_OperateSC sc)
        {
            return _GetOrder(list, sc);
        }

        /// <summary>
        /// 查找指定主键的对象
        /// </summary>
        public static PermissionRel_Role_Operate TryFind(long? key, WelveNixDB dbContext)
        {
            // Returns null when no row has this Id. The role and operate objects are loaded along
            // with the row.
            return _TryFind(key, dbContext);
        }

        #endregion

        #region 公开的方法

        /// <summary>
        /// 创建
        /// </summary>
        public override void Create(WelveNixDB dbContext)
        {
            // With a caller's context the row is only added, so nothing reaches the database until
            // that context saves. With null it is saved at once.
            _Create(dbContext);
        }
        /// <summary>
        /// 新的主键值
        /// </summary>
        public static long? NewId(WelveNixDB dbContext)
        {
            // Returns one more than the largest stored Id, or 1 for an empty table. The value is
            // only read; no row is written.
            return _NewId(dbContext);
        }


        /// <summary>
        /// 更新
        /// </summary>
        public override void Update(WelveNixDB dbContext)
        {
            _Update(dbContext);
        }



        /// <summary>
        /// 设置缺省值
        /// </summary>
        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            _SetDefaultValue(dbContext);
        }

        /// <summary>
        /// 普通删除
        /// </summary>
        public override void Delete(WelveNixDB dbContext)
        {
            _Delete(dbContext);
        }

        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="isCheck">true时检查从表是否存在（存在则提示），false直接删除</param>
        /// <param name="cascadeDelete">true时同步删除从表记录，false时不理会从表中的记录</param>
        /// <param name="dbContext">数据库对象</param>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 按照主键删除对象
        /// </summary>
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 是否存在子类
        /// </summary>
        public override void IsHaveSub(WelveNixDB dbContext)
        {
            _IsHaveSub(dbContext);
        }

        /// <summary>
        /// 检查是否符合保存的规则。有错则抛出异常。
        /// </summary>
        public override void IsValid(WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }
        #endregion

        #region 数据库原始字段
        /// <summary>
        /// ID主键
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long? Id { get; set; }
        /// <summary>
        /// 角色外键（对应PermissionRole）
        /// </summary>
        [ForeignKey("RoleId")]
        public EmployeeRole MPRoleId { get; set; }
        /// <summary>
        /// json专有的设置，用来判断是否已实例化多对一对象字段
        /// </summary>
        [JsonIgnore, XmlIgnore, NotMapped]
        public bool MPRoleIdSpecified { get; set; }
        /// <summary>
        /// 角色外键（对应PermissionRole）
        /// </summary>
        public long? RoleId { get; set; }
        /// <summary>
        /// 菜单外键（对应PermissionOperate）
        /// </summary>
        [ForeignKey("OperateId")]
        public PermissionOperate MPOperateId { get; set; }
        /// <summary>
        /// json专有的设置，用来判断是否已实例化多对一对象字段
        /// </summary>
        [JsonIgnore, XmlIgnore, NotMapped]
        public bool MPOperateIdSpecified { get; set; }
        /// <summary>
        /// 菜单外键（对应PermissionOperate）
        /// </summary>
        public long? OperateId { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }
        #endregion

        #region 与EntityFramework数据库相关

        /// <summary>
        /// 保存前设置缺省值
        /// </summary>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // Fills AddTime with the local current time only when it is null, so a time the caller
            // supplied is kept. _Create calls this before the row is added.
            AddTime = AddTime ?? DateTime.Now;
        }

        #endregion

        #region 生成的代码

        /// <summary>
        /// 构造函数
        /// </summary>
        private void _PermissionRel_Role_Operate()
        {
            MPRoleIdSpecified = true;
            MPOperateIdSpecified = true;
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        protected static Expression<Func<PermissionRel_Role_Operate, bool>> _GetCriterion(PermissionRel_Role_OperateSC sc)
        {
            // Starts from PredicateExtensions.True, and each supplied filter is added with And. An
            // empty search object therefore yields a filter that keeps every row.
            Expression<Func<PermissionRel_Role_Operate, bool>> tempWhere = PredicateExtensions.True<PermissionRel_Role_Operate>();
            if (!String.IsNullOrEmpty(sc.MPRoleIdRoleNameLike))
            {
                // The same text is tried two ways, joined with Or: TypeHelper.GetArr turns it into
                // ids matched against the role's EmployeeRoleId, and it is also matched as a
                // substring of RoleName. A row passes if either matches, so the group starts from
                // False, not True.
                Expression<Func<PermissionRel_Role_Operate, bool>> tempWhereRel = PredicateExtensions.False<PermissionRel_Role_Operate>();
                long?[] tempArr = TypeHelper.GetArr<Nullable<long>>(sc.MPRoleIdRoleNameLike);
                tempWhereRel = tempWhereRel.Or(t => tempArr.Contains(t.MPRoleId.EmployeeRoleId));
                tempWhereRel = tempWhereRel.Or(t => t.MPRoleId.RoleName.Contains(sc.MPRoleIdRoleNameLike));
                tempWhere = tempWhere.And(tempWhereRel);
            }
            if (!String.IsNullOrEmpty(sc.MPOperateIdOperateNameLike))
            {
                // Same two-way match as the role filter, here against the operate's OperateId and
                // OperateName.
                Expression<Func<PermissionRel_Role_Operate, bool>> tempWhereRel = PredicateExtensions.False<PermissionRel_Role_Operate>();
                long?[] tempArr = TypeHelper.GetArr<Nullable<long>>(sc.MPOperateIdOperateNameLike);
                tempWhereRel = tempWhereRel.Or(t => tempArr.Contains(t.MPOperateId.OperateId));
                tempWhereRel = tempWhereRel.Or(t => t.MPOperateId.OperateName.Contains(sc.MPOperateIdOperateNameLike));
                tempWhere = tempWhere.And(tempWhereRel);
            }
            // A null array skips this filter. An empty array keeps it, and then no row passes,
            // since Contains on an empty array is false.
            if (sc.IdArr != null)
            {
                tempWhere = tempWhere.And(t => sc.IdArr.Contains(t.Id));
            }
            if (sc.RoleIdArr != null)
            {
                // Compared through the joined role object's EmployeeRoleId, not through the RoleId
                // column on this row.
                tempWhere = tempWhere.And(t => sc.RoleIdArr.Contains(t.MPRoleId.EmployeeRoleId));
            }
            if (sc.OperateIdArr != null)
            {
                tempWhere = tempWhere.And(t => sc.OperateIdArr.Contains(t.MPOperateId.OperateId));
            }
            if (sc.AddTimeBegin != null)
            {
                // The begin bound is inclusive and keeps its time of day as given.
                tempWhere = tempWhere.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd != null)
            {
                // The end is widened to the next midnight so the whole end day is included. For
                // example, an AddTimeEnd of day D at 14:00 becomes midnight starting day D+1, and
                // rows with AddTime before that pass.
                DateTime TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                tempWhere = tempWhere.And(t => t.AddTime < TempDate);
            }

            return tempWhere;
        }

        /// <summary>
        /// 查询全部
        /// </summary>
        protected static IQueryable<PermissionRel_Role_Operate> _SearchAll(PermissionRel_Role_OperateSC sc, WelveNixDB dbContext)
        {
            // A null search object is treated as an empty one, so the call returns every row in
            // the default order.
            if (sc == null)
            {
                sc = new PermissionRel_Role_OperateSC();
            }

            Expression<Func<PermissionRel_Role_Operate, bool>> tempWhere = GetCriterion(sc);

            // dbContext must not be null. The returned query stays deferred until it is
            // enumerated, so the context has to outlive that.
            IQueryable<PermissionRel_Role_Operate> list = GetInclude(dbContext.PermissionRel_Role_Operate);
            list = list.Where(tempWhere);
            list = GetOrder(list, sc);
            // Paging applies only when both values are set, and PageIndex counts from 1. For
            // example, PageIndex 3 with PageSize 20 skips 40 rows and takes the next 20. Paging
            // comes after GetOrder because Entity Framework needs an ordered query before Skip.
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
            return list;
        }

        /// <summary>
        /// 切换list中string类型字段为object类型 使用关系对象
        /// </summary>
        protected static IQueryable<PermissionRel_Role_Operate> _GetInclude(IQueryable<PermissionRel_Role_Operate> list)
        {
            // Eager loads both related objects, so entities returned after their context is
            // disposed still carry them.
            list = list.Include(t => t.MPRoleId);
            list = list.Include(t => t.MPOperateId);
            return list;
        }

        /// <summary>
        /// 排序字符
        /// </summary>
        protected static IQueryable<PermissionRel_Role_Operate> _GetOrder(IQueryable<PermissionRel_Role_Operate> list, PermissionRel_Role_OperateSC sc)
        {
            // With no Sort string, rows come newest AddTime first. Otherwise the inherited
            // BaseGetOrder reads the order from sc.
            if (String.IsNullOrEmpty(sc.Sort))
            {
                list = list.OrderByDescending(t => t.AddTime);
            }
            else
            {
                //自定义的排序(解析JS传来的字符串)
                list = BaseGetOrder(list, sc);
            }
            return list;
        }

        /// <summary>
        /// 查询第一个
        /// </summary>
        protected static PermissionRel_Role_Operate _SearchOne(PermissionRel_Role_OperateSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // FirstOrDefault runs inside the using block, so the entity is loaded before the
                // temporary context is disposed.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }

        /// <summary>
        /// 统计
        /// </summary>
        protected static int _CountAll(PermissionRel_Role_OperateSC sc, WelveNixDB dbContext = null)
        {
            // Records whether this method created the context, so the finally block disposes only
            // a context it made and never the caller's.
            bool IsNewDBContext = false;
            if (sc == null)
            {
                sc = new PermissionRel_Role_OperateSC();
            }
            if (dbContext == null)
            {
                IsNewDBContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                Expression<Func<PermissionRel_Role_Operate, bool>> tempWhere = GetCriterion(sc);

                // No GetInclude here, because counting does not need the related objects.
                int count = dbContext.PermissionRel_Role_Operate.Where(tempWhere).Count();
                return count;
            }
            finally
            {
                if (IsNewDBContext)
                {
                    dbContext.Dispose();
                }
            }
        }

        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="isCheck">true时检查从表是否存在（存在则提示），false直接删除</param>
        /// <param name="cascadeDelete">true时同步删除从表记录，false时不理会从表中的记录</param>
        /// <param name="dbContext">数据库对象</param>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // IsHaveSub runs only when cascade is off and a check is requested.
            if (cascadeDelete == false)
            {
                if (isCheck)
                {
                    IsHaveSub(dbContext);
                }
            }
            // For this type, logic delete marks the row for physical removal.
            dbContext.Entry(this).State = EntityState.Deleted;
        }

        /// <summary>
        /// 是否存在子类
        /// </summary>
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
        }

        /// <summary>
        /// 新的主键值
        /// </summary>
        protected static long? _NewId(WelveNixDB dbContext = null)
        {
            bool IsNewDBContext = false;
            if (dbContext == null)
            {
                IsNewDBContext = true;
                dbContext = new WelveNixDB();
            }
            try
            {
                // Max over an empty table yields null, which becomes 0, so the first id is 1. If
                // the largest Id is 41, the result is 42.
                long id = dbContext.PermissionRel_Role_Operate.Max(t => t.Id) ?? 0;
                return Convert.ToInt64(id + 1);
            }
            finally
            {
                if (IsNewDBContext)
                {
                    dbContext.Dispose();
                }
            }
        }

        /// <summary>
        /// 按照主键删除对象
        /// </summary>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // Nothing happens when the key yields null or when no row has that Id.
            long? temp = DBTypeHelper.GetInt64(key);
            if (temp != null)
            {
                PermissionRel_Role_Operate modelDB = TryFind(temp, dbContext);
                if (modelDB != null)
                {
                    // isCheck is passed as false, so IsHaveSub is skipped. dbContext is needed
                    // because LogicDelete sets the entry state on it.
                    modelDB.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }

        /// <summary>
        /// 查找指定主键的对象
        /// </summary>
        protected static PermissionRel_Role_Operate _TryFind(long? key, WelveNixDB dbContext = null)
        {
            // A context created here is disposed before returning, so the entity it returns is no
            // longer tracked.
            bool IsNewDb = false;
            if (dbContext == null)
            {
                IsNewDb = true;
                dbContext = new WelveNixDB();
            }
            IQueryable<PermissionRel_Role_Operate> query = GetInclude(dbContext.PermissionRel_Role_Operate);
            PermissionRel_Role_Operate temp = query.FirstOrDefault(t => t.Id == key);
            if (IsNewDb)
            {
                dbContext.Dispose();
            }
            return temp;
        }

        /// <summary>
        /// 创建
        /// </summary>
        protected void _Create(WelveNixDB dbContext)
        {
            // Defaults are applied before Add, so AddTime is already set on the inserted row.
            SetDefaultValue(dbContext);
            if (dbContext == null)
            {
                // This branch saves immediately and disposes the new context, which leaves the
                // entity detached.
                using (dbContext = new WelveNixDB())
                {
                    dbContext.PermissionRel_Role_Operate.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                dbContext.PermissionRel_Role_Operate.Add(this);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        protected void _Update(WelveNixDB dbContext)
        {
        }



        /// <summary>
        /// 普通删除
        /// </summary>
        protected void _Delete(WelveNixDB dbContext)
        {
            // IsLogicDelete comes from the base class. When it is true, the work goes to
            // LogicDelete with cascade on and no check, which for this type also ends in
            // EntityState.Deleted.
            if (IsLogicDelete == false)
            {
                //IsLogicDelete为false设置为物理删除，如果是附管理从表，且没有经过逻辑删除，则会在父类保存时删除
                dbContext.Entry(this).State = System.Data.Entity.EntityState.Deleted;
            }
            //IsLogicDelete为true进行逻辑删除，父类从表集合会判断已logic_delete和是否存在Id值，且没有经过逻辑删除，则此数据不会进行保存到数据库
            else
            {
                this.LogicDelete(false, true, dbContext);
            }
        }

        /// <summary>
        /// 检查是否符合保存的规则。有错则抛出异常。
        /// </summary>
        protected void _IsValid(WelveNixDB dbContext)
        {
        }

        #endregion
    }

    /// <summary>
    /// 查询条件对象，生成的代码
    /// </summary>
    public class PermissionRel_Role_OperateSC : PermissionRel_Role_OperateDesignerSC
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PermissionRel_Role_OperateSC()
        {
        }
    }

    /// <summary>
    /// 查询条件对象，设计器生成的
    /// </summary>
    public class PermissionRel_Role_OperateDesignerSC : BaseSC
    {
        /// <summary>
        /// Filter on this row's Id. Null means no filter; an empty array matches nothing.
        /// </summary>
        public virtual long?[] IdArr { get; set; }
        /// <summary>
        /// 角色外键（对应PermissionRole）
        /// </summary>
        public virtual long?[] RoleIdArr { get; set; }
        /// <summary>
        /// Matched both as a list of role ids and as part of the role name, so one text box can
        /// search either way.
        /// </summary>
        public virtual string MPRoleIdRoleNameLike { get; set; }
        /// <summary>
        /// 菜单外键（对应PermissionOperate）
        /// </summary>
        public virtual long?[] OperateIdArr { get; set; }
        /// <summary>
        /// Matched both as a list of operate ids and as part of the operate name.
        /// </summary>
        public virtual string MPOperateIdOperateNameLike { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public virtual DateTime? AddTimeBegin { get; set; }
        /// <summary>
        /// Inclusive end day: the filter drops its time of day and compares against the following
        /// midnight.
        /// </summary>
        public virtual DateTime? AddTimeEnd { get; set; }

    }

}
