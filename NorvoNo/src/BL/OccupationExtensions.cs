/*
 * Builds one-line occupation text from a role and an organisation name, where blank means null,
 * empty or whitespace. Both blank gives an empty string. Both present fills the localized
 * OCCUPATION_WITH_COMPANY format with role and then organisation. Otherwise whichever one is
 * present is returned unchanged.
 */
namespace NorvoNo.BL
{
    using static LocalizationExtensions;

    public static class OccupationExtensions
    {
        public static string ToOccupationDescription(this IOccupation occupation)
        {
            if (string.IsNullOrWhiteSpace(occupation.OrganisationName) &&
                string.IsNullOrWhiteSpace(occupation.Role))
            {
                return string.Empty;
            }

            if (!string.IsNullOrWhiteSpace(occupation.OrganisationName) &&
                !string.IsNullOrWhiteSpace(occupation.Role))
            {
                return string.Format(ResourceName.OCCUPATION_WITH_COMPANY.ToLocalized(),
                    occupation.Role, occupation.OrganisationName);
            }

            if (!string.IsNullOrWhiteSpace(occupation.OrganisationName))
            {
                return occupation.OrganisationName;
            }

            return occupation.Role;
        }
    }
}
