/*
 * Seals the Offset and Size overrides, which return the base values, so subclasses cannot change
 * them.
 */
namespace Com.Coremedia.Iso.Boxes.Sampleentry{
	public abstract partial class AbstractSampleEntry {
	public override sealed long Offset {
		get {
			return base.Offset;
		}
	}

	public override sealed long Size {
		get {
			return base.Size;
		}
	}
	}
}
