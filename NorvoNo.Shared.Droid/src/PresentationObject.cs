namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Base of the view models shown by collection edit item views.
    /// </summary>
    public abstract class PresentationObject
    {
    }
}
