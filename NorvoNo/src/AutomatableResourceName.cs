using NorvoNo.Reference;
using System;

namespace NorvoNo
{
    /// <summary>
    /// Type which represents something which is automatable but also heldls a resource name.
    /// </summary>
    public class AutomatableResourceName : IAutomatableText
    {
        /// <summary>
        /// Caches the localized text after first access, or holds the text given to CopyWithText.
        /// </summary>
        private string text;

        #region IAutomatable and IAutomatableText Specific

        /// <summary>
        /// Gets the resource name that is automatable.
        /// </summary>
        public ResourceName ResourceName { get; private set; }
        /// <summary>
        /// The automation ID associated with the view.  Pages that are purely for automation can't bind to the view
        /// but need to be able to locate the view via the segue to get the automation ID in this case.
        /// </summary>
        public string AutomationId { get; private set; }

        /// <summary>
        /// Creates an instance of this type without an automation ID.
        /// </summary>
        /// <param name="resourceName">The resource name whose localized value comprises the text of this instance.</param>
        public AutomatableResourceName(ResourceName resourceName)
            : this(resourceName, null)
        {
        }

        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        /// <param name="resourceName">The resource name whose localized value comprises the text of this instance.</param>
        /// <param name="automationId">Automation ID for the object or null for none.</param>
        public AutomatableResourceName(ResourceName resourceName, string automationId)
        {
            // A null automation ID is allowed; any other value must start with "AutomationId_",
            // compared ordinally.
            if (automationId != null)
            {
                if (!automationId.StartsWith("AutomationId_", StringComparison.Ordinal))
                    throw new ArgumentException("Automation ID must start with Automation ID prefix.", nameof(automationId));
            }
            
            this.ResourceName = resourceName;

            AutomationId = automationId;
        }

        #endregion

        #region Construction

        /// <summary>
        /// Used only by CopyWithText, which sets the fields directly and so skips the prefix check;
        /// the copied ID already passed it.
        /// </summary>
        private AutomatableResourceName()
        {

        }

        #endregion

        /// <summary>
        /// Gets the localized text of the resource name, or the text given when this instance was copied.
        /// </summary>
        public string Text
        {
            get
            {
                // Once set, the text is never re-localized, so a later language change does not
                // alter an instance that was already read.
                if (text != null)
                    return text;

                text = ResourceName.ToLocalized();
                return text;
            }
        }

        /// <summary>
        /// Gets the text without any formatting.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Performs a conversion from <see cref="ResourceName"/> to <see cref="AutomatableResourceName"/>.
        /// </summary>
        /// <param name="resourceName">The resource name to convert.</param>
        public static implicit operator AutomatableResourceName(ResourceName resourceName)
        {
            return new AutomatableResourceName(resourceName);
        }

        /// <summary>
        /// Creates a copy of this instance substituting its text content for the specified version.
        /// </summary>
        /// <param name="text">The text to include in the new version.</param>
        /// <returns>The new version.</returns>
        public IAutomatableText CopyWithText(string text)
        {
            // The copy keeps the resource name but its Text returns the supplied text; a null text
            // falls back to localizing the resource.
            return new AutomatableResourceName
            {
                text = text,
                AutomationId = AutomationId,
                ResourceName = ResourceName
            };
        }
    }
}
