/*
 * Holds the image and style for a run of text, with copy methods so that a range's attributes can
 * be changed without changing the range it was copied from.
 */
namespace NorvoNo.Presentation
{
    public class TextAttributes
    {
        public IImageResourceId Image { get; set; }
        public TextStyle Style { get; set; }

        public TextAttributes Copy()
        {
            return new TextAttributes()
            {
                Image = Image,
                Style = Style,
            };
        }
    }

    public class TextRangeStyle
    {
        public string Text { get; set; }
        public TextAttributes Attributes { get; set; } = new TextAttributes();

        public TextRangeStyle Copy()
        {
            // Giving the copy its own attributes object keeps the two ranges from sharing one.
            return new TextRangeStyle()
            {
                Text = Text,
                Attributes = Attributes.Copy(),
            };
        }
    }
}
