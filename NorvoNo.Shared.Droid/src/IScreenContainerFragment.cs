namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Fragment that hosts a screen; the item view type of a collection edit item view.
    /// </summary>
    public interface IScreenContainerFragment
    {
    }
}
