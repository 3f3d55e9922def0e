/*
 * Holds paging, sorting and keyword criteria for a list query. BaseGetOrder reads Sort and Order,
 * and FirstResult turns a page number into a row offset.
 */
using System.ComponentModel.DataAnnotations;

namespace WelveNix
{
    public  class BaseSC
	{
        internal virtual int? FirstResult
        {
            get
            {
                // Pages count from 1: PageIndex 3 with PageSize 20 gives offset 40, PageIndex 0
                // gives -20, and if either value is null the result is null.
                if ((PageIndex == null) || (PageSize == null))
                    return null;
                else
                    return (this.PageIndex - 1) * this.PageSize;
            }
        }
        /// <summary>
        /// 查询条数
        /// </summary>
        public int? PageSize { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        [Required]
        public int? PageIndex { get; set; }

        /// <summary>
        /// 排序列
        /// </summary>
        public string Sort { get; set; }

        /// <summary>
        /// 排序顺序
        /// 倒序为desc
        /// </summary>
        public string Order { get; set; }
        /// <summary>
        /// 查询关键字
        /// </summary>
        public string Q { get; set; }
		
	}
}
