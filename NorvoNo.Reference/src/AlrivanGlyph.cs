/*
 * Single-character string constants for glyphs; all but the bullet are Unicode private use
 * characters, so how they look depends on the font.
 */
namespace NorvoNo.Reference
{
	public static class AlrivanGlyph
	{
		public const string Link = "\ue911";
		public const string Category = "\ue912";
		public const string Following = "\ue90c";
		public const string NotFollowing = "\ue90d";
		public const string Tag = "\ue910";
		public const string QuestionMark = "\uf059";
		public const string Bullet = "\u2022";
		public const string LeftIndicator = "\uf104";
		public const string RightIndicator = "\uf105";
	}
}
