using NorvoNo.BL.Contracts;

namespace NorvoNo.Glider
{
    /// <summary>
    /// Brief is 0, so an unset granularity means Brief.
    /// </summary>
    public enum DataGranularity
    {
        Brief = 0,

        Full = 1
    }

    /// <summary>
    /// Create is 0, so an unset method means Create.
    /// </summary>
    public enum ExecutionMethod
    {
        Create = 0,
        Update = 1,
        CreateAndUpdate = 2,

        // The request forms the API sends each method as: Post creates, Put updates, and Execute
        // runs an operation that does both (POST).
        Post = Create,
        Put = Update,
        Execute = CreateAndUpdate
    }
}
