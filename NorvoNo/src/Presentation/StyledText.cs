/*
 * Represents text as a list of styled ranges and builds it incrementally. StyledText derives its
 * plain Text from Ranges on every read, wrapping Quoted and Quote ranges in single quotes, and
 * converts implicitly to and from string. StyledTextBuilder appends text, styled text or image
 * ranges into one StyledText instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace NorvoNo.Presentation
{
	public class StyledText
	{
		/// <summary>
		/// Text is computed, not stored, so JSON carries only Ranges.
		/// </summary>
		[JsonIgnore]
		public string Text => GetUnstyled();

		public List<TextRangeStyle> Ranges { get; set; } = new List<TextRangeStyle>();

		/// <summary>
		/// Each read returns a new instance, so callers cannot alter a shared empty value.
		/// </summary>
		public static StyledText Empty => new StyledText();

		private string GetUnstyled()
		{
			if (Ranges == null)
			{
				return string.Empty;
			}

			var builder = new StringBuilder();

			foreach (var range in Ranges)
			{
				var text = range.Text;
				var style = range.Attributes.Style;

				switch (style)
				{
					case TextStyle.Quoted:
					case TextStyle.Quote:
						builder.Append("'");
						builder.Append(text);
						builder.Append("'");
						break;

					default:
						builder.Append(text);
						break;
				}
			}

			return builder.ToString();
		}

		public override string ToString() => Text;

		public static implicit operator StyledText(string text) => text?.ToStyled(TextStyle.None);

		public static implicit operator string(StyledText styledText) => styledText?.Text;
	}

	public class StyledTextBuilder
	{
		private StyledText styledText = new StyledText();
		/// <summary>
		/// Returns the builder's own instance, so later Appends also change it.
		/// </summary>
		public StyledText Text => styledText;

		public StyledTextBuilder Append(string text)
		{
			styledText.Ranges.Add(new TextRangeStyle { Text = text });
			return this;
		}

		public StyledTextBuilder Append(string text, TextStyle style)
		{
			styledText.Ranges.Add(new TextRangeStyle { Text = text, Attributes = new TextAttributes { Style = style } });
			return this;
		}

		public StyledTextBuilder Append(StyledText text)
		{
			// Adds the result of Copy for each range rather than the source ranges themselves.
			styledText.Ranges.AddRange(text.Ranges.Select(x => x.Copy()));
			return this;
		}

		public StyledTextBuilder Append(IImageResourceId image)
		{
			styledText.Ranges.Add(new TextRangeStyle { Attributes = new TextAttributes { Image = image } });
			return this;
		}

		public bool IsEmpty => styledText.Ranges.Count == 0;
	}
}
