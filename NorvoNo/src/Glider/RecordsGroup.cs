/*
 * Holds a group's title, its record count and an optional numeric value.
 */
namespace NorvoNo.Glider
{
	public class RecordsGroup
	{
		public string Title { set; get; }
		public int Count { get; set; }
		public long? LongValue { get; set; }
	}
}
