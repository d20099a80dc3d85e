/*
 * Holds two settable static nullable DateTime values, both null until assigned.
 */
using System;
namespace  NorvoNo.Testing
{
    public static class UnitTestEnvironment
    {
        public static DateTime? DateNow { get; set; }

        public static DateTime? DateUtcNow { get; set; }
    }
}
