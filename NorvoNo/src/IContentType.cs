/*
 * Exposes a single settable ContentType string property.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public interface IContentType
    {
        string ContentType { get; set; }
    }
}
