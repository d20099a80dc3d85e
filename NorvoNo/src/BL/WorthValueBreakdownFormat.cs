/*
 * Selects long or short formatting; Long is zero, the default value.
 */
using System.Linq.Expressions;

namespace NorvoNo.BL
{
    public enum WorthValueBreakdownFormat
    {
        Long,
        Short,
    }
}
