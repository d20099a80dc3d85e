/*
 * Builds preset list screens by name: CreateWithName finds a public method of this class by
 * reflection, invokes it statically with the extra arguments and casts the result.
 */
using System;
using System.Reflection;
using NorvoNo.BL.Contracts;
using NorvoNo.ORM;

namespace NorvoNo.Screens
{
    public static class AlrivanPresetScreens
    {
		public static ListScreenViewModel<T> CreateWithName<T>(string name, params object[] additionalArgs) where T : class, IBusinessEntity, new()
        {
			var method = typeof(AlrivanPresetScreens).GetMethod(name);
			if(method == null)
			{
				throw new ArgumentException("Unknown preset screen " + name);
			}

			// If the named method returns a list screen for a different entity type, this cast
			// throws InvalidCastException.
			return (ListScreenViewModel<T>)method.Invoke(null, additionalArgs);
        }

		public static ListScreenViewModel<GlobalSearchListHeader> GlobalSearch()
        {
			return new GlobalSearchListScreenViewModel();
        }
    }
}
