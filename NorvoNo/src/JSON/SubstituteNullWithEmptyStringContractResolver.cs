/*
 * A Json.NET contract resolver that wraps the value provider of every string property. When an
 * object is serialized, a null string is then written as an empty string. Values being
 * deserialized pass through unchanged.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Reflection;

namespace NorvoNo.JSON
{
  public sealed class SubstituteNullWithEmptyStringContractResolver : DefaultContractResolver
  {      
    protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
    {
      JsonProperty property = base.CreateProperty(member, memberSerialization);
      // Only properties declared exactly as string are wrapped; other types keep the default
      // provider.
      if (property.PropertyType == typeof(string))
        property.ValueProvider = new NullToEmptyStringValueProvider(property.ValueProvider);

      return property;
    }

    sealed class NullToEmptyStringValueProvider : IValueProvider
    {
      readonly IValueProvider Provider;

      public NullToEmptyStringValueProvider(IValueProvider provider)
      {
        if (provider == null)
          throw new ArgumentNullException("provider");
        Provider = provider;
      }

      public object GetValue(object target)
      {
        // Only reading changes: a null becomes "". SetValue below stores values exactly as given.
        return Provider.GetValue(target) ?? "";
      }

      public void SetValue(object target, object value)
      {
        Provider.SetValue(target, value);
      }
    }
  }
}
