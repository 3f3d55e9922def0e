namespace LansumCommon
{
    /// <summary>
    /// One exported column: its header, the property it reads and its mapping key.
    /// </summary>
    public class ColumnMapping
    {
        public string DisplayName { get; set; }

        public string ColumnName { get; set; }

        public string MappingKey { get; set; }
    }
}
