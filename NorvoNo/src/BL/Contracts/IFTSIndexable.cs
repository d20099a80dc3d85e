namespace NorvoNo.BL.Contracts
{
    /// <summary>
    /// Marks an entity whose text is indexed for full-text search.
    /// </summary>
    public interface IFTSIndexable
    {
    }
}
