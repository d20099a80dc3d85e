/*
 * Holds a reload request naming an object type, an object id and an optional payload; Any is one
 * shared instance left at default values, and Create sets all three.
 */
namespace NorvoNo
{
    public class ReloadOptions
    {
        public static readonly ReloadOptions Any = new ReloadOptions();
       
        public FullObjectType FullObjectType { get; set; }
        public long ObjectId { get; set; }
        public object Data { get; set; }

        public static ReloadOptions Create(FullObjectType fullObjectType, long objectId = 0, object data = null)
        {
            return new ReloadOptions { FullObjectType = fullObjectType, ObjectId = objectId, Data = data };
        }
    }
}
