/*
 * Marks records that carry an optional responsible user id.
 */
namespace NorvoNo
{
    public interface IAssignable
    {
        int? RESPONSIBLE_USER_ID { get; set; }
    }
}
