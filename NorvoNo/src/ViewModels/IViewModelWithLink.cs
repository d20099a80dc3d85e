/*
 * View model carrying a settable link to a related record.
 */
using NorvoNo.BL.Contracts;

namespace NorvoNo.ViewModels
{
    public interface IViewModelWithLink
    {
        RelatedObject LinkedRecord { set; get; }
    }
}
