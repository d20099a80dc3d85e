namespace NorvoNo.Glider
{
	/// <summary>
	/// Maps list positions to alphabetical sections for a fast-scroll index.
	/// </summary>
	public interface IListIndexer
	{
		/// <summary>
		/// Gets the alphanumeric sections that are available for the given list.
		/// This is analagous to section titles for a table-view
		/// </summary>
		string[] SectionTitles { get; }

		/// <summary>
		/// Gets the index of the first items in a given section.
		/// </summary>
		/// <param name="section">The index of the section to query</param>
		/// <returns>The zero-indexed of the first item in the section</returns>
		int GetFirstIndexForSection(int section);

		/// <summary>
		/// Gets the section for a given index in a list.
		/// </summary>
		/// <param name="index">The zero-indexed item in the list</param>
		/// <returns>The zero-indexed section that the item lives in.</returns>
		int GetSectionForIndex(int index);

		/// <summary>
		/// Gets whether the list is indexed or not
		/// </summary>
		bool IsIndexed { get; }

		/// <summary>
		/// Reset clears the index; Index builds it again.
		/// </summary>
		void Reset();

        void Index();
	}
}
