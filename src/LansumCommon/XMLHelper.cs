using System.IO;
using System.Xml.Serialization;

namespace LansumCommon
{
    /// <summary>
    /// XML through XmlSerializer, for the object's runtime type.
    /// </summary>
    public static class XMLHelper
    {
        public static string SerializeToString(object obj)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(obj.GetType()).Serialize(writer, obj);
                return writer.ToString();
            }
        }
    }
}
