using NorvoNo.Reference;
using Newtonsoft.Json;
using System;

namespace NorvoNo
{
    /// <summary>
    /// This type contains an instance of an object which implements <see cref="ObjectType"/>
    /// and a string representation of the object name.  It is for situations where there may not be a concrete
    /// type for an object but the object name can distinctly identify the type.  In addition to this, it also
    /// features an ID value which is desirable for reference cases.
    /// </summary>
    /// <remarks>
    /// This type is a substitute for <see cref="ObjectReference"/> because the Alrivan Portfolio API
    /// gem can not easily handle the case where the object name maps to a concrete table always (i.e. if only
    /// OBJECT_NAME = "Entity" is provided, entities of type CONTACT or any other custom object
    /// can't be queried).
    /// 
    /// For wide-scale use, length of strings causes a performance impact on application startup.  The string could
    /// be shortened by using common integer ID values to equate to the unique object name.  This would also have
    /// the added benefit that this type would then not have to hold an instance of <see cref="ObjectType"/>
    /// as it would no longer be needed.  This is not done the near-term as there is not too much growth happening
    /// here to start with.
    /// </remarks>
    [Serializable]
    public class RelatedObject : IEquatable<RelatedObject>
    {
        /// <summary>
        /// Key under which a related object is stored or passed.
        /// </summary>
        public const string Key = "RELATED_OBJECT";

        /// <summary>
        /// Gets the object type.
        /// </summary>
        public ObjectType ObjectType { get; }
        /// <summary>
        /// Gets the object name.  Because the object name and the object type have to go together this
        /// value is either derived in the case of a concrete type (like "Contact") or part of this type
        /// or provided input (like "Entity").
        /// </summary>
        public string ObjectName { get; }
        /// <summary>
        /// Gets the object ID.
        /// </summary>
        public long ObjectId { get; }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fullObjectType">The object type and object name of the object.</param>
        /// <param name="objectId">The ID of the object.</param>
        public RelatedObject(FullObjectType fullObjectType, long objectId)
            : this(fullObjectType.ObjectType, fullObjectType.ObjectName, objectId)
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="objectType">The object type.</param>
        /// <param name="objectId">The ID of the object.</param>
        /// <remarks>
        /// It is probably not implied on first glance very well but passing an ObjectType
        /// of Entity is not suffcient to create a version of this type that refers to an "Entity".  This is
        /// because *all* entities have a distinguish name and thus must be created with the alternative
        /// constructor that accepts the object name.  This constructore will throw an exception in this
        /// circumstance.
        /// </remarks>
        public RelatedObject(ObjectType objectType, long objectId)
        {
            // As with FullObjectType, Entity needs an explicit name; other types derive it.
            // Example: Project with ID 5 gives "PROJECT" and 5.
            if (objectType == ObjectType.Entity)
                throw new InvalidOperationException("Need to use the other constructor that accepts object name");

            ObjectType = objectType;
            ObjectName = objectType.ToString().ToUpperInvariant();
            ObjectId = objectId;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="objectName">The <see cref="ObjectName"/> for the object.</param>
        /// <param name="objectId">The ID of the object.</param>
        public RelatedObject(string objectName, long objectId)
        {
            // Rejects "Entity" in any casing; a null name throws from ToUpperInvariant.
            if (String.Equals(objectName, "Entity", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("The actual object name is required, not just that it is an entity", nameof(objectName));

            ObjectType = objectName.ToObjectType();
            ObjectName = objectName.ToUpperInvariant();
            ObjectId = objectId;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="objectType">Value for <see cref="ObjectType"/>.</param>
        /// <param name="objectName">Value for <see cref="ObjectName"/>.</param>
        /// <param name="objectId">The ID of the object.</param>
        [JsonConstructor]
        public RelatedObject(ObjectType objectType, string objectName, long objectId)
        {
            // A null name for non-Entity types falls back to the upper-cased enum name; a
            // whitespace-only name for those types is upper-cased and kept.
            if (objectType == ObjectType.Entity && String.IsNullOrWhiteSpace(objectName))
                throw new ArgumentException("Object name is required for entities", nameof(objectName));

            ObjectType = objectType;
            ObjectName = (objectName ?? objectType.ToString()).ToUpperInvariant();
            ObjectId = objectId;
        }

        /// <summary>
        /// Only reached through Empty: default type, its upper-cased name, and ID 0.
        /// </summary>
        private RelatedObject()
        {
            ObjectType = default(ObjectType);
            ObjectName = ObjectType.ToString().ToUpperInvariant();
            ObjectId = 0;
        }

        public bool Equals(RelatedObject other)
        {
            // The name comparison ignores case and the hash upper-cases the name, so equal objects
            // always hash alike. A null other throws.
            return ObjectType == other.ObjectType
                && String.Equals(ObjectName, other.ObjectName, StringComparison.OrdinalIgnoreCase)
                && ObjectId == other.ObjectId;
        }

        public override bool Equals(object obj)
        {
            var other = obj as RelatedObject;
            return other != null && Equals(other);
        }

        /// <summary>
        /// object.Equals handles nulls before calling the override, so two nulls are equal and null
        /// against an instance is not.
        /// </summary>
        public static bool operator ==(RelatedObject a, RelatedObject b)
        {
            return object.Equals(a, b);
        }

        public static bool operator !=(RelatedObject a, RelatedObject b)
        {
            return !object.Equals(a, b);
        }

        public override int GetHashCode()
        {
            return (ObjectType, ObjectName.ToUpperInvariant(), ObjectId).GetHashCode();
        }

        public RelatedObject Clone()
        {
            return new RelatedObject(ObjectType, ObjectName, ObjectId);
        }

        /// <summary>
        /// Keeps the type and name and replaces only the ID; the constructor checks run again.
        /// </summary>
        public RelatedObject CloneWithNewId(long newId)
        {
            return new RelatedObject(ObjectType, ObjectName, newId);
        }

        /// <summary>
        /// Zero stands for an object with no ID yet. Example: an object with ID 0 and newId 42
        /// gives a copy with ID 42, while ID 7 returns this same instance.
        /// </summary>
        public RelatedObject CloneWithIdIfIdZero(long newId)
        {
            if (ObjectId == 0)
                return new RelatedObject(ObjectType, ObjectName, newId);
            else
                return this;
        }

        /// <summary>
        /// Gets an instance of this type referring to an "Empty" type.  The contract is that this type will be the root table
        /// type for all contract interfaces.
        /// </summary>
        public static RelatedObject Empty { get { return new RelatedObject(); } }
    }
}
