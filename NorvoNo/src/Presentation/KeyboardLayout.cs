/*
 * Names the eight keyboard layouts, from plain Text through Name.
 */
using System;

namespace NorvoNo.Presentation
{
    public enum KeyboardLayout
    {
        Text,
        Email,
        Password,
        Phone,
        Url,
        Integer,
        Decimal,
        Name
    }
}
