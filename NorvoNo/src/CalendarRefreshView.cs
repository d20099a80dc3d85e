/*
 * A RefreshView subclass that adds no members and keeps all base behavior.
 */
namespace NorvoNo
{
    using CSharpForMarkup;
    using Xamarin.Forms;

    using static CSharpForMarkup.XamarinFormsMarkupExtensions;

    public class CalendarRefreshView: RefreshView
    {
        public CalendarRefreshView ()
        {
        }
    }
}
