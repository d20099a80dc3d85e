/*
 * Eleven match operators covering equality, ordering, containment, prefix and emptiness tests;
 * Equals is zero.
 */
namespace NorvoNo.Glider
{
    public enum MatchOperation
    {
        Equals,
        NotEquals,
        Less,
        LessOrEqual,
        Greater,
        GreaterOrEqual,
        Contains,
        DoesNotContain,
        StartsWith,
        Empty,
        NotEmpty
    }
}
