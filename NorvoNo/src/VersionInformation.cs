/*
 * Parses a packed numeric version code into Major, Minor, Patch and Build, or takes the four parts
 * directly.
 */
using System;
using System.Text.RegularExpressions;

namespace NorvoNo
{
	public class VersionInformation : IVersionInformation
	{
		public VersionInformation ( string apiClientVersionCode )
		{
			if ( apiClientVersionCode == null )
				throw new ArgumentNullException ( nameof ( apiClientVersionCode ) );

			if ( apiClientVersionCode.Trim ().Length < 7 || !Regex.IsMatch ( apiClientVersionCode, @"\d+" ) )
				throw new ArgumentException ( "Invalid version.", nameof ( apiClientVersionCode ) );

			var start = 0;
			// The last six characters hold Minor, Patch and Build as two digits each, so Major is
			// everything before them. Example: "1020304" gives end 0, so Major is 1, then "02",
			// "03" and "04" give 2, 3 and 4.
			var end = apiClientVersionCode.Length - 6 - 1;

			Major = NextVersionPiece ( apiClientVersionCode, ref start, ref end );
			Minor = NextVersionPiece ( apiClientVersionCode, ref start, ref end );
			Patch = NextVersionPiece ( apiClientVersionCode, ref start, ref end );
			Build = NextVersionPiece ( apiClientVersionCode, ref start, ref end );
		}

		private int NextVersionPiece ( string apiClientVersionCode, ref int start, ref int end )
		{
			// int.Parse throws FormatException on any non-digit piece, because the regex above
			// only requires one digit somewhere in the string.
			var part = int.Parse ( apiClientVersionCode.Substring ( start, end - start + 1 ) );
			start = end + 1;
			end = start + 1; // Every part after the first uses 2 chars
			return part;
		}

		/// <summary>
		/// D7 pads to seven digits so short codes still parse: 5 becomes "0000005", giving 0.0.0.5.
		/// </summary>
		public VersionInformation ( int numericVersionCode ) : this ( numericVersionCode.ToString ( "D7" ) )
		{
		}

		public VersionInformation ( long numericVersionCode ) : this ( numericVersionCode.ToString ( "D7" ) )
		{
		}

		public VersionInformation ( int major, int minor, int patch, int build )
		{
			Major = major;
			Minor = minor;
			Patch = patch;
			Build = build;
		}

		#region IVersionInformation

		public int Major { get; private set; }

		public int Minor { get; private set; }

		public int Patch { get; private set; }

		public int Build { get; private set; }

		#endregion
	}
}
