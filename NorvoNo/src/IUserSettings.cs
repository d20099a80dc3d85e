/*
 * Exposes a User, an API key Guid, user and instance ids, and two ways to turn an IName into text.
 */
using System;
using NorvoNo.BL;

namespace NorvoNo
{
    public interface IUserSettings
    {
        User User { get; }
        Guid ApiKey { get; set; }
        int UserID { get; set; }                    
        int InstanceID { get; set; }

        string GetFullName(IName name);
        string GetFormattedName(IName name);
    }
}
