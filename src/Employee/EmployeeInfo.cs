/*
 * The employee-account entity's public query, create, update and delete entry points. Each one
 * forwards to an underscore-prefixed helper of the same name in the class's other partial part.
 * GetCriterion is the only method here that adds logic of its own: it puts an account-type filter
 * on top of the generated predicate. Search and count helpers then reach that filter by calling
 * GetCriterion. The constructor runs the generated initialiser before it copies the cascade
 * setting, and that setting is false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using System.Collections;
using Newtonsoft.Json;
using LansumCommon;
using LansumCommon.Json;
using System.Data.Entity;
using System.Xml.Serialization;

namespace WelveNix.DBModel.Employee
{
    /// <summary>
    /// 员工信息表
    /// </summary>
    [Table("[EmployeeInfo]")]
    public partial class EmployeeInfo : BaseDB<EmployeeInfo, WelveNixDB>
    {
        //是否允许级联删除
        private bool _IsAllowCascadeDelete = false;


        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public EmployeeInfo()
            : base()
        {
            // The generated initialiser runs first and sets all eight navigation Specified flags
            // to true. After that, the cascade-delete setting is copied from the private field
            // above, which is always false for this type.
            _EmployeeInfo();
            //设置是否允许级联删除
            this.IsAllowCascadeDelete = _IsAllowCascadeDelete;
        }


        #endregion

        #region  查询



        /// <summary>
        /// 获取列表
        /// </summary>
        public static IList<EmployeeInfo> SearchAll(EmployeeInfoSC sc, WelveNixDB dbContext)
        {
            // ToArray runs the query while dbContext is still in use. The caller therefore gets
            // loaded objects rather than a deferred query that would fail once the context is
            // disposed.
            return _SearchAll(sc, dbContext).ToArray();
        }

        /// <summary>
        /// 加载包含的对象
        /// </summary>
        public static IQueryable<EmployeeInfo> GetInclude(IQueryable<EmployeeInfo> list)
        {
            // Returns the same query with the related entities added for eager loading, so callers
            // outside this class can reuse the include list.
            return _GetInclude(list);
        }

        /// <summary>
        /// 获取单个实体
        /// </summary>
        public static EmployeeInfo SearchOne(EmployeeInfoSC sc, WelveNixDB dbContext)
        {
            return _SearchOne(sc, dbContext);
        }

        /// <summary>
        /// 求得总数
        /// </summary>
        public static int CountAll(EmployeeInfoSC sc, WelveNixDB dbContext)
        {
            return _CountAll(sc, dbContext);
        }

        /// <summary>
        /// 根据筛选条件返回Lambda
        /// </summary>
        protected static Expression<Func<EmployeeInfo, bool>> GetCriterion(EmployeeInfoSC sc)
        {
            Expression<Func<EmployeeInfo, bool>> temp = _GetCriterion(sc);
            // A null accountType leaves the filter unchanged. Zero keeps only top-level accounts,
            // which have no ParentId. Any other value keeps only sub-accounts: accountType 2, for
            // example, takes the else branch and matches rows whose ParentId is set.
            if (sc.accountType != null)
            {
                if (sc.accountType == 0)
                {
                    temp = temp.And(t => t.ParentId == null);
                }
                else
                {
                    temp = temp.And(t => t.ParentId != null);
                }
            }

            // The accountType test is joined to the predicate with And, so it narrows every other
            // condition built from the same search object.
            return temp;
        }

        /// <summary>
        /// 加载排序条件
        /// </summary>
        protected static IQueryable<EmployeeInfo> GetOrder(IQueryable<EmployeeInfo> list, EmployeeInfoSC sc)
        {
            return _GetOrder(list, sc);
        }

        /// <summary>
        /// Looks up one employee by primary key with its related entities loaded. It returns null
        /// when no row matches.
        /// </summary>
        public static EmployeeInfo TryFind(long? key, WelveNixDB dbContext)
        {
            return _TryFind(key, dbContext);
        }

        #endregion

        #region 增、删、改

        public override void Create(WelveNixDB dbContext)
        {
            // _Create assigns defaults, including the key, before adding the entity. It saves
            // straight away only when dbContext is null.
            _Create(dbContext);
        }

        /// <summary>
        /// 获取主键值
        /// </summary>
        /// <returns></returns>
        public static long? NewId(WelveNixDB dbContext)
        {
            // The next key is one more than the largest id in the database or among entities added
            // to this context but not yet saved.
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

		/// <summary>
		/// With cascadeDelete the dependent records are logically deleted too. Otherwise isCheck
		/// decides whether dependents block the delete by throwing.
		/// </summary>
		public override void LogicDelete(bool isCheck,bool cascadeDelete, WelveNixDB dbContext)
        {
            _LogicDelete(isCheck, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 通过主键删除实体
        /// </summary>
        /// <param name="key">主键值</param>
        public static void DeleteByPrimaryKey(string key,bool cascadeDelete, WelveNixDB dbContext)
        {
            // The string key is parsed first. A key that cannot be parsed, or one that matches no
            // row, is ignored without an error.
            _DeleteByPrimaryKey(key, cascadeDelete, dbContext);
        }

        /// <summary>
        /// 判断是否存在子元素
        /// </summary>
        public override void IsHaveSub(WelveNixDB dbContext)
        {
            _IsHaveSub(dbContext);
        }

        

        #endregion

        #region 验证

        public override void IsValid(WelveNixDB dbContext)
        {
            _IsValid(dbContext);
        }

        #endregion
    }
}
