/*
 * A view that also displays a settable, readable text string.
 */
using System;

namespace NorvoNo.UI
{
    public interface ITextLabel : IGenericView
    {
        String Text { get; set; }
    }
}
