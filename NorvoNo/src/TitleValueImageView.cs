/*
 * A grid row with the title over the value in a stretching left column and a 30x30 image that
 * spans both rows in an auto-width right column. Setting Value calls the virtual OnValueChanged
 * hook so subclasses can react, while Title and ImageSource write straight through.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using CSharpForMarkup;

namespace NorvoNo
{
	public class TitleValueImageView : EntityRenderItemView
	{
		enum Row { Top, Bottom }
		enum Col { Left, Right }
		Label titleLabel;
		Label valueLabel;
		Image imageView;
		public TitleValueImageView()
		{
			// The star left column takes whatever width the auto-sized image column leaves.
			var grid = (new Grid
			{

				RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<Row, GridLength> {
				   { Row.Top, GridLength.Auto },
				   { Row.Bottom, GridLength.Auto } }),
				ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<Col, GridLength> {
					{ Col.Left, GridLength.Star },
					{ Col.Right, GridLength.Auto } }),
				Children ={
					new Label{
						TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
					}.Font(size:14).Row(Row.Top).Col(Col.Left).Assign(out titleLabel),

					new Label{
						TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
					}.Font(size:14).Row(Row.Bottom).Col(Col.Left).Assign(out valueLabel),

					new Image {}.Width(30).Height(30).Row(Row.Top).Col(Col.Right).RowSpan(2).Assign(out imageView),
				}
			});

			Content = grid.PaddingsForDetailView();
		}

		public string Title
		{
			get => titleLabel.Text;
			set => titleLabel.Text = value;
		}

		public string Value
		{
			get => valueLabel.Text;
			set
			{
				valueLabel.Text = value;
				OnValueChanged();
			}
		}

		public ImageSource ImageSource
		{
			get => imageView.Source;
			set => imageView.Source = value;
		}

		/// <summary>
		/// Runs after the label text is set, so an override reads the new Value; by default it does
		/// nothing.
		/// </summary>
		protected virtual void OnValueChanged()
		{
		}

		/// <summary>
		/// Exposed so callers can attach gestures to the image or restyle it.
		/// </summary>
		public View ImageView => imageView;
	}
}
