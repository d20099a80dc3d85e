/*
 * Holds a dialog id that only subclasses can set, and a writable result.
 */
namespace NorvoNo
{
	public class DialogConfiguration
	{
		public DialogId Id { get; protected set; }

		public DialogResult Result { get; set; }
	}
}
