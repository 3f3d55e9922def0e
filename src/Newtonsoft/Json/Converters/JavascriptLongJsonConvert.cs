using System;
using System.Globalization;

namespace Newtonsoft.Json.Converters
{
    /// <summary>
    /// Writes a long as a string, so that JavaScript keeps every digit; reads it back from a
    /// string or a number.
    /// </summary>
    public class JavascriptLongJsonConvert : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return reader.Value == null ? null : (object)Convert.ToInt64(reader.Value, CultureInfo.InvariantCulture);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}
