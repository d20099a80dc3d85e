namespace NorvoNo.Presentation
{
    /// <summary>
    /// NOTE: keep this in sync between iOS and Android
    /// </summary>
    public enum PresetColor
    {
        /// <summary>
        /// The numeric values are fixed so both platforms map each value to the same color.
        /// </summary>
        Clear = 0,
        Highlight1 = 1,
        Highlight2 = 2,
        Highlight3 = 3,
        Highlight4 = 4,
        Highlight5 = 5,
        Highlight6 = 6,
        Highlight7 = 7,
        Highlight8 = 8,
        Highlight9 = 9,
        Highlight10 = 10,

        /// <summary>
        /// Aliases that mark the range ends, so code can loop from HighlightFirst to HighlightLast
        /// inclusive, ten colors.
        /// </summary>
        HighlightFirst = Highlight1,
        HighlightLast = Highlight10
    }
}
