/*
 * Single-line Entry subclass that adds no behaviour of its own.
 */
using Xamarin.Forms;

namespace NorvoNo
{
    public class TextAreaView : Entry
    {
        public TextAreaView()
        {
        }
    }
}
