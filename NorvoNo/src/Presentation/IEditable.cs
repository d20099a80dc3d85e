/*
 * Raises an Edited event whose handler receives an IEditable.
 */
using System;

namespace NorvoNo.Presentation
{
    public interface IEditable
    {
        event Action<IEditable> Edited;
    }
}
