/*
 * Read-only role and organisation name for an occupation.
 */
namespace NorvoNo
{
    public interface IOccupation
    {
        string Role { get; }
        string OrganisationName { get; }
    }
}
