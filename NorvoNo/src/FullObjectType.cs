using NorvoNo.Reference;
using Newtonsoft.Json;
using System;

namespace NorvoNo
{
    /// <summary>
    /// This type contains an instance of an object which implements <see cref="ObjectType"/>
    /// and a string representation of the object name.  It is for situations where there may not be a concrete
    /// type for an object but the object name can distinctly identify the type.
    /// </summary>
    /// <remarks>
    /// This type is a substitute for <see cref="ObjectType"/> because the Alrivan Portfolio API
    /// gem can not easily handle the case where the object name maps to a concrete table always (i.e. if only
    /// OBJECT_NAME = "Entity" is provided, entities of type CONTACT or any other custom object
    /// can't be queried).
    /// 
    /// To implement this type, object types in the system that self-identify (e.g. <see cref="BL.Contracts.IBusinessEntity"/>)
    /// are modified to use this type in their API responses such that no object in the system self-identifies uses
    /// <see cref="ObjectType"/>.  For situations where only a reference to the object is included
    /// in API responses (e.g. new/replace of a link), this object is used with that object.
    /// 
    /// For wide-scale use, length of strings causes a performance impact on application startup.  The string could
    /// be shortened by using common integer ID values to equate to the unique object name.  This would also have
    /// the added benefit that this type would then not have to hold an instance of <see cref="ObjectType"/>
    /// as it would no longer be needed.  This is not done the near-term as there is not too much growth happening
    /// here to start with.
    /// </remarks>
    [Serializable]
    public class FullObjectType : IEquatable<FullObjectType>
    {
        /// <summary>
        /// Get-only properties are filled through the JsonConstructor, which takes both values.
        /// </summary>
        public ObjectType ObjectType { get; }
        public string ObjectName { get; }

        /// <summary>
        /// Derived data is kept out of JSON; only ObjectType and ObjectName are serialized.
        /// </summary>
        [JsonIgnore]
        private Type lazyTableType;
        [JsonIgnore]
        public Type TableType
        {
            get
            {
                if (lazyTableType == null)
                {
                    // The default ObjectType, as used by Empty, maps to the root business entity
                    // table instead of going through ObjectTypeToTable.
                    if (ObjectType == default(ObjectType))
                    {
                        lazyTableType = typeof(BL.Contracts.BusinessEntityBase);
                    }
                    else
                    {
                        lazyTableType = this.ObjectType.ObjectTypeToTable();
                    }
                }

                return lazyTableType;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="objectType">Value for <see cref="ObjectType"/>.</param>
        /// <remarks>
        /// It is probably not implied on first glance very well but passing an ObjectType
        /// of Entity is not suffcient to create a version of this type that refers to an "Entity".  This is
        /// because *all* entities have a distinguish name and thus must be created with the alternative
        /// constructor that accepts the object name.  This constructore will throw an exception in this
        /// circumstance.
        /// </remarks>
        public FullObjectType(ObjectType objectType)
        {
            // Entity alone cannot identify a table, so the name is required; every other type
            // derives its name. Example: Contact gives "CONTACT".
            if (objectType == ObjectType.Entity)
                throw new InvalidOperationException("Need to use the other constructor that accepts object name");

            ObjectType = objectType;
            ObjectName = objectType.ToString().ToUpperInvariant();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="objectName">The name of the object which will be used to figure out the object type that is applicable.</param>
        public FullObjectType(string objectName)
        {
            // Rejects "Entity" in any casing. A null name throws from ToUpperInvariant.
            if (String.Equals(objectName, "Entity", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("The actual object name is required, not just that it is an entity", nameof(objectName));

            ObjectType = objectName.ToObjectType();
            ObjectName = objectName.ToUpperInvariant();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="objectType">Value for <see cref="ObjectType"/>.</param>
        /// <param name="objectName">Value for <see cref="ObjectName"/>.</param>
        /// <remarks>
        /// The reason for this constructors existence is that if we mark this object as serializable then the object
        /// has to be cloned during deserialization and the constructed used must "fix-up" the values of ObjectType and
        /// ObjectName by passing the originals in.  The alternative to doing this is overriding the serialize method
        /// for this type (which would be tricky for netstandard platform).
        /// </remarks>
        [JsonConstructor]
        public FullObjectType(ObjectType objectType, string objectName)
        {
            // For Entity the name must be non-blank; for other types a null name falls back to the
            // upper-cased enum name.
            if (objectType == ObjectType.Entity && String.IsNullOrWhiteSpace(objectName))
                throw new ArgumentException("Object name is required for entities", nameof(objectName));

            ObjectType = objectType;
            ObjectName = (objectName ?? objectType.ToString()).ToUpperInvariant();
        }

        /// <summary>
        /// Names compare ordinally and case-sensitively, which holds because every constructor
        /// upper-cases them. A null other throws.
        /// </summary>
        public bool Equals(FullObjectType other)
        {
            return ObjectType == other.ObjectType
                && ObjectName == other.ObjectName;
        }

        public override bool Equals(object obj)
        {
            var other = obj as FullObjectType;
            return other != null && Equals(other);
        }

        /// <summary>
        /// object.Equals handles nulls before calling the override, so two nulls are equal and null
        /// against an instance is not.
        /// </summary>
        public static bool operator ==(FullObjectType a, FullObjectType b)
        {
            return object.Equals(a, b);
        }

        public static bool operator !=(FullObjectType a, FullObjectType b)
        {
            return !object.Equals(a, b);
        }

        public override int GetHashCode()
        {
            // Hashes the same two values that Equals compares, keeping equal instances in the same
            // bucket.
            return (ObjectType, ObjectName).GetHashCode();
        }

        public FullObjectType Clone()
        {
            // Goes through the JsonConstructor so the Entity name check runs again on the copy.
            return new FullObjectType(ObjectType, ObjectName);
        }

        /// <summary>
        /// Only reached through Empty; it bypasses the Entity checks and uses the default
        /// ObjectType with its upper-cased enum name.
        /// </summary>
        private FullObjectType()
        {
            ObjectType = default(ObjectType);
            ObjectName = default(ObjectType).ToString().ToUpperInvariant();
        }

        /// <summary>
        /// Gets an instance of this type referring to an "Empty" type.  The contract is that this type will be the root table
        /// type for all contract interfaces.
        /// </summary>
        public static FullObjectType Empty { get { return new FullObjectType(); } }

        /// <summary>
        /// Displays the object type.
        /// </summary>
        public override string ToString()
        {
            return ObjectName;
        }
    }
}
