/*
 * Bit flags for storage features; None is zero and PatchUpdates is bit 1.
 */
using System;

namespace NorvoNo
{
	[Flags]
	public enum CloudRecordStorageFeatures {
		None = 0,
		PatchUpdates = 1
	}
}
