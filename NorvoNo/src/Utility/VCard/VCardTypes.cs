/*
 * vCard enums: combinable phone flags, home or work, and address label kinds.
 */
using System;
using NorvoNo.BL;

namespace NorvoNo.Utility.VCard
{
    [Flags]
    public enum PhoneTypes
    {
        /// <summary>
        /// None is 0, so for example CELL | VOICE equals 9.
        /// </summary>
        None,
        VOICE = 1,
        FAX = 2,
        MSG = 4,
        CELL = 8,
        PAGER = 16
    }

    public enum HomeWorkTypes
    {
        None,
        HOME,
        WORK
    }

    public enum LabelTypes
    {
        DOM, //domestic
        INTL, //international
        POSTAL, //postal delivery
        PARCEL, //parcel delivery
        NONE
    }
}
