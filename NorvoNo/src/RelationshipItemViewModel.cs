/*
 * Pairs a relationship with a direction. TextId forms a key such as "42_Forward", using 0 when no
 * relationship is set. ToString gives the FORWARD text for Forward and REVERSE otherwise.
 */
using NorvoNo.BL;

namespace NorvoNo
{
	public class RelationshipItemViewModel
	{
		public Relationship Relationship { get; set; }
		public RelationshipDirection RelationshipDirection { get; set; }
		public string TextId => $"{Relationship?.ID ?? 0}_{RelationshipDirection}";
		public override string ToString()
		{
			return RelationshipDirection == RelationshipDirection.Forward ? Relationship?.FORWARD : Relationship?.REVERSE;
		}
	}
}
