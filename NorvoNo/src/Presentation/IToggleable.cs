// SYSTEM

namespace NorvoNo.Presentation
{
    /// <summary>
    /// a toggleable object can switch between raised and pressed, useful for group toggles or
    /// button toggles.
    /// </summary>
    public interface IToggleable
    {
        /// <summary>
        /// Holds whether the object is currently raised or pressed.
        /// </summary>
        ToggleState ToggleState { get; set; }
    }
}
