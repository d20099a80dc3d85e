/*
 * Identifies a screen for equality and hashing. Entity edit and entity list screens match only
 * when both type and object name agree, while every other screen type matches on type alone.
 * Equals, the operators, GetHashCode and ToString all apply this same split.
 */
using System;
using System.Collections.Generic;

namespace NorvoNo.Shared.Droid
{
	public class ScreenTypeEntry : IEquatable<ScreenTypeEntry>
	{
		private static List<ScreenType> entityScreenTypes = new List<ScreenType>
		{
			ScreenType.EntityEditScreen,
			ScreenType.EntitiesScreen,
		};

		public ScreenType Type { get; set; }

		public string ObjectName { get; set; }

		public string SingularLabel { get; set; }

		public string PluralLabel { get; set; }

		public override bool Equals(object obj)
		{
			var other = obj as ScreenTypeEntry;
			return other != null && AreEqual(this, other);
		}

		public bool Equals(ScreenTypeEntry other)
		{
			return AreEqual(this, other);
		}

		private static bool AreEqual(ScreenTypeEntry a, ScreenTypeEntry b)
		{
			// Both entries must be entity types for the name to count; if only one is, their types
			// differ anyway.
			if (entityScreenTypes.Contains(a.Type) && entityScreenTypes.Contains(b.Type))
			{
				return a.Type == b.Type && a.ObjectName == b.ObjectName;
			}
			return a.Type == b.Type;
		}

		public static bool operator ==(ScreenTypeEntry a, ScreenTypeEntry b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}
			if ((object)a == null || (object)b == null)
			{
				return false;
			}
			return AreEqual(a, b);
		}

		public static bool operator !=(ScreenTypeEntry a, ScreenTypeEntry b)
		{
			return !(a == b);
		}

		public override int GetHashCode()
		{
			// The hash includes ObjectName only for entity screen types, matching Equals.
			int hash = 13 * 7;
			// The enum is hashed through its name string.
			hash = (hash + Type.ToString().GetHashCode()) * 7;
			if (!entityScreenTypes.Contains(Type))
			{
				return hash;
			}
			// A null ObjectName makes the sum null, so such entries hash to 0.
			return (hash + ObjectName?.GetHashCode()) ?? 0;
		}

		public override string ToString()
		{
			if (entityScreenTypes.Contains(Type))
			{
				return $"Command: {Type}, ObjectName: '{ObjectName}'";
			}
			return Type.ToString();
		}
	}
}
