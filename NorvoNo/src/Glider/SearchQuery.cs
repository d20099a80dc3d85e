/*
 * Holds the text of a search query. IsEmpty and QueryEquals treat null and empty text as the same
 * value.
 */
namespace NorvoNo.Glider
{
	/// <summary>
	/// Object to hold data of search query
	/// </summary>
	public class SearchQuery : ISearchQuery
	{
		private string text;

		public SearchQuery()
		{ }

		public SearchQuery(string text)
		{
			this.Text = text;
		}

		public string Text 
		{
			get => this.text;
			set => this.text = value;
		}

		public bool IsEmpty
		{
			get
      {
        return string.IsNullOrEmpty(Text);
			}
		}

		/// <summary>
		/// Two empty or null texts are equal. Any other pair is compared with ordinal,
		/// case-sensitive string equality.
		/// </summary>
		public bool QueryEquals(SearchQuery query)
		{
      if (string.IsNullOrEmpty(query.Text) && string.IsNullOrEmpty(this.Text))
      {
        return true;
      }

			if (query.Text != this.Text)
			{
        return false;
			}

			return true;
		}
	}
}
