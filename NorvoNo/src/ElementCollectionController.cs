/*
 * Abstract base requiring subclasses to implement cleanup, model loading and element loading.
 */
namespace NorvoNo
{
	public abstract class ElementCollectionController : ICleanable
	{
		public abstract void Cleanup ();
		public abstract void LoadModel ();
		public abstract void LoadElements ();
	}
}
