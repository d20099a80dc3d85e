/*
 * Holds settings for a picker dialog: kind, title, key/value options and the callbacks for a
 * choice or a cancel.
 */
using System;
using System.Collections.Generic;
using System.Runtime;

namespace NorvoNo.Shared.Droid
{
    public class PickerDialogConfig<TKey, TValue>
    {
		public PickerDialogKind ListKind { get; set; }
		public String Title { get; set; }
		public IEnumerable<KeyValuePair<TKey, TValue>> Options { get; set; }
		public Action<KeyValuePair<TKey, TValue>> OnOptionSelected { get; set; }
		public Action OnCancelled { get; set; }
		public bool PreserveOrder { get; set; }
		/// <summary>
		/// Defaults to true; the other flags default to false.
		/// </summary>
		public bool ShowCancelOption { get; set; } = true;
	}
}
