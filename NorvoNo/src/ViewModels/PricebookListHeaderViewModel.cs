/*
 * Row model for a price book list; the bindings map RECORD_NAME, RECORD_ID and a field's
 * BOOLEAN_VALUE onto properties, and ToString yields the name.
 */
using NorvoNo.BL;
using NorvoNo.Glider;

namespace NorvoNo.ViewModels
{
	public class PricebookListHeaderViewModel : BaseViewModel
	{
		[ColumnBinding("RECORD_NAME")]
		public string RecordName { get; set; }

		[ColumnBinding("RECORD_ID")]
		public long RecordId { get; set; }

		[ColumnBinding(typeof(Field), "BOOLEAN_VALUE")]
		public bool IsStandard { get; set; }

		public override string ToString()
		{
			return RecordName;
		}
	}
}
