using System;

namespace NorvoNo
{
    /// <summary>
    /// Type which represents something which is automatable but also held a string.
    /// </summary>
    public class AutomatableString : IAutomatableText
    {
        #region IAutomatable and IAutomatableText Specific

        /// <summary>
        /// Gets the text without any formatting.
        /// </summary>
        public string Text { get; private set; }
        /// <summary>
        /// The automation ID associated with the object.
        /// </summary>
        public string AutomationId { get; private set; }

        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        /// <param name="text">The source text.</param>
        public AutomatableString(string text)
            : this(text, null)
        {
        }

        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        /// <param name="text">The source text.</param>
        /// <param name="automationId">The automation ID to apply or null for none.</param>
        public AutomatableString(string text, string automationId)
        {
            // Same prefix rule as AutomatableResourceName: null means no ID, anything else must
            // begin "AutomationId_".
            if (automationId != null)
            {
                if (!automationId.StartsWith("AutomationId_", StringComparison.Ordinal))
                    throw new ArgumentException("Automation ID must start with Automation ID prefix.", nameof(automationId));
            }

            Text = text;
            AutomationId = automationId;
        }

        #endregion

        #region Object Impl

        /// <summary>
        /// Gets the text without any formatting.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Text;
        }

        #endregion

        /// <summary>
        /// Performs a conversion from <see cref="string"/> to <see cref="AutomatableString"/>.
        /// </summary>
        /// <param name="text">The text to convert.</param>
        public static implicit operator AutomatableString(string text)
        {
            // A null string converts to an instance whose Text is null rather than to a null
            // reference.
            return new AutomatableString(text);
        }

        /// <summary>
        /// Creates a copy of this instance with changes.
        /// </summary>
        /// <param name="text">The text to include.</param>
        /// <returns>The new instance.</returns>
        public virtual IAutomatableText CopyWithText(string text)
        {
            // The copy keeps this instance's automation ID, which already passed the prefix check.
            return new AutomatableString(text, AutomationId);
        }
    }
}
