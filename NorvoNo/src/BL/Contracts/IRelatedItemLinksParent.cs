namespace NorvoNo.BL.Contracts
{
    /// <summary>
    /// Non-generic base of IRelatedItemLinksParent&lt;T&gt;.
    /// </summary>
    public interface IRelatedItemLinksParent
    {
    }
}
