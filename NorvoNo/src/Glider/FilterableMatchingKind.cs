namespace NorvoNo.Glider
{
    /// <summary>
    /// How a filterable property is matched: Auto by its value type, Enumeration by its lookup values.
    /// </summary>
    public enum FilterableMatchingKind
    {
        Auto = 0,
        Enumeration = 1
    }
}
