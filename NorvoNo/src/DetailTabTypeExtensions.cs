/*
 * Maps each detail tab type to its localized display name through the matching resource entry.
 */
using System;

using NorvoNo.Reference;

namespace NorvoNo
{
	public static class DetailTabTypeExtensions
	{
		public static string ToLocalized ( this DetailTabType detailTabType )
		{
			switch ( detailTabType )
			{
				case DetailTabType.Overview: return ResourceName.Overview.ToLocalized ();
				case DetailTabType.Details: return ResourceName.Details.ToLocalized ();
				case DetailTabType.Messages: return ResourceName.Messages.ToLocalized ();
				case DetailTabType.LinkedObjects: return ResourceName.LinkedObjects.ToLocalized ();
				// Any other value throws, so a new DetailTabType needs a case here.
				default: throw new NotImplementedException ();
			}
		}
	}
}
