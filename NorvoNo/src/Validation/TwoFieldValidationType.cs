namespace NorvoNo.Validation
{
    /// <summary>
    /// Rules that tie two fields together, where one field becomes required once the other has a
    /// value.
    /// </summary>
    public enum TwoFieldValidationType
    {
        /// <summary>
        /// If value1 is nonempty, then value2 is required
        /// </summary>
        Value1RequiredIfValue2Specified,
        /// <summary>
        /// If value2 is nonempty, then value1 is required.
        /// </summary>
        Value2RequiredIfValue1Specified
    }
}
