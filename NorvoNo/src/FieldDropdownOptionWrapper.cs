using System;

namespace NorvoNo
{
    /// <summary>
    /// Allows for setting a <see cref="FieldDropdownOption"/> to null such that any <see cref="FieldDefinition"/> that
    /// references it will contain a value of null, instead of an instance of <see cref="FieldDropdownOption"/> with a null <see cref="FieldDropdownOption.Option"/>.
    /// </summary>
    /// <remarks>
    /// This type is used instead of <see cref="FieldDropdownOption"/> in doing replacements of <see cref="FieldDropdownOption"/> objects but it should
    /// be considered an implementation detail.
    /// </remarks>
    public class FieldDropdownOptionWrapper
    {
        /// <summary>
        /// The option value or null to have the <see cref="FieldDefinition"/> holding a null value (no selection).
        /// </summary>
        public string Option { get; set; }

        /// <summary>
        /// Hash and equality depend only on Option, so two wrappers with the same option, including
        /// two null options, collapse to one key in hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            return Option?.GetHashCode() ?? 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as FieldDropdownOptionWrapper;

            // Comparison of Option is ordinal and case-sensitive.
            return other != null   // Can't equal a null value
                && String.Equals(Option, other.Option);
        }
    }
}
