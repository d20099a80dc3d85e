/*
 * Computes and applies property-level differences between two versions of an object through
 * reflection. Build compares each scalar property. For each IList property it matches child
 * entities by IEntityId keys and emits Change, Add and Remove items, sorted by property name and
 * then by child property name. Apply(object, RecordDiff) replays those items onto a record and
 * converts long values for int, short and double properties. Apply(RecordDiff, RecordDiff) folds
 * one diff into another. Both steps read property lists from a lock-guarded static cache, which
 * leaves out DiffIgnore-marked properties and keeps list properties apart from scalar ones.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Linq.Expressions;

namespace NorvoNo.Glider
{
  using BL.Contracts;

  public static class RecordDiffBuilder
  {
    /// <summary>
    /// Splits a type's properties into scalar and IList properties so that Build and Apply can
    /// treat them differently.
    /// </summary>
    private class RecordTypeCache
    {
      public List<PropertyInfo> RegularProperties { get; set; } = new List<PropertyInfo>();


      public List<PropertyInfo> ListProperties { get; set; } = new List<PropertyInfo>();

      public PropertyInfo FindProperty(string name)
      {
        // Scalar properties are searched before list properties; the first name that matches wins.
        return
          this.RegularProperties.FirstOrDefault(item => item.Name == name) ?? this.ListProperties.FirstOrDefault(item => item.Name == name);
      }
    }

    /// <summary>
    /// Keyed by the assembly-qualified type name, so each type has its own cache entry.
    /// </summary>
    private static Dictionary<string, RecordTypeCache> typeCache = new Dictionary<string, RecordTypeCache>();

    /// <summary>
    /// Properties come from baseVersion's runtime type and are read from newVersion through the
    /// same PropertyInfo objects, so newVersion must be that type or derive from it.
    /// </summary>
    public static RecordDiff Build(object baseVersion, object newVersion)
    {
      var diff = new RecordDiff();
      var cache = GetTypeCache(baseVersion.GetType());
      foreach (var property in cache.RegularProperties)
      {
        object valueForNew;
        if (IsPropertyDifferent(property, baseVersion, newVersion, out valueForNew))
        {
          diff.Items.Add(new RecordPropertyDiff
          {
            Kind = DiffKind.Change,
            PropertyName = property.Name,
            Value = valueForNew
          });
        }
      }
      foreach (var property in cache.ListProperties)
      {
        // A null list on either side is handled by AddListDiff as an empty list.
        AddListDiff(diff, property.Name, (IList)property.GetValue(baseVersion), (IList)property.GetValue(newVersion));
      }
      // OrderBy and ThenBy are stable, so items with the same names keep the order they were added
      // in.
      diff.Items = diff.Items.OrderBy(item => item.PropertyName).ThenBy(item => item.ChildPropertyName).ToList();
      return diff;
    }

    /// <summary>
    /// The first pass over base emits a Remove for each child whose key is missing from newList and
    /// emits child property changes for the rest. The second pass emits an Add for each new child
    /// with no base counterpart. Example: base [1, 2] and new [2 (changed), 3] give Remove 1,
    /// Change entries for 2, and Add 3.
    /// </summary>
    private static void AddListDiff(RecordDiff diff, string listPropertyName, IList baseList, IList newList)
    {
      var processedBaseEntities = new List<IEntityId>();

      if (baseList != null)
      {
        foreach (object basseEntity in baseList)
        {
          ValidateEntityType(basseEntity);
          IEntityId baseEntityItem = (IEntityId)basseEntity;

          var newItem = FindItem(newList, baseEntityItem);
          if (newItem == null)
          {
            diff.Items.Add(new RecordPropertyDiff
            {
              Kind = DiffKind.Remove,
              PropertyName = listPropertyName,
              ChildMasterKey = baseEntityItem.EntityId,
              ChildMasterTextKey = baseEntityItem.EntityTextId
            });
          }
          else
          {
            AddChildDiff(diff, listPropertyName, baseEntityItem, newItem);
          }
          // Every base child is recorded, removed or not, so the second pass flags only children
          // that are absent from base.
          processedBaseEntities.Add(baseEntityItem);
        }
      }

      if (newList != null)
      {
        foreach (object newEntity in newList)
        {
          ValidateEntityType(newEntity);
          IEntityId newEntityItem = (IEntityId)newEntity;

          var item = processedBaseEntities.FirstOrDefault(item1 => item1.SameEntity(newEntityItem));
          if (item == null)
          {
            diff.Items.Add(new RecordPropertyDiff
            {
              Kind = DiffKind.Add,
              PropertyName = listPropertyName,
              ChildMasterKey = newEntityItem.EntityId,
              ChildMasterTextKey = newEntityItem.EntityTextId,
              Value = newEntity
            });
          }
        }
      }
    }

    private static void ValidateEntityType(object entity)
    {
      if (false == entity is IEntityId)
      {
        throw new ArgumentException($"Type {entity.GetType().Name} needs to implement IEntityId interface");
      }
    }

    /// <summary>
    /// Only the scalar properties of the child are compared, so lists nested inside a child are not
    /// diffed. The entries are keyed by the base child's keys.
    /// </summary>
    private static void AddChildDiff(RecordDiff diff, string listPropertyName, IEntityId baseChild, object newChild)
    {
      var cache = GetTypeCache(baseChild.GetType());
      foreach (var property in cache.RegularProperties)
      {
        object valueForNew;
        if (IsPropertyDifferent(property, baseChild, newChild, out valueForNew))
        {
          diff.Items.Add(new RecordPropertyDiff
          {
            Kind = DiffKind.Change,
            PropertyName = listPropertyName,
            ChildMasterKey = baseChild.EntityId,
            ChildMasterTextKey = baseChild.EntityTextId,
            ChildPropertyName = property.Name,
            Value = valueForNew
          });
        }
      }
    }

    /// <summary>
    /// Uses Equals on the boxed values. Two boxed 5s are equal, but distinct reference-type
    /// instances without an Equals override count as different. Null against a value is a change,
    /// and null against null is not.
    /// </summary>
    private static bool IsPropertyDifferent(PropertyInfo property, object baseItem, object newItem, out object newValue)
    {
      object oldValue = property.GetValue(baseItem);
      newValue = property.GetValue(newItem);
      bool isPropertyDifferent = false;
      if (oldValue != null && newValue != null)
      {
        isPropertyDifferent = !oldValue.Equals(newValue);
      }
      else if (oldValue != null || newValue != null)
      {
        isPropertyDifferent = true;
      }
      return isPropertyDifferent;
    }

    static object FindItem(IList list, IEntityId itemToFind)
    {
      return FindItem(list, itemToFind.EntityId, itemToFind.EntityTextId);
    }

    /// <summary>
    /// Returns the first item whose keys match by the SameEntity rules, or null when the list is
    /// null or has no match. Every item that is scanned must implement IEntityId.
    /// </summary>
    static object FindItem(IList list, long? longKey, string textKey)
    {
      if (list == null)
      {
        return null;
      }

      foreach (var item in list)
      {
        ValidateEntityType(item);

        var entityItem = item as IEntityId;
        if (entityItem.SameEntity(longKey, textKey))
        {
          return entityItem;
        }
      }
      return null;
    }

    /// <summary>
    /// Items whose PropertyName the record's type doesn't have are skipped silently. With
    /// skipChildAdditions, Add items are ignored and don't create a missing list.
    /// </summary>
    public static void Apply(object record, RecordDiff diff, bool skipChildAdditions = false)
    {
      var recordCache = GetTypeCache(record.GetType());
      foreach (var recordDiff in diff.Items)
      {
        var property = recordCache.FindProperty(recordDiff.PropertyName);
        if (property == null)
        {
          continue;
        }

        IList list = null;
        Type listType = null;
        // A child key or a child addition marks the item as targeting a list; a null list is created
        // on demand so Add can insert into it.
        if (recordDiff.ChildMasterKey != null || recordDiff.ChildMasterTextKey != null || (recordDiff.Kind == DiffKind.Add && !skipChildAdditions))
        {
          list = (IList)property.GetValue(record);
          listType = property.PropertyType;
          if (list == null)
          {
            // Activator needs the property's declared type to have a public parameterless
            // constructor. The generic-type check runs only after the list has been created and
            // assigned.
            list = (IList)Activator.CreateInstance(listType);
            property.SetValue(record, list);
          }

          if (!listType.IsGenericType)
          {
            throw new ArgumentException($"Property {recordDiff.PropertyName} is expected to be List<T>");
          }
        }

        switch (recordDiff.Kind)
        {
          case DiffKind.Change:
            if (recordDiff.ChildMasterKey != null || recordDiff.ChildMasterTextKey != null)
            {
              object itemToUpdate = FindItem(list, recordDiff.ChildMasterKey, recordDiff.ChildMasterTextKey);
              if (itemToUpdate == null)
              {
                // A child Change whose key no longer exists in the list throws instead of being
                // skipped.
                throw new ArgumentException($"Unable to find item in {recordDiff.PropertyName} with key {recordDiff.ChildMasterKey  ?? recordDiff.ChildMasterTextKey as object}");
              }

              var childProperty = GetTypeCache(itemToUpdate.GetType()).FindProperty(recordDiff.ChildPropertyName);
              if (childProperty == null)
              {
                throw new ArgumentException($"Type {itemToUpdate.GetType().Name} does not have property {recordDiff.ChildPropertyName}");
              }
              CopyDiffValue(childProperty, itemToUpdate, recordDiff.Value);
            }
            else
            {
              CopyDiffValue(property, record, recordDiff.Value);
            }
            break;

          case DiffKind.Add:
            if (!skipChildAdditions)
            {
              // The object carried in Value is inserted itself; from Build, that is the child
              // instance from the new version.
              list.Add(recordDiff.Value);
            }
            break;

          case DiffKind.Remove:
            var item = FindItem(list, recordDiff.ChildMasterKey, recordDiff.ChildMasterTextKey);
            list.Remove(item);
            break;
        }
      }
    }

    /// <summary>
    /// Stored long values are narrowed to int, int?, short or short? and widened to double or double?
    /// here. Example:
    /// 5L into a short property becomes (short)5.
    /// </summary>
    private static void CopyDiffValue(PropertyInfo property, object item, object diffValue)
    {
      if (diffValue == null)
      {
        property.SetValue(item, diffValue);
        return;
      }

      Type propertyType = property.PropertyType;
      // Any other pairing of property type and value type falls through to a plain SetValue at the
      // end.
      if ((propertyType == typeof(int) || propertyType == typeof(int?)) && diffValue.GetType() == typeof(long))
      {
        property.SetValue(item, (int)(long)diffValue);
        return;
      }

      if ((propertyType == typeof(short) || propertyType == typeof(short?)))
      {
        if (diffValue.GetType() == typeof(long))
        {
          property.SetValue(item, (short)(long)diffValue);
          return;
        }
      }

      if ((propertyType == typeof(double) || propertyType == typeof(double?)))
      {
        if (diffValue.GetType() == typeof(long))
        {
          property.SetValue(item, (double)(long)diffValue);
          return;
        }
      }

      property.SetValue(item, diffValue);
    }

    /// <summary>
    /// Folds source into target: a matching Change only overwrites the value, an Add is appended as
    /// is, and a Remove drops every target item for that list and child key before being appended.
    /// </summary>
    public static void Apply(RecordDiff target, RecordDiff source)
    {
      foreach (var sourcePropertyDiff in source.Items)
      {
        switch (sourcePropertyDiff.Kind)
        {
          case DiffKind.Change:
            // Kind is not part of the match; a Change matches on property name, child property
            // name and both child keys.
            var itemToModify = target.Items.FirstOrDefault(item => item.PropertyName == sourcePropertyDiff.PropertyName && item.ChildPropertyName == sourcePropertyDiff.ChildPropertyName &&
                                                                    item.ChildMasterKey == sourcePropertyDiff.ChildMasterKey && item.ChildMasterTextKey == sourcePropertyDiff.ChildMasterTextKey);
            if (itemToModify != null)
            {
              itemToModify.Value = sourcePropertyDiff.Value;
            }
            else
            {
              // Appended items are the source's own RecordPropertyDiff objects, so a Change folded
              // in later also alters that source diff.
              target.Items.Add(sourcePropertyDiff);
            }
            break;

          case DiffKind.Add:
            target.Items.Add(sourcePropertyDiff);
            break;

          case DiffKind.Remove:
            // Matches on property name and child keys, so items for the same key under another
            // list property are kept.
            target.Items.RemoveAll(item => item.PropertyName == sourcePropertyDiff.PropertyName && item.ChildMasterKey == sourcePropertyDiff.ChildMasterKey && item.ChildMasterTextKey == sourcePropertyDiff.ChildMasterTextKey);
            // The RemoveAll also drops a pending Add or Change for the same child before the
            // Remove is recorded.
            target.Items.Add(sourcePropertyDiff);
            break;
        }
      }
    }

    public static bool SameEntity(this IEntityId entity1, IEntityId entity2)
    {
      return entity1.SameEntity(entity2.EntityId, entity2.EntityTextId);
    }

    /// <summary>
    /// Non-null equal text keys match at once. When both text keys are null, the numeric keys
    /// decide, and two null numeric keys count as equal. In every other case the result is false.
    /// Example: (5, "a") matches (7, "a"), while (5, "a") does not match (5, null).
    /// </summary>
    public static bool SameEntity(this IEntityId entity1, long? longKey, string textKey)
    {
      if (entity1.EntityTextId == textKey && entity1.EntityTextId != null)
      {
        // Text keys match, not null
        return true;
      }
      if (entity1.EntityTextId == null && textKey == null)
      {
        // Long numeric keys match, no text keys
        return entity1.EntityId == longKey;
      }
      // Keys don't match or null
      return false;
    }

    /// <summary>
    /// The whole dictionary is locked, so a cache entry is built once per type even with concurrent
    /// callers. Any property type that implements IList, such as List&lt;T&gt; or an array, goes to
    /// ListProperties.
    /// </summary>
    static RecordTypeCache GetTypeCache(Type recordType)
    {
      lock (typeCache)
      {
        if (typeCache.TryGetValue(recordType.AssemblyQualifiedName, out var cache) == false)
        {
          cache = new RecordTypeCache();
          foreach (var property in recordType.GetProperties())
          {
            if (property.GetCustomAttribute<DiffIgnoreAttribute>() != null)
            {
              continue;
            }
            if (property.PropertyType.Implements<IList>())
            {
              cache.ListProperties.Add(property);
              continue;
            }
            cache.RegularProperties.Add(property);
          }
          typeCache[recordType.AssemblyQualifiedName] = cache;
        }
        return cache;
      }
    }
  }
}
