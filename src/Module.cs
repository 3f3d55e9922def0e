/*
 * Describes a menu and permission tree that is read from or written to XML. Each Module holds its
 * id, name, path, navigation id, icon and two flags as XML attributes. It nests its child modules
 * as repeated Module elements placed directly inside it, with no wrapper element, and it lists its
 * operations the same way.
 */
using System.Collections.Generic;

namespace WelveNix.DBModel
{
/// <summary>
/// Parent is excluded from XML, so a tree built by XmlSerializer has no Parent links until code
/// sets them by walking SubList.
/// </summary>
public class Module
    {
         /// <summary>
         /// 模块id
         /// </summary>
         [System.Xml.Serialization.XmlAttribute]
        public string ModuleId { get; set; }

         

         /// <summary>
         /// 模块名称
         /// </summary>
         [System.Xml.Serialization.XmlAttribute]
          
        public string ModuleName { get; set; }

         

         /// <summary>
         /// 模块相对路径
         /// </summary>
         [System.Xml.Serialization.XmlAttribute]
          
        public string ModulePath { get; set; }

         

         /// <summary>
         /// 导航栏id
         /// </summary>
         [System.Xml.Serialization.XmlAttribute]
          
        public string NavId { get; set; }

         

         /// <summary>
         /// 图标class
         /// </summary>
         [System.Xml.Serialization.XmlAttribute]
          
        public string icon { get; set; }

         

         /// <summary>
         /// 子级菜单
         /// </summary>
         [System.Xml.Serialization.XmlElement("Module")]
        public List<Module> SubList { get; set; }


         /// <summary>
         /// 父级菜单
         /// </summary>
         [System.Xml.Serialization.XmlIgnore]
         
        public Module Parent { get; set; }

         

         /// <summary>
         /// 是否禁止从文件更新
         /// </summary>
         [System.Xml.Serialization.XmlAttribute]
          
        public bool IsDeniedUpdateFromFile { get; set; }

         

         /// <summary>
         /// 是否在权限树中显示
         /// </summary>
         [System.Xml.Serialization.XmlAttribute]
          
        public bool IsDeniedShowInTree { get; set; }

         

         /// <summary>
         /// 当前菜单的操作列表
         /// </summary>
         [System.Xml.Serialization.XmlElement]
        public List<ModuleOperate> OperateList { get; set; }
    }


/// <summary>
/// One operation under a module, written as four attributes. Because OperateList has XmlElement
/// with no name, each operation appears as an OperateList element directly inside its Module.
/// </summary>
public class ModuleOperate
    {
        



         /// <summary>
         /// 操作id
         /// </summary>
         [System.Xml.Serialization.XmlAttribute]
          
        public string OperateId { get; set; }

         

         /// <summary>
         /// 操作代码
         /// </summary>
         [System.Xml.Serialization.XmlAttribute]
          
        public string OperateCode { get; set; }

         

         /// <summary>
         /// 操作名称
         /// </summary>
         [System.Xml.Serialization.XmlAttribute]
          
        public string OperateName { get; set; }

         

         /// <summary>
         /// 操作路径
         /// </summary>
         [System.Xml.Serialization.XmlAttribute]
          
        public string OperatePath { get; set; }
    }
}
