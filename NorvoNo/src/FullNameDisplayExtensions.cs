/*
 * Maps a full-name display order to its localized label. Unmapped values throw
 * NotImplementedException naming the value.
 */
using System;

namespace NorvoNo
{
	public static class FullNameDisplayExtensions
	{
		public static string ToLocalized ( this FullNameDisplay option )
		{
			switch ( option )
			{
				case FullNameDisplay.FirstLast: return ResourceName.FirstLast.ToLocalized ();
				case FullNameDisplay.LastFirst: return ResourceName.LastFirst.ToLocalized ();
				default: throw new NotImplementedException ( $"{option} is not localized" );
			}
		}
	}
}
