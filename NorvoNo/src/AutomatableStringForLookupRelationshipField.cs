using NorvoNo.Reference;

namespace NorvoNo
{
    /// <summary>
    /// Simpler type to distinguish from the various types of text as it relates to
    /// a relationship field.  Makes it easier to manipulate the text within the UI
    /// and code without worrying about breaking things.
    /// </summary>
    public class AutomatableStringForLookupRelationshipField : AutomatableString
    {
        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        /// <param name="text">The source text.</param>
        public AutomatableStringForLookupRelationshipField(string text) : this(text, null)
        {
        }

        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        /// <param name="text">The source text.</param>
        /// <param name="automationId">The automation ID to apply or null for none.</param>
        public AutomatableStringForLookupRelationshipField(string text, string automationId) : base(text, automationId)
        {
        }

        /// <summary>
        /// Creates a copy of this instance with changes.
        /// </summary>
        /// <param name="text">The text to include.</param>
        /// <returns>The new instance.</returns>
        public override IAutomatableText CopyWithText(string text)
        {
            // Overridden so the copy stays this subtype and is still recognised as
            // lookup-relationship text.
            return new AutomatableStringForLookupRelationshipField(text, AutomationId);
        }
    }
}
