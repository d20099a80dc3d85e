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
        CreateAndUpdate = 2
    }
}
