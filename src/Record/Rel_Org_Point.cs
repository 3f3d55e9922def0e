/*
 * Reads and writes per-organization rows holding morning, noon and evening point values, their
 * time strings and an add time, linked to OrganizeInfo through OrganizeId. As in other BaseDB
 * entities, public methods forward to protected underscore methods. Searches build a predicate
 * from Rel_Org_PointSC, load the organization eagerly, sort by newest add time by default, and
 * page when asked. Create stamps AddTime when it is missing and leaves RelId to the database
 * identity column. Deleting only marks the entity in the caller's context; no dependent tables are
 * checked or cascaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using WelveNix.DBModel.Organize;
using LansumCommon;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace WelveNix.DBModel.Record
{
    /// <summary>
    /// RelId is an identity column, so SetDefaultValue does not call NewId and the database assigns
    /// the key on insert.
    /// </summary>
    [Table("[Rel_Org_Point]")]
    public class Rel_Org_Point : BaseDB<Rel_Org_Point, WelveNixDB>
    {
        /// <summary>
        /// The constructor copies this false value into the inherited IsAllowCascadeDelete for each
        /// new instance.
        /// </summary>
        private bool _IsAllowCascadeDelete = false;
        /// <summary>
        /// 构造函数,用来构造一个基本类
        /// </summary>
        public Rel_Org_Point()
        {
            // The setup hook sets MPOrganizeIdSpecified to true before the cascade flag is copied.
            this._Rel_Org_Point();
            this.IsAllowCascadeDelete = this._IsAllowCascadeDelete;
        }

        #region 公开方法

        /// <summary>
        /// Materializes the results inside dbContext; each row comes with its MPOrganizeId
        /// organization already loaded.
        /// </summary>
        public static IList<Rel_Org_Point> SearchAll(Rel_Org_PointSC sc, WelveNixDB dbContext)
        {
            return _SearchAll(sc, dbContext).ToArray();
        }

        public static IQueryable<Rel_Org_Point> GetInclude(IQueryable<Rel_Org_Point> list)
        {
            return _GetInclude(list);
        }

        public static Rel_Org_Point SearchOne(Rel_Org_PointSC sc, WelveNixDB dbContext)
        {
            return _SearchOne(sc, dbContext);
        }

        public static int CountAll(Rel_Org_PointSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }

        protected static System.Linq.Expressions.Expression<Func<Rel_Org_Point, bool>> GetCriterion(Rel_Org_PointSC sc)
        {
            System.Linq.Expressions.Expression<Func<Rel_Org_Point, bool>> predicate = _GetCriterion(sc);
            return predicate;
        }

        protected static IQueryable<Rel_Org_Point> GetOrder(IQueryable<Rel_Org_Point> list, Rel_Org_PointSC sc)
        {
            return _GetOrder(list, sc);
        }

        /// <summary>
        /// The returned entity carries its organization, because _TryFind queries through
        /// GetInclude.
        /// </summary>
        public static Rel_Org_Point TryFind(long? key, WelveNixDB dbContext)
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

        #endregion

        #region 属性定义

        /// <summary>
        /// ID,关联ID
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long? RelId { get; set; }

        /// <summary>
        /// 关联OrganizeInfo表的OrganizeId记录档口ID
        /// </summary>
        [ForeignKey("OrganizeId")]
        public OrganizeInfo MPOrganizeId { get; set; }

        /// <summary>
        /// 档口是否赋值
        /// </summary>
        [JsonIgnore(), XmlIgnore()]
        [NotMapped()]
        public bool MPOrganizeIdSpecified { get; set; }

        /// <summary>
        /// 记录档口ID
        /// </summary>
        public long? OrganizeId { get; set; }

        /// <summary>
        /// 打分，早
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.Decimal2Convert))]
        public decimal? zaoPoint { get; set; }

        /// <summary>
        /// 打分,午
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.Decimal2Convert))]
        public decimal? wuPoint { get; set; }

        /// <summary>
        /// 打分，晚
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.Decimal2Convert))]
        public decimal? wanPoint { get; set; }

        /// <summary>
        /// 早上打分时间
        /// </summary>
        public string zaoTime { get; set; }

        /// <summary>
        /// 午打分时间
        /// </summary>
        public string wuTIme { get; set; }

        /// <summary>
        /// 晚打分时间
        /// </summary>
        public string wanTime { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.DateTimeJsonConvert))]
        public DateTime? AddTime { get; set; }

        #endregion


        #region 默认值初始化

        protected void _SetDefaultValue(WelveNixDB dbContext)
        {
            // Keeps an AddTime the caller set; otherwise it uses the local current time, not UTC.
            this.AddTime = this.AddTime ?? DateTime.Now;
        }
        #endregion

        #region 构造方法
        private void _Rel_Org_Point()
        {
            // The flag is NotMapped and ignored by JSON and XML, so it lives only in memory and
            // starts as true.
            this.MPOrganizeIdSpecified = true;
        }
        #endregion

        #region SearchCriteria Method

        protected static System.Linq.Expressions.Expression<Func<Rel_Org_Point, bool>> _GetCriterion(Rel_Org_PointSC sc)
        {
            System.Linq.Expressions.Expression<Func<Rel_Org_Point, bool>> predicate = PredicateExtensions.True<Rel_Org_Point>();

            // One text value is used in two ways: as a list of ids from TypeHelper.GetArr, and as
            // a name fragment. A row matches if its organization id is in that list or its
            // organization name contains the text.
            if (!string.IsNullOrEmpty(sc.MPOrganizeIdOrganizeNameLike))
            {
                var temp_predicate = PredicateExtensions.False<Rel_Org_Point>();
                var tempArr = TypeHelper.GetArr<long?>(sc.MPOrganizeIdOrganizeNameLike);
                temp_predicate = PredicateExtensions.Or<Rel_Org_Point>(temp_predicate, t => tempArr.Contains(t.MPOrganizeId.OrganizeId));
                temp_predicate = PredicateExtensions.Or<Rel_Org_Point>(temp_predicate, t => t.MPOrganizeId.OrganizeName.Contains(sc.MPOrganizeIdOrganizeNameLike));

                predicate = PredicateExtensions.And<Rel_Org_Point>(predicate, temp_predicate);
            }
            // Only null skips this filter. A non-null empty array is still applied, and because no
            // id is contained in it, no row matches.
            if (sc.RelIdArr != null)
            {
                predicate = PredicateExtensions.And<Rel_Org_Point>(predicate, t => sc.RelIdArr.Contains(t.RelId));
            }
            if (sc.OrganizeIdArr != null)
            {
                // Filters through the organization navigation, which joins OrganizeInfo instead of
                // reading the OrganizeId column.
                predicate = PredicateExtensions.And<Rel_Org_Point>(predicate, t => sc.OrganizeIdArr.Contains(t.MPOrganizeId.OrganizeId));
            }

            // The lower bound is inclusive and compares the exact time.
            if (sc.AddTimeBegin.HasValue)
            {
                predicate = PredicateExtensions.And<Rel_Org_Point>(predicate, t => t.AddTime >= sc.AddTimeBegin);
            }
            if (sc.AddTimeEnd.HasValue)
            {
                // Rounds the end up to midnight at the start of the next day and compares with <,
                // so every row added on the end day, at any time, is kept. The date is computed
                // outside the lambda, so the query receives a constant.
                DateTime TempDate = sc.AddTimeEnd.Value.AddDays(1).Date;
                predicate = PredicateExtensions.And<Rel_Org_Point>(predicate, t => t.AddTime < TempDate);
            }

            return predicate;
        }

        #endregion

        #region SearchAll Method

        /// <summary>
        /// 查询满足条件的记录集,并按相应的字段进行排序
        /// </summary>
        protected static IQueryable<Rel_Org_Point> _SearchAll(Rel_Org_PointSC sc, WelveNixDB dbContext)
        {
            #region 取得查询条件
            if (sc == null)
            {
                sc = new Rel_Org_PointSC();
            }
            System.Linq.Expressions.Expression<Func<Rel_Org_Point, bool>> predicate = GetCriterion(sc);
            #endregion
            // Starts from the eager-loading query, so the results include their organizations.
            IQueryable<Rel_Org_Point> res = GetInclude(dbContext.Rel_Org_Point);
            #region 查询
            res = res.Where(predicate);
            res = GetOrder(res, sc);

            // Paging counts pages from 1 and applies only when both values are set; for example,
            // PageIndex 2 with PageSize 10 skips 10 rows.
            if (sc.PageSize != null && sc.PageIndex != null)
            {
                res = res.Skip((int)(sc.PageIndex - 1) * (int)(sc.PageSize)).Take((int)sc.PageSize);
            }

            #endregion

            return res;
        }
        #endregion

        #region GetInclude Method
        protected static IQueryable<Rel_Org_Point> _GetInclude(IQueryable<Rel_Org_Point> list)
        {
            list = list.Include(t => t.MPOrganizeId);
            return list;
        }
        #endregion



        #region GetOrder Method
        protected static IQueryable<Rel_Org_Point> _GetOrder(IQueryable<Rel_Org_Point> list, Rel_Org_PointSC sc)
        {
            if (string.IsNullOrEmpty(sc.Sort))
            {
                // With no sort key, the most recently added rows come first; otherwise
                // BaseGetOrder interprets sc.Sort.
                list = list.OrderByDescending(t => t.AddTime);
            }
            else
            {
                list = BaseGetOrder(list, sc);
            }
            return list;
        }
        #endregion

        #region SearchOne Method
        protected static Rel_Org_Point _SearchOne(Rel_Org_PointSC sc, WelveNixDB dbContext = null)
        {
            if (dbContext == null)
            {
                // The row is loaded inside the using block, before the temporary context is
                // disposed.
                using (WelveNixDB tempContext = new WelveNixDB())
                {
                    return _SearchAll(sc, tempContext).FirstOrDefault();
                }
            }
            Rel_Org_Point res = _SearchAll(sc, dbContext).FirstOrDefault();
            return res;
        }
        #endregion

        #region CountAll Method
        protected static int _CountAll(Rel_Org_PointSC sc, WelveNixDB dbContext = null)
        {
            // Records ownership, so finally disposes only a context this method created.
            bool isNewContext = false;
            if (sc == null)
            {
                sc = new Rel_Org_PointSC();
            }
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }

            try
            {
                System.Linq.Expressions.Expression<Func<Rel_Org_Point, bool>> predicate = GetCriterion(sc);
                // Counts without GetInclude or ordering. Organization filters still work because
                // the navigation in the predicate becomes a join.
                int res = dbContext.Rel_Org_Point.Count<Rel_Org_Point>(predicate);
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
        protected void _LogicDelete(bool isCheck, bool cascadeDelete, WelveNixDB dbContext)
        {
            // Whichever flag is passed, no dependent rows are touched for this type, because the
            // cascade branch is empty and IsHaveSub does nothing. The row is marked Deleted for
            // the caller's SaveChanges, so dbContext must not be null.
            if (cascadeDelete)
            {
            }
            else if (isCheck)
            {
                this.IsHaveSub(dbContext);
            }
            dbContext.Entry(this).State = EntityState.Deleted;
        }
        #endregion

        #region IsHaveSub Method
        protected void _IsHaveSub(WelveNixDB dbContext)
        {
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
                // Uses only stored rows, not tracked ones. An empty table gives null, which
                // becomes 0, so the result is 1.
                object maxId = dbContext.Rel_Org_Point.Max(t => t.RelId);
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
            // When the text yields no id, or no row has that id, nothing is marked.
            long? id = DBTypeHelper.GetInt64(key);
            if (id != null)
            {
                Rel_Org_Point model = TryFind(id, dbContext);
                if (model != null)
                {
                    model.LogicDelete(false, cascadeDelete, dbContext);
                }
            }
        }
        #endregion

        #region TryFind Method
        protected static Rel_Org_Point _TryFind(long? key, WelveNixDB dbContext = null)
        {
            bool isNewContext = false;
            if (dbContext == null)
            {
                isNewContext = true;
                dbContext = new WelveNixDB();
            }
            IQueryable<Rel_Org_Point> list = GetInclude(dbContext.Rel_Org_Point);
            // A context created here is disposed before returning, so the entity comes back
            // untracked but with its organization already loaded.
            Rel_Org_Point obj = list.FirstOrDefault(t => t.RelId == key);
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
            // Fills AddTime before Add. With a null context, the insert is saved immediately;
            // otherwise the caller must call SaveChanges.
            SetDefaultValue(dbContext);
            if (dbContext == null)
            {
                using (dbContext = new WelveNixDB())
                {
                    dbContext.Rel_Org_Point.Add(this);
                    dbContext.SaveChanges();
                }
            }
            else
            {
                dbContext.Rel_Org_Point.Add(this);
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
            // When IsLogicDelete is set, deletion goes through LogicDelete with cascading on,
            // which for this type ends in the same Deleted mark.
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
