using NorvoNo.BL;

namespace NorvoNo
{
    /// <summary>
    /// Contains extension methods for <see cref="ILink"/>.
    /// </summary>
    public static class LinkExtensions
    {
        /// <summary>
        /// Determines if <paramref name="link1"/> is considered a duplicate of <paramref name="link2"/>.
        /// </summary>
        /// <param name="link1">The first of the two <see cref="ILink"/> instances to check for duplication.</param>
        /// <param name="link2">The second of the two <see cref="ILink"/> instances to check for duplication.</param>
        /// <returns>
        /// True if the two links have the same <see cref="ILink.CONTACT_ID"/>,
        /// <see cref="ILink.ORGANISATION_ID"/>, <see cref="ILink.OPPORTUNITY_ID"/> and
        /// <see cref="ILink.PROJECT_ID"/> values otherwise false.
        /// </returns>
        public static bool IsDuplicateLink(this ILink link1, ILink link2)
        {
            // LEAD_ID only takes part when both links are IRelatedItemLink; if only one is, leads
            // are ignored and the remaining four IDs decide.
            if (link1 is IRelatedItemLink && link2 is IRelatedItemLink)
            {
                if ((link1 as IRelatedItemLink).LEAD_ID != (link2 as IRelatedItemLink).LEAD_ID)
                    return false;

            }

            // Both arguments must be non-null; a null link throws on member access.
            return link1.CONTACT_ID == link2.CONTACT_ID
                   && link1.ORGANISATION_ID == link2.ORGANISATION_ID
                   && link1.OPPORTUNITY_ID == link2.OPPORTUNITY_ID
                   && link1.PROJECT_ID == link2.PROJECT_ID;
        }
    }
}
