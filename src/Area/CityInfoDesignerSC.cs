/*
 * Search criteria for CityInfo queries: an id list, exact and partial city name, and an added-time
 * range, plus a prebuilt default filter that the constructor fills in.
 */
using System;
using System.Linq.Expressions;

namespace WelveNix.DBModel.Area
{
    public class CityInfoDesignerSC : BaseSC
    {
        /// <summary>
        /// 默认查询条件@CityIdArr
        /// </summary>
        public virtual Int64?[] CityIdArr { get; set; }

        /// <summary>
        /// 默认查询条件@CityName
        /// </summary>
        public virtual string CityName { get; set; }

        /// <summary>
        /// 查询条件CityNameLike
        /// </summary>
        public virtual string CityNameLike { get; set; }

        /// <summary>
        /// 查询条件添加时间开始值
        /// </summary>
        public virtual DateTime? AddTimeBegin { get; set; }//[AddTime]


        /// <summary>
        /// 查询条件添加时间结束值
        /// </summary>
        public virtual DateTime? AddTimeEnd { get; set; }

        /// <summary>
        /// 默认查询条件
        /// </summary>
        internal Expression<Func<CityInfo, bool>> DefaultWhere;
        public CityInfoDesignerSC()
        {
            var p = Expression.Parameter(typeof(CityInfo), "t");
            // Builds the expression t => t.DeleteTime == null, so by default only rows with no
            // delete time match; DeleteTime is read through its getter, and the null constant is
            // typed DateTime? so the lifted comparison can be built.
            DefaultWhere = Expression.Lambda<Func<CityInfo, bool>>(Expression.Equal(Expression.Property(p, typeof(CityInfo).GetMethod("get_DeleteTime")), Expression.Constant(default(DateTime?), typeof(DateTime?)), false, typeof(DateTime).GetMethod("op_Equality")), p);
        }
    }
}
