namespace LansumCommon
{
    /// <summary>
    /// Reads database values from text.
    /// </summary>
    public static class DBTypeHelper
    {
        /// <summary>
        /// The number, or null when the text is not one.
        /// </summary>
        public static long? GetInt64(this string text)
        {
            long value;
            return long.TryParse(text, out value) ? value : (long?)null;
        }
    }
}
