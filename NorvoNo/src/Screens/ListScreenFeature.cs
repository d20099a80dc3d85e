/*
 * Bit flags for list screen features; combine with bitwise OR, so Search | Filter equals 3.
 */
using System;

namespace NorvoNo.Screens
{
    [Flags]
    public enum ListScreenFeature
    {
        None = 0,
        Search = 1 << 0,
        Filter = 1 << 1,
        NewViaPlusButton = 1 << 2,
        Settings = 1 << 3,
        Delete = 1 << 4,
        NewViaListCell = 1 << 5,
        CompactList = 1 << 6,
        SingleLabelValueFocus = 1 << 7
    }
}
