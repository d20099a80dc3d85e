/*
 * Field update phase: Initialize, which is zero and the default, or Update.
 */
namespace NorvoNo.Presentation
{
	public enum FieldUpdateState
	{
		Initialize,
		Update,
	}
}
