/*
 * Decides how merge conflicts on a record type are resolved, using rules read once by reflection.
 * Properties marked with EditableAttribute need manual resolution and other plain properties take
 * the remote value. Each generic list property gets its own settings, built for its element type.
 * Property conflicts are looked up by name, going at most one level into child lists, and in graph
 * conflicts a removal on either side wins.
 */
using Newtonsoft.Json;
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Collections;
using NorvoNo.Glider;

namespace NorvoNo
{
    public class EditableRecordMergeSettings : IRecordMergeSettings
    {
        private List<String> editableProperties = new List<String>();
        private Dictionary<String, EditableRecordMergeSettings> childSettingsMap = new Dictionary<string, EditableRecordMergeSettings>();

        public EditableRecordMergeSettings(Type recordType)
            : this(recordType, new Dictionary<Type, EditableRecordMergeSettings>())
        {
        }

        private EditableRecordMergeSettings(Type recordType, Dictionary<Type, EditableRecordMergeSettings> built)
        {
            // The type is registered before its properties are scanned, so a type whose lists hold
            // its own type maps to this same instance.
            built[recordType] = this;
            var properties = recordType.GetProperties();
            foreach (var property in properties)
            {
                if (property.GetCustomAttribute<EditableAttribute>() != null)
                {
                    editableProperties.Add(property.Name);
                }
                // Collection of child elements
                if ((property.PropertyType.Inherits<IList>())
                    && (property.PropertyType.IsGenericType)
                   )
                {
                    // Only the first generic argument is used, so a List<T> property maps to
                    // settings built for T.
                    var childType = property.PropertyType.GenericTypeArguments[0];
                    // Recurses for each child type; settings already built for a type are reused,
                    // so a cycle of types that refer to each other ends.
                    EditableRecordMergeSettings existing;
                    childSettingsMap[property.Name] = built.TryGetValue(childType, out existing)
                        ? existing
                        : new EditableRecordMergeSettings(childType, built);
                }
            }
        }
        /// <summary>
        /// The decision rests only on the names in myChange; theirChange is not read.
        /// </summary>
        public ConflictResolutionStrategy ResolvePropertyConflict(RecordPropertyDiff myChange, RecordPropertyDiff theirChange)
        {
            return ResolvePropertyConflict(myChange.PropertyName, myChange.ChildPropertyName);
        }

        /// <summary>
        /// A removal on my side wins even when both sides removed. Otherwise their removal wins,
        /// and any other pair keeps mine.
        /// </summary>
        public ConflictResolutionStrategy ResolveGraphConflict(RecordPropertyDiff myChange, RecordPropertyDiff theirChange)
        {
            if (myChange.Kind == DiffKind.Remove)
                return ConflictResolutionStrategy.UseMine;
            if (theirChange.Kind == DiffKind.Remove)
                return ConflictResolutionStrategy.UseTheirs;
            return ConflictResolutionStrategy.UseMine;
        }

        public ConflictResolutionStrategy ResolvePropertyConflict(String propertyName, String childPropertyName)
        {
            if (String.IsNullOrEmpty(childPropertyName))
            {
                if (editableProperties.Contains(propertyName))
                    return ConflictResolutionStrategy.Manual;
                else
                    return ConflictResolutionStrategy.UseTheirs;
            }
            else
            {
                EditableRecordMergeSettings childSettings;
                // The child is asked with a null child name, so only the element type's own
                // Editable marks count. A name not found among the list properties falls back to
                // UseTheirs.
                if (childSettingsMap.TryGetValue(propertyName, out childSettings))
                    return childSettings.ResolvePropertyConflict(childPropertyName, null);
                else
                    return ConflictResolutionStrategy.UseTheirs;

            }
        }
    }
}
