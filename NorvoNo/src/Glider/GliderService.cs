/*
 * Reflection helpers over entity types, driven by custom attributes on their properties. They find
 * the master key property, the properties that are foreign keys to a given type, and the
 * DateTimeKind declared on a date property. GetTableType turns a table name into a type from the
 * assembly that defines BusinessEntityBase, falling back to Entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;

namespace NorvoNo.Glider
{
    public static class ORMExtensions
    {
        public static string GetMasterKeyAttribute(this Type tableType)
        {
            // Takes the first property carrying MasterKeyAttribute in GetProperties order; a type
            // with none falls back to "ID".
            var propInfo = tableType.GetProperties().FirstOrDefault(property => property.GetCustomAttribute<MasterKeyAttribute>() != null);
            return propInfo != null ? propInfo.Name : "ID";
        }

        public static List<string> GetForeignKeys(this Type recordType, Type foreignType)
        {
            var list = new List<string>();

            foreach (var property in recordType.GetProperties())
            {
                var attributes = property.GetCustomAttributes<ForeignKeyAttribute>();
                foreach (var a in attributes)
                {
                    if (a != null && a.TableType == foreignType)
                    {
                        list.Add(property.Name);
                        // The break keeps a property with several matching attributes from being
                        // added twice.
                        break;
                    }
                }
            }

            return list;
        }

        public static DateTimeKind GetDatePropertyDateTimeKind(this Type type, string propertyName)
        {
            var property = type.GetProperty(propertyName);
            if (property == null)
            {
                // A missing property is an argument error rather than a default, unlike a missing
                // attribute below.
                throw new ArgumentException($"Table {type} does not have {propertyName} property declared");
            }

            var dkAttr = property.GetCustomAttribute<DateTimeKindAttribute>();
            // Without DateTimeKindAttribute the property is treated as UTC.
            return dkAttr == null ? DateTimeKind.Utc : dkAttr.Kind;
        }
    }

    public static class ORMUtilities
    {
        public static bool IsForeignKeyProperty<TForeign>(this PropertyInfo property)
        {
            return property.GetCustomAttributes<ForeignKeyAttribute>().FirstOrDefault(item => item.TableType == typeof(TForeign)) != null;
        }

        public static Type GetTableType(string tableName, bool prependNamespace = true)
        {
            if (prependNamespace)
            {
                // We only prepend when accessing the BL namespace
                tableName = "NorvoNo.BL." + tableName;
            }
            // The lookup ignores case and returns null instead of throwing, so a name "Foo"
            // becomes "NorvoNo.BL.Foo" qualified with that assembly's full name, and an unknown
            // name falls through to Entity.
            var tableType = Type.GetType(Assembly.CreateQualifiedName(Assembly.GetAssembly(typeof(BusinessEntityBase)).FullName, tableName), false, true);

            // We may have a class table for something that is serialized/cached that does not 
            // inherit from table base, for which we return the base Entity type.
            return tableType ?? typeof(Entity);                        
        }
    }
}
