namespace Newtonsoft.Json.Converters
{
    /// <summary>
    /// Writes a date and time as "yyyy-MM-dd HH:mm:ss" and reads it back.
    /// </summary>
    public class DateTimeJsonConvert : IsoDateTimeConverter
    {
        public DateTimeJsonConvert()
        {
            DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        }
    }
}
