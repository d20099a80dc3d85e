using System.Collections.Generic;

namespace NorvoNo.Presentation
{
    /// <summary>
    /// variant lets you decorate a backdrop with special styles and purposes, be careful about stacking that a variant might cause background stacking in which case
    /// the style might look unexpected.
    /// </summary>
    public enum Variant
    {
        /// <summary>
        /// Backdrop style for a screen, and styles can stack on top of each other.
        /// </summary>
        Default,
        Detail,
        Edit,
        Switch,
        Navigation,
        WhatsNew,
        WelcomeScreen,
        Authenticate,
        AuthenticateExternal,
        /// <summary>
        /// List, Filter and Email are screen-specific backdrops and may layer over other backdrops.
        /// </summary>
        List,
        Filter,
        Email,
        AppRating
    }
}
