using System;
using System.Collections.Generic;
using System.Globalization;

namespace LansumCommon
{
    public static class TypeHelper
    {
        /// <summary>
        /// Reads the text as a comma-separated list of values of T; parts that are not such a value
        /// are left out, so a text with none gives an empty array.
        /// </summary>
        public static T[] GetArr<T>(this string text)
        {
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            List<T> list = new List<T>();
            foreach (string part in (text ?? "").Split(','))
            {
                try
                {
                    list.Add((T)Convert.ChangeType(part.Trim(), type, CultureInfo.InvariantCulture));
                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }
            }
            return list.ToArray();
        }
    }
}
