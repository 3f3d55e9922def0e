namespace Newtonsoft.Json.Converters
{
    /// <summary>
    /// Writes the date alone as "yyyy-MM-dd" and reads it back.
    /// </summary>
    public class DateJsonConvert : IsoDateTimeConverter
    {
        public DateJsonConvert()
        {
            DateTimeFormat = "yyyy-MM-dd";
        }
    }
}
