/*
 * A Json.NET converter that reads a number or numeric string into a nullable decimal and writes a
 * decimal as a string with exactly two decimals.
 */
using System;
using Newtonsoft.Json;


namespace Newtonsoft.Json.Converters
{
    public class Decimal2Convert : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            decimal? result = null;
            try
            {
                var val = reader.Value;
                if (val != null)
                {
                    // decimal.Parse uses the current culture. Text it rejects returns null instead
                    // of raising an error, and a JSON null also gives null.
                    result = decimal.Parse(val.ToString());
                }
            }
            catch (Exception)
            {
                return null;
            }

            return result;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (!(value is decimal))
            {
                throw new Exception("Unexpected value when converting date. Expected DateTime or DateTimeOffset, got {0}.");
            }

            var trueValue = (decimal)value;
            // f2 rounds to two places, for example 3.14159m becomes "3.14" and 5m becomes "5.00",
            // and the result is written as a JSON string.
            var valStr = trueValue.ToString("f2");
            writer.WriteValue(valStr);
        }
    }
}
