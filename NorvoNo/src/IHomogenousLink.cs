/*
 * Describes a link record joining a first and a second id, with a relationship id and details
 * text.
 */
namespace NorvoNo
{
    public interface IHomogenousLink
    {
        long LinkId { get; set; }
        long FirstId { get; set; }
        long SecondId { get; set; }
        long RELATIONSHIP_ID { get; set; }
        string DETAILS { get; set; }
    }
}
