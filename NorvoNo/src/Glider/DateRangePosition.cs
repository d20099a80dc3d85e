namespace NorvoNo.Glider
{
	// Whether a lower or upper bound of a range is being matched.
    public enum DateRangePosition
    {
        Start,
        End
    }
}
