using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
	/// <summary>
	/// Content view cell allowing to add new entity. See ListView template
	/// (CustomCellTemplate/CustomCellRecognizerTemplateSelector)
	/// </summary>
	public class AddNewCell : TextCell
	{
		public AddNewCell()
		{
			Text = ResourceName.New.ToLocalized();
			TextColor = PresentationTheme.CustomAppTheme.AccentColor;
		}

        /// <summary>
        /// Binds Text twice so the caption is rebuilt when either NewEntityCaption or SearchQuery
        /// changes; in Xamarin.Forms the second Bind on the same property replaces the first.
        /// </summary>
        public void BindAlrivanListView()
		{
			#region Markup

			this
				.Bind<TextCell, string, string>(
					TextProperty,
					nameof(AlrivanListView.NewEntityCaption),
					convert: ConvertText);

			this
				.Bind<TextCell, string, string>(
					TextProperty,
					nameof(AlrivanListView.SearchQuery),
					convert: ConvertText);

			#endregion
		}

		/// <summary>
		/// Ignores the bound value and reads both properties from the context, e.g. caption "New
		/// contact" and query "Ann" give: New contact "Ann".
		/// </summary>
		string ConvertText (string entityCaption)
		{
			if (BindingContext is AlrivanListView listView)
				return $"{listView.NewEntityCaption} \"{listView.SearchQuery}\"";

			// Without an AlrivanListView context the cell shows the plain localized "New" text set
			// in the constructor.
			return ResourceName.New.ToLocalized();

		}
    }
}
