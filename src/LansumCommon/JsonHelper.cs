using Newtonsoft.Json;

namespace LansumCommon.Json
{
    /// <summary>
    /// JSON through Json.NET; the converters and ignores set on the properties apply.
    /// </summary>
    public static class JsonHelper
    {
        public static string SerializeToString(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
