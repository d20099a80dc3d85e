/*
 * Helpers that read view models: whether the wrapped entity was created over a minute ago, which
 * object type a view model's class name maps to, and a comma-joined list of tag names from a
 * collection property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using NorvoNo.Reference;

namespace NorvoNo.ViewModels
{
	public static class ViewModelExtensions
	{
		public static bool NotJustCreated<T>(this T viewModel) where T : BaseViewModel, IViewModelWithEntity
		{
			var versionedEntity = viewModel.Object as IVersionedEntity;
			if (versionedEntity != null)
				return ((DateTime.UtcNow - versionedEntity.DATE_CREATED_UTC).TotalMinutes > 1);

			return true;
		}
		public static ObjectType GetObjectType(this BaseViewModel viewModel)
		{
			// "ContactViewModel", for example, becomes "Contact" before the lookup.
			return viewModel.GetType().Name.Replace("ViewModel", "").ToObjectType();
		}

		private static string ExtractTags(PropertyInfo prop, object obj)
		{
			// The collection's first generic argument must have a TAG_NAME property; null tag
			// names are skipped, and an empty or null collection gives null.
			var tagNameProperty = prop.PropertyType.GetGenericArguments()[0].GetProperty("TAG_NAME");
			var items = prop.GetValue(obj, null) as IEnumerable;
			if (items == null)
				return null;

			var tags = new List<string>();
			foreach (var item in items)
			{
				var tag = tagNameProperty.GetValue(item, null)?.ToString();
				if (tag != null)
					tags.Add(tag);
			}

			if (tags.Count == 0)
				return null;

			return string.Join(",", tags);
		}
	}
}
