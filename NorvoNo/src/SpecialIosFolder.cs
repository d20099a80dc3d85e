/*
 * Special iOS folders: Document, Library and Caches, with Document as zero.
 */
namespace NorvoNo
{
	public enum SpecialIosFolder 
	{
		Document,
		Library,
		Caches
	}
}
