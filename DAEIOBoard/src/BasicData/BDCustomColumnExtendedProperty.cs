namespace CydeDor.BasicData
{
    /// <summary>
    /// An extended property of a custom column (a row of GetCustomColumnExtendedProperties): a name and its value as text.
    /// </summary>
    public class BDCustomColumnExtendedProperty
    {
        public int CustomColumnExtendedPropertySys { get; set; }
        public int CustomColumnSys { get; set; }
        public int OrganizationSys { get; set; }
        public string PropertyName { get; set; }
        public string PropertyValue { get; set; }
    }
}
