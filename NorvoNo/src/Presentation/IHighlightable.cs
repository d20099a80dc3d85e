/*
 * Exposes settable text to highlight within an element.
 */
namespace NorvoNo.Presentation
{
	public interface IHighlightable
	{
	    string HighlightText { get; set; }
	}
}
