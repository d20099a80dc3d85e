/*
 * Wraps arbitrary .NET objects in a Java.Lang.Object so they can pass through Java APIs, and
 * unwraps them again. ToJavaObject and ToNetObject round-trip through JavaHolder. Cast<T> instead
 * reads an "Instance" property by reflection.
 */
using System;
using System.Reflection;
using Android.Widget;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.Tabs;
using AndroidX.AppCompat.Widget;
using AndroidX.AppCompat.App;

namespace NorvoNo.Shared.Droid
{
    internal class JavaHolder : Java.Lang.Object
    {
        public readonly object Instance;

        public JavaHolder(object instance)
        {
            Instance = instance;
        }
    }

    public static class ObjectTypeHelper
    {
        public static T Cast<T>(this Java.Lang.Object obj) where T : class
        {
            var propertyInfo = obj.GetType().GetProperty("Instance");
            // Returns null when the runtime type has no public property named Instance, or when
            // that property's value is not a T.
            return propertyInfo == null ? null : propertyInfo.GetValue(obj, null) as T;
        }

        public static TObject ToNetObject<TObject>(this Java.Lang.Object value)
        {
            // A null value maps to default(TObject), the same way ToJavaObject maps a null value
            // to null.
            if (value == null) { return default(TObject); }

            if (!(value is JavaHolder))
            {
                throw new InvalidOperationException("Unable to convert to .NET object. Only Java.Lang.Object created with .ToJavaObject() can be converted.");
            }

            // An InvalidCastException is thrown if the wrapped instance is not a TObject.
            return (TObject)((JavaHolder)value).Instance;
        }

        public static Java.Lang.Object ToJavaObject<TObject>(this TObject value)
        {
            if (value == null) { return null; }

            return new JavaHolder(value);
        }
    }
}
