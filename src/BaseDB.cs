/*
 * Gives every entity a shared base with JSON and XML string output and abstract create, update,
 * delete, default-value, logical-delete, sub-record and validation hooks that each entity
 * implements against a DbContext. Wrappers run one hook and then save. Query results are ordered
 * from a search-criteria object. Logical deletion is pushed from a parent onto the records a
 * predicate matches. Two flags kept only in memory carry the cascade and soft-delete choices.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using LansumCommon;
using Newtonsoft.Json;
using LansumCommon.Json;
using System.Linq.Expressions;

namespace WelveNix.DBModel
{
    /// <summary>
    /// Has no members; each generic BaseDB derives from it, so it is the common non-generic type.
    /// </summary>
    public class BaseDB
    {
    }


	/// <summary>
	/// 所有数据的基础类
	/// </summary>
	/// <typeparam name="TEntity"></typeparam>
	/// <typeparam name="TDBContext"></typeparam>
    public abstract partial class BaseDB<TEntity, TDBContext> : BaseDB
        where TEntity : BaseDB<TEntity, TDBContext>
        where TDBContext : DbContext
    {
		/// <summary>
		/// 当前对象序列化成json对象
		/// </summary>
		/// <returns></returns>
        public string ToJson()
        {
            return  JsonHelper.SerializeToString(this);
        }
		/// <summary>
		/// 当前对象序列化成xml对象
		/// </summary>
		/// <returns></returns>
        public string ToXml()
        {
            return XMLHelper.SerializeToString(this);
        }



        #region 辅助方法


		/// <summary>
		/// 批量删除
		/// </summary>
		/// <typeparam name="TEntity2"></typeparam>
		/// <param name="parent"></param>
		/// <param name="predicate"></param>
		/// <param name="dbContext"></param>
        public static void LogicDeleteAll<TEntity2>(TEntity2 parent,  Expression<Func<TEntity, bool>> predicate ,TDBContext dbContext)
             where  TEntity2: BaseDB<TEntity2,TDBContext>
        {
            // The entity type's name is passed to PropertyHelper to fetch the DbSet from the
            // context, so the context needs a DbSet property named exactly like the entity class,
            // as WelveNixDB has.
            string tname = typeof(TEntity).Name;
            DbSet<TEntity> dbSet = PropertyHelper.GetProperty<DbSet<TEntity>>(dbContext, tname);

            // The query runs when the loop starts enumerating, and nothing is saved here, so the
            // caller has to call SaveChanges afterwards.
            var list = dbSet.Where(predicate );
            foreach (var item in list)
            {
                // The parent's soft-delete flag is copied first so each child's LogicDelete sees
                // the same value, and isCheck and cascadeDelete are always passed as true.
                item.IsLogicDelete = parent.IsLogicDelete;
                item.LogicDelete(isCheck: true, cascadeDelete: true, dbContext: dbContext);
            }
        }
        #endregion

        #region 增删改相关的基础方法

        public abstract void Create(TDBContext dbContext);
        public abstract void Update(TDBContext dbContext);
        public abstract void Delete(TDBContext dbContext);
        public abstract void SetDefaultValue(TDBContext dbContext);
        public abstract void LogicDelete(bool isCheck, bool cascadeDelete, TDBContext dbContext);
        public abstract void IsHaveSub(TDBContext dbContext);
        public abstract void IsValid(TDBContext dbContext);

        /// <summary>
        /// 按查询条件获取列表
        /// </summary>
        /// <param name="list"></param>
        /// <param name="sc"></param>
        /// <returns></returns>
        internal static IQueryable<TEntity> BaseGetOrder(
            IQueryable<TEntity> list,
            WelveNix.BaseSC sc)
        {
            // A dotted path, a key starting with MP, or a name that is not a property of TEntity
            // leaves the query unsorted; checking the property here keeps OrderBy from throwing
            // ArgumentException.
            if(sc.Sort.Contains(".")||sc.Sort.StartsWith("MP"))
            {//联表排序暂时不处理
                return list;
            }
            Type type = typeof(TEntity);
            PropertyInfo pro = type.GetProperty(sc.Sort);
            if (pro == null)
            { //没有对应属性的情况下也不处理
                return list;
            }
            // Only the exact lowercase "desc" sorts descending. For example, Sort="Name" with
            // Order="DESC" or null gives an ascending OrderBy on Name.
            if (sc.Order == "desc")
            {
                list = list.OrderBy(sc.Sort, false);
            }
            else
            {
                list = list.OrderBy(sc.Sort, true);
            }
            return list;
        }

        /// <summary>
        /// 新增对象，并立为刻保存到数据库
        /// </summary>
        /// <param name="dbContext"></param>
        public void CreateAndFlush(TDBContext dbContext)
        {
            this.Create(dbContext);
            // SaveChanges commits every pending change tracked by this context, not only this
            // object's.
            dbContext.SaveChanges();
        }
        /// <summary>
        /// 更新对象，并立为刻保存到数据库
        /// </summary>
        /// <param name="dbContext"></param>
        public void UpdateAndFlush(TDBContext dbContext)
        {
            this.Update(dbContext);
            dbContext.SaveChanges();
        }
        /// <summary>
        /// 删除对象，并立为刻保存到数据库
        /// </summary>
        /// <param name="dbContext"></param>
        public void DeleteAndFlush(TDBContext dbContext)
        {
            this.Delete(dbContext);
            dbContext.SaveChanges();
        }
        #endregion


        #region 基础属性

		/// <summary>
		/// 是否允许级联删除
		/// </summary>
        [NotMapped, XmlIgnore, JsonIgnore]
        public bool IsAllowCascadeDelete { get; set; }

		/// <summary>
		/// 是否软删除
		/// </summary>
        [NotMapped, XmlIgnore, JsonIgnore]
        public bool IsLogicDelete { get; set; }

         #endregion



        #region 辅助方法

		/// <summary>
		/// 克隆当前对象
		/// </summary>
		/// <returns></returns>
        public virtual TEntity Clone()
        {
            // This is a shallow copy, so reference-typed members are shared with the original.
            return (TEntity)this.MemberwiseClone();
        }
		/// <summary>
		/// 获取当前服务器日期
		/// </summary>
		/// <returns></returns>
        public DateTime? getdate()
        {
            // The value is the local clock of the machine running this code, not a database query,
            // and the nullable result is never null here.
            return DateTime.Now;
        }

        #endregion
    }
}
