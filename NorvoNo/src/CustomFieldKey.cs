/*
 * Identifies a custom field by object name and ID with value equality, so keys can be compared and
 * used in hashed collections. Object names compare ignoring case and IDs compare exactly, and the
 * hash upper-cases the name to match.
 */
using System;
using NorvoNo.Reference;

namespace NorvoNo {
    public class CustomFieldKey : IEquatable<CustomFieldKey> {

        public string ObjectName { get; private set; }
        public string ID { get; private set; }

        /// <summary>
        /// The object name is the enum member's name.
        /// </summary>
        public CustomFieldKey(ObjectType objectType, string id) : this(objectType.ToString(), id) { }

        public CustomFieldKey(string objectName, string id) {
            this.ObjectName = objectName;
            this.ID = id;
        }

        public override bool Equals(object obj) {
            var other = obj as CustomFieldKey;
            if (other == null) {
                return false;
            }

            return AreEqual(this, other);
        }

        public bool Equals(CustomFieldKey other) {
            // The cast to object compares references, so the overloaded == is not re-entered.
            return (object)other != null && AreEqual(this, other);
        }

        static bool AreEqual(CustomFieldKey a, CustomFieldKey b) {
            return string.Equals(a.ObjectName, b.ObjectName, StringComparison.OrdinalIgnoreCase) && a.ID == b.ID;
        }

        public static bool operator ==(CustomFieldKey a, CustomFieldKey b) {
            // Covers both operands being null, which counts as equal; a single null is unequal.
            if (object.ReferenceEquals(a, b)) {
                return true;
            }

            if (((object)a == null) || ((object)b == null)) {
                return false;
            }

            return AreEqual(a, b);
        }

        public static bool operator !=(CustomFieldKey a, CustomFieldKey b) {
            return !(a == b);
        }

        public override int GetHashCode() {
            unchecked {
                var hashCode = 13;

                // Upper-casing keeps keys such as 'Lead' and 'LEAD' with the same ID in one hash
                // bucket, as Equals requires.
                hashCode = (hashCode * 7) + this.ObjectName.ToUpperInvariant().GetHashCode();
                hashCode = (hashCode * 7) + ID?.GetHashCode() ?? 0;

                return hashCode;
            }
        }

        public override string ToString() {
            return $"ObjectName: '{ObjectName}', ID: '{ID}'";
        }
    }
}
