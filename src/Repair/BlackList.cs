/*
 * Maps a table of blacklisted employee ids with the time each was added, and offers static query
 * helpers plus instance create and delete steps over a WelveNixDB context. Queries go from the
 * criteria object through GetCriterion, GetInclude and GetOrder, then optional paging, and
 * SearchAll, SearchOne and CountAll build on that path. Id is not database-generated, so
 * SetDefaultValue must run before an insert and fills Id from NewId, which reads the largest known
 * id. When handed a context, Create, Delete and LogicDelete only change tracked state and the
 * caller saves; helpers given no context open a temporary one and dispose it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using LansumCommon;
using WelveNix.DBModel.Employee;

namespace WelveNix.DBModel.Repair
{
    /// <summary>
    /// 黑名单
    /// </summary>
    [Table("[BlackList]")]
    public class BlackList : BaseDB<BlackList, WelveNixDB>
    {
	    /// <summary>
	    /// Copied into the inherited IsAllowCascadeDelete by the constructor; false for this
	    /// entity.
	    /// </summary>
	    private bool _IsAllowCascadeDelete = false;//是否允许级联删除
    	
        public BlackList()
        {
            _BlackList();

            // Sets the inherited cascade-delete flag from the field for every new instance.
            IsAllowCascadeDelete = _IsAllowCascadeDelete;//是否允许级联删除
        }
    
 
        /// <summary>
        /// 查询所有BlackList，如果sc为空则返回全部
        /// </summary>
        /// <param name="sc"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
	    public static IList<BlackList> SearchAll(BlackListSC sc, WelveNixDB dbContext)
        {          
            // ToArray runs the query at once, so the returned list stays usable after dbContext is
            // disposed; any paging from sc is already part of the query.
            return _SearchAll(sc, dbContext).ToArray();
        }



        /// <summary>
        /// 获取包含/补充信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
	    public static IQueryable<BlackList> GetInclude(IQueryable<BlackList> list)
        {
            return _GetInclude(list);
        }

        /// <summary>
        /// 获取一个BlackList
        /// </summary>
        /// <param name="sc"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        public static BlackList SearchOne(BlackListSC sc, WelveNixDB dbContext)
        {
            return _SearchOne(sc, dbContext);
        }
            
        /// <summary>
        /// 统计BlackList数量
        /// </summary>
        /// <param name="sc"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        public static int CountAll(BlackListSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }            
        
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
	    protected static Expression<Func<BlackList, bool>> GetCriterion(BlackListSC sc)
        {
            // _SearchAll and _CountAll call this wrapper rather than _GetCriterion, so listing and
            // counting apply the same filter.
            Expression<Func<BlackList, bool>> predicate = _GetCriterion(sc);

            return predicate;
        }


        protected static IQueryable<BlackList> GetOrder(IQueryable<BlackList> list, BlackListSC sc)
        {
            return _GetOrder(list, sc);
        }


        /// <summary>
        /// 按主键查找，如果找不到返回null
        /// </summary>
        /// <param name="dbContext"></param>
        /// <param name="key">主键</param>
        /// <returns>实体,没有则为null</returns>
        public static BlackList TryFind(long? key, WelveNixDB dbContext)
        {
            return _TryFind(key, dbContext);
        }


        /// <summary>
        /// 创建BlackList
        /// </summary>
        /// <param name="dbContext"></param>
        public override void Create(WelveNixDB dbContext)
        {            
            _Create(dbContext);          
        }
    
        /// <summary>
        /// 返回下一个标识流水号(此接口可以用来在插入新对象前就知道主键)
        /// </summary>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        public static long? NewId(WelveNixDB dbContext)
        {
            // Can be called before Create to learn the key early; the number is not reserved, see
            // _NewId.
            return _NewId(dbContext);
        }
    
        /// <summary>
        /// 更新BlackList
        /// </summary>
        /// <param name="dbContext"></param>
        public override void Update(WelveNixDB dbContext)
        {            
            _Update(dbContext);            
        }

        /// <summary>
        /// 设定或刷新系统或业务功能上需要的默认值（一般需要在保存前调用）
        /// </summary>
        /// <param name="dbContext"></param>
        public override void SetDefaultValue(WelveNixDB dbContext)
        {
            _SetDefaultValue(dbContext);
        }
        
        /// <summary>
        /// 删除BlackList
        /// </summary>
        /// <param name="dbContext"></param>
        public override void Delete(WelveNixDB dbContext)
        {            
            _Delete(dbContext);            
        }
        
        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="isCheck">是否检查</param>
        /// <param name="cascadeDelete">是否级联删除</param>
        /// <param name="dbContext"></param>
        public override void LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 按主键删除BlackList
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cascadeDelete">是否级联删除</param>
        /// <param name="dbContext"></param>
        public static void DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // The key arrives as text and is parsed in _DeleteByPrimaryKey.
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 是否有子类/派生类
        /// </summary>
        /// <param name="dbContext"></param>
        public override void IsHaveSub(WelveNixDB dbContext)
        {
            _IsHaveSub(dbContext);
        }


        /// <summary>
        /// 检查（可被重载，以便在不同子类有不同检查要求）
        /// </summary>
        public override void IsValid(WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }

        /// <summary>
        /// 员工
        /// </summary>
		[NotMapped]
        public EmployeeInfo MPEmployeeInfoId { get; set; }

        /// <summary>
        /// 自增主键
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
		public long? Id { get; set; }
    
        /// <summary>
        /// 员工基础信息表
        /// </summary>
        [JsonConverter(typeof(JavascriptLongJsonConvert))]
        public long? EmployeeInfoId { get; set; }
    
        /// <summary>
        /// 添加时间
        /// </summary>
        [JsonConverter(typeof(DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }
    

        /// <summary>
        /// 设置默认值
        /// </summary>
        protected void _SetDefaultValue(WelveNixDB dbContext)
        {	
            // Existing values are kept; only a missing add time is set, to the machine's current
            // local time.
            AddTime = AddTime ?? DateTime.Now;
            // Id is marked as not database-generated, so it has to be set here before the entity
            // is inserted.
            Id = Id ?? NewId(dbContext);
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        private void _BlackList()
        {
        
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <param name="sc"></param>
        protected static Expression<Func<BlackList, bool>> _GetCriterion(BlackListSC sc)
        {
            // Starts from a predicate matching every row; each block below narrows it only when
            // its criterion is set.
            Expression<Func<BlackList, bool>> predicate = PredicateExtensions.True<BlackList>();

            if (sc.IdArr != null)
            {
                // A null IdArr means no id filter, while an empty array matches no rows.
                predicate = predicate.And(t => sc.IdArr.Contains(t.Id));
            }
            if (sc.AddTimeBegin.HasValue)
            {
                // Compared with the full begin value, including its time of day.
                predicate = predicate.And(t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd.HasValue)
            {
                // The end bound becomes exclusive at midnight after the end day, so any time on
                // that day is included: an end at any hour of a day turns into the start of the
                // following day.
                var TempDate = sc.AddTimeEnd.Value.AddDays(1).Date; 
                predicate = predicate.And(t => t.AddTime < TempDate);
            }

            return predicate;
        }


        /// <summary>
        /// 查询所有BlackList，如果sc为空则返回全部
        /// </summary>
        /// <param name="sc"></param>
        /// <param name="dbContext"></param>
        protected static IQueryable<BlackList> _SearchAll(BlackListSC sc, WelveNixDB dbContext)
        {
            // A null sc is replaced by empty criteria, so every row is returned in default order.
            if (sc == null)
            {
                sc = new BlackListSC();
            }

            Expression<Func<BlackList, bool>> predicate = GetCriterion(sc);
            // Filtering, ordering and paging stay in the IQueryable, so they run as one database
            // query when it is enumerated.
            var list = GetInclude(dbContext.BlackList);
            list = list.Where(predicate);
            list = GetOrder(list, sc);

            // Paging needs both values; PageIndex counts from 1, so PageIndex 3 with PageSize 20
            // skips 40 rows and takes the next 20.
            if (sc.PageSize.HasValue && sc.PageIndex.HasValue)
            {
                list = list.Skip((sc.PageIndex.Value - 1) * sc.PageSize.Value).Take(sc.PageSize.Value);
            }
                       
            return list;
        }




        /// <summary>
        /// 获取包含/补充信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        protected static IQueryable<BlackList> _GetInclude(IQueryable<BlackList> list)
        { 
            // Returns the query as given; no related data is added.
            return list;
        }


        protected static IQueryable<BlackList> _GetOrder(IQueryable<BlackList> list, BlackListSC sc)
        {
            // Without a Sort value rows come newest AddTime first; otherwise ordering is left to
            // BaseGetOrder with sc.
            if (string.IsNullOrEmpty(sc.Sort))
            {
                list = list.OrderByDescending(t => t.AddTime);
            }
            else
            {
                list = BaseGetOrder(list, sc);
            }

            return list;
        }


        /// <summary>
        /// 获取一个BlackList
        /// </summary>
        /// <param name="sc"></param>
        /// <param name="dbContext"></param>
        protected static BlackList _SearchOne(BlackListSC sc, WelveNixDB dbContext = null)
        {
            // With no context a temporary one is opened, and FirstOrDefault materializes the row
            // before it is disposed.
            if (dbContext == null)
            {
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            return _SearchAll(sc, dbContext).FirstOrDefault();
        }


        /// <summary>
        /// 对BlackList进行数量统计
        /// </summary>
        /// <param name="sc"></param>
        /// <param name="dbContext"></param>
        protected static int _CountAll(BlackListSC sc, WelveNixDB dbContext = null)
        {
            // Records whether the context is owned here, so the finally block disposes only a
            // context this method opened.
            bool isCreateContext = false;
            if (sc == null)
            {
                sc = new BlackListSC();
            }

            if (dbContext == null)
            {
                isCreateContext = true;
                dbContext = new WelveNixDB();
            }

            try
            {
                Expression<Func<BlackList, bool>> predicate = GetCriterion(sc);
                // Counts with the filter alone: no include, order or paging, so PageSize and
                // PageIndex do not limit the count.
                int count = dbContext.BlackList.Count(predicate);
                return count;
            }
            finally
            {
                if (isCreateContext)
                {
                    dbContext.Dispose();
                }
            }            
        }

        /// <summary>
        /// 逻辑删除BlackList
        /// </summary>
        /// <param name="isCheck">是否检查</param>
        /// <param name="cascadeDelete">是否级联删除</param>
        /// <param name="dbContext"></param>
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // When cascading, the sub-record check is skipped; isCheck only matters when
            // cascadeDelete is false.
            if (cascadeDelete)
            {
            }
            else if (isCheck)
            {
                IsHaveSub(dbContext);
            }

            // The entity is marked Deleted in the context, so its row is removed on the caller's
            // SaveChanges.
            dbContext.Entry(this).State = EntityState.Deleted;
        }

        /// <summary>
        /// 是否有子类/派生类
        /// </summary>
        /// <param name="dbContext"></param>
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
        }



        /// <summary>
        /// 返回下一个标识流水号(此接口可以用来在插入新对象前就知道主键)
        /// </summary>
        /// <param name="dbContext"></param>
        protected  static long? _NewId(WelveNixDB dbContext = null)
        {
            // Same ownership rule as in _CountAll: only a context created here is disposed.
            bool isCreateContext = false;
            if (dbContext == null)
            {
                isCreateContext = true;
                dbContext = new WelveNixDB();
            }

            // Local holds entities this context tracks but has not saved, so ids already given to
            // added entities count too: a saved maximum of 7 and an unsaved added entity with Id 9
            // give 10.
            try
            {
                // The next id is the current maximum plus one, read at call time; an empty table
                // gives Max null, so the first id is 1. Two contexts reading before either saves
                // get the same id.
                return Convert.ToInt64(new[] { dbContext.BlackList.Max(t => t.Id), dbContext.BlackList.Local.Max(t => t.Id) }.Max().GetValueOrDefault() + 1);             
            }
            finally
            {
                if (isCreateContext)
                {
                    dbContext.Dispose();
                }
            } 
        }

        /// <summary>
        /// 按主键删除BlackList
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cascadeDelete">是否级联删除</param>
        /// <param name="dbContext"></param>
        protected static void _DeleteByPrimaryKey(string key, bool cascadeDelete, WelveNixDB dbContext)
        {
            // A key that does not convert to a number gives null and nothing is deleted; the same
            // happens when no row has that id.
            var id = DBTypeHelper.GetInt64(key);
            if (id.HasValue)
            {
                var item = TryFind(id.Value, dbContext);
                if (item != null)
                {
                    // Passes isCheck false, so no sub-record check runs before the entity is
                    // marked Deleted.
                    item.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }



        /// <summary>
        /// 按主键查找，如果找不到返回null
        /// </summary>
        /// <param name="dbContext"></param>
        /// <param name="key">主键</param>

        protected static BlackList _TryFind(long? key, WelveNixDB dbContext = null)
        {
            // Records whether the context is owned here, so only a context opened by this method
            // is disposed.
            bool isCreateContext = false;
            if (dbContext == null)
            {
                isCreateContext = true;
                dbContext = new WelveNixDB();
            }

            var list = GetInclude(dbContext.BlackList);
            // The query runs here, before any temporary context is disposed.
            var item = list.FirstOrDefault(t => t.Id == key);
            // An item read through a temporary context comes from a disposed context, so saving
            // changes to it needs another context.
            if (isCreateContext)
            {
                dbContext.Dispose();
            }

            return item;
        }

        /// <summary>
        /// 新增BlackList
        /// </summary>
        /// <param name="dbContext"></param>
        protected void _Create(WelveNixDB dbContext)
        {
            // Defaults run first so Id is set before Add; with a null dbContext, NewId opens its
            // own context to find the next id.
            SetDefaultValue(dbContext);

            if (dbContext == null)
            {
                // Without a context, the entity is added and saved at once in a temporary one.
                using (dbContext = new WelveNixDB())
                {            
                    dbContext.BlackList.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                // With a given context it is only added, and the caller's SaveChanges performs the
                // insert; Local lets a later NewId on this context see the id before saving.
                dbContext.BlackList.Add(this);
            }
        }


        /// <summary>
        /// 更新BlackList
        /// </summary>
        /// <param name="dbContext"></param>
        protected void _Update(WelveNixDB dbContext)
        {            
        }


        /// <summary>
        /// 删除BlackList
        /// </summary>
        /// <param name="dbContext"></param>
        protected void _Delete(WelveNixDB dbContext)
        {  
            // IsLogicDelete comes from the base class; when set, deletion goes through LogicDelete
            // with cascade on and no sub-record check.
            if (IsLogicDelete)
            {
                LogicDelete(false, true, dbContext);
            }
            else
            {
                // Otherwise the entity is marked Deleted and its row removed when the caller
                // saves.
                dbContext.Entry(this).State = EntityState.Deleted;
            }            
        }

        /// <summary>
        /// 检查
        /// </summary>
        protected void _IsValid(WelveNixDB dbContext)
        {
        }

    }
}
