/*
 * Turns a list of objects into a DataTable, with one column per mapping named by its display name
 * and each cell filled from the item's property that the mapping names, then passes the table to
 * ExcelHelper.Export with the file name and title.
 */
using LansumCommon;
using System.Collections.Generic;
using System.Data;

namespace WelveNix.DBModel
{
   public class ExcelHelperAr
    {
       public static void ExportData<T>(string excelname, string title, IList<T> listData,List<ColumnMapping> mappingdata)
       {
           //导出信息需要进行注入：绑定对象到EXCEL可以根据属性名称绑定，这里需要添加对应的绑定关系
           var list = mappingdata;
           DataTable dt = new DataTable();
           foreach (var item in list)
           {
               // Columns follow the order of the mapping list. Two mappings with the same
               // DisplayName make Columns.Add throw DuplicateNameException.
               dt.Columns.Add(item.DisplayName);
           }

           foreach (var item in listData)
           {
               var row = dt.NewRow();
               foreach (var mapping in list)
               {
                   // The cell is addressed by DisplayName, while its value is read through
                   // ColumnName.
                   row[mapping.DisplayName] = PropertyHelper.GetProperty(item, mapping.ColumnName);
               }
               dt.Rows.Add(row);
           }
           ExcelHelper.Export(excelname, title, dt, true);
       }

       /// <summary>
       /// 导出数据源到Excel
       /// </summary>
       /// <typeparam name="T"></typeparam>
       /// <param name="excelname"></param>
       /// <param name="title"></param>
       /// <param name="listData"></param>
       /// <param name="maplist"></param>
       /// <param name="dt"></param>
       static void ExportData<T>(string excelname, string title, IList<T> listData, List<ColumnMapping> maplist, DataTable dt)
       {
           // This overload expects dt to already hold a column for each mapping's DisplayName. It
           // skips any mapping whose MappingKey is null or empty, so that cell is left unset.
           foreach (var item in listData)
           {
               var row = dt.NewRow();
               foreach (var mapping in maplist)
               {
                   if (string.IsNullOrEmpty(mapping.MappingKey))
                   {
                       continue;
                   }
                   row[mapping.DisplayName] = PropertyHelper.GetProperty(item, mapping.ColumnName);
               }
               dt.Rows.Add(row);
           }
           ExcelHelper.Export(excelname, title, dt, true);
       }


       
    }
}
