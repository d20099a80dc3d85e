/*
 * Flags enum; None is zero and PaidCustomersOnly occupies bit zero.
 */
using System;

namespace NorvoNo
{
    [Flags]
    public enum WhatsNewUserConstraints
    {
        None = 0,
        PaidCustomersOnly = 1 << 0
    }
}
