namespace NorvoNo.Glider
{
	/// <summary>
	/// Structure class
	/// Contains definition of single order by column
	/// </summary>
	public class OrderByOption
	{
		/// <summary>
		/// Column and Name are plain values kept for an order-by choice.
		/// </summary>
		public string Column { set; get; }
		public string Name { set; get; }
	}
}
