/*
 * Describes an entity for a UI test to create: its object type, its parent and its parameters.
 * Enum values are serialized as names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace NorvoNo.Reference
{
	public class UITestEntityMetadata
	{
		[JsonConstructor]
		public UITestEntityMetadata(ObjectType objectType)
		{
			this.ObjectType = objectType;
		}

		[JsonConverter(typeof(StringEnumConverter))]
		public ObjectType ObjectType { get; set; }

		[JsonConverter(typeof(StringEnumConverter))]
		public ObjectType ParentObjectType { get; set; }
		public long ParentObjectId { get; set; }

		/// <summary>
		/// With Auto, a subclass's type name is written to the JSON, so the value deserializes back
		/// as that subclass.
		/// </summary>
		[JsonProperty(TypeNameHandling = TypeNameHandling.Auto)]
		public NewEntityParameters Parameters { get; set; }
	}
}
