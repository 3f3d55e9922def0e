namespace LansumCommon
{
    /// <summary>
    /// Reads a public property by its name.
    /// </summary>
    public static class PropertyHelper
    {
        public static object GetProperty(object obj, string name)
        {
            return obj.GetType().GetProperty(name).GetValue(obj, null);
        }

        public static T GetProperty<T>(object obj, string name)
        {
            return (T)GetProperty(obj, name);
        }
    }
}
