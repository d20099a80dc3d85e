namespace NorvoNo.BL.Contracts
{
    /// <summary>
    /// An entity that a task, email, event or note can link to through a related item link.
    /// </summary>
    public interface ILinkableViaRelatedItem : IBusinessEntity
    {
    }
}
