/*
 * Describes which actions a user may take on one object type, along with its display labels and
 * icon. Two factories build default entries that grant read, create, edit and delete. One takes an
 * ObjectType enum value and the other takes free-form singular and plural names.
 */
using System;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using ProtoBuf;
using Newtonsoft.Json;
using NorvoNo.Reference;

namespace NorvoNo.BL
{
	[Serializable]
	[ProtoContract]
	public class ObjectPermissions : BusinessEntityBase
	{
		[ProtoMember(1)]
		public string OBJECT_TYPE { get; set; }

		/// <summary>
		/// Gets the object type as an ObjectType enumerated value.
		/// </summary>
		[JsonIgnore]
		public Reference.ObjectType ObjectType
		{
			// This is converted again on every read and not cached. JsonIgnore keeps it out of
			// JSON output.
			get { return this.OBJECT_TYPE.ToObjectType(); }
		}

		[ProtoMember(3)]
		public bool CAN_READ { get; set; }

		[ProtoMember(4)]
		public bool CAN_CREATE { get; set; }

		[ProtoMember(5)]
		public bool CAN_EDIT { get; set; }

		[ProtoMember(6)]
		public bool CAN_DELETE { get; set; }

		[ProtoMember(7)]
		public string OBJECT_SINGULAR_LABEL { get; set; }


		[ProtoMember(8)]
		public string OBJECT_PLURAL_LABEL { get; set; }

		[ProtoMember(9)]
		public string OBJECT_ICON { get; set; }

		/// <summary>
		/// This has no ProtoMember attribute, so protobuf serialization leaves it out.
		/// </summary>
		public int USER_ID { get; set; }

		public static ObjectPermissions GetDefaultObjectPermissions(Reference.ObjectType objectType)
		{
			// OBJECT_TYPE stores the enum member's name in upper case. The labels come from
			// ObjectTypeToString, where false gives the singular label and true the plural.
			return new ObjectPermissions
			{
				OBJECT_TYPE = objectType.ToString().ToUpperInvariant(),
				OBJECT_SINGULAR_LABEL = objectType.ObjectTypeToString(false),
				OBJECT_PLURAL_LABEL = objectType.ObjectTypeToString(true),
				CAN_READ = true,
				CAN_CREATE = true,
				CAN_EDIT = true,
				CAN_DELETE = true
			};
		}

		public static ObjectPermissions GetDefaultObjectPermissions(string objectNameSingular, string objectNamePlural)
		{
			// The singular name serves both as label and, upper-cased, as OBJECT_TYPE, so
			// "Invoice" gives "INVOICE". A null singular name throws NullReferenceException.
			return new ObjectPermissions
			{
				OBJECT_TYPE = objectNameSingular.ToUpperInvariant(),
				OBJECT_SINGULAR_LABEL = objectNameSingular,
				OBJECT_PLURAL_LABEL = objectNamePlural,
				CAN_READ = true,
				CAN_CREATE = true,
				CAN_EDIT = true,
				CAN_DELETE = true
			};
		}
	}
}
