/*
 * Optional links to a contact, opportunity, organisation and project, each a nullable id.
 */
namespace NorvoNo
{
    public interface ILink
    {
        long? CONTACT_ID { get; set; }
        long? OPPORTUNITY_ID { get; set; }
        long? ORGANISATION_ID { get; set; }
        long? PROJECT_ID { get; set; }
    }
}
