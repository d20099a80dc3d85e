/*
 * A LinearLayout that inflates a label TextView and an AutoCompleteTextView and exposes the
 * input's text, hint, adapter, input type, IME options and error through null-guarded properties.
 * Changes reach the owner through one callback, onSelectionChanged: typing reports the current
 * text with a null id, and picking a suggestion reports the text with the adapter's row id for
 * that position. Text and click handlers are attached only while the view is in a window; on
 * detach the callback is set aside and restored on reattach. With showFloatingLabel on, the label
 * is visible when there is text or AlwaysShowFloatingLabel is set, and invisible otherwise.
 */
using System;

using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using static Android.Views.ViewGroup;

namespace NorvoNo.Shared.Droid
{
	/// <summary>
	/// Provides an <seealso cref="AutoCompleteTextView" /> that supports displaying a floating label
	/// whenever the text box contains a value.
	/// </summary>
    public class EntityAutoCompleteTextView : LinearLayout
	{
		#region Constructors

		/// <summary>
		/// All setup runs in Initialize, so the inner views exist before any property is used.
		/// </summary>
		public EntityAutoCompleteTextView(Context context, string value, Action<string, long?> onSelectionChanged, IBaseListAdapter adapter,
										  string placeholder = null, bool showFloatingLabel = false, bool enabled = true)
			: base(context)
		{
			Initialize(value, onSelectionChanged, adapter, placeholder, showFloatingLabel, enabled);
		}

	    #endregion

		#region Setup

		void Initialize(string value, Action<string, long?> onSelectionChanged, IBaseListAdapter adapter,
						string placeholder = null, bool showFloatingLabel = false, bool enabled = true)
		{
			// Inflated with attachToRoot true into this view, so the FindViewById calls below find
			// its children; LayoutResourceId lets a subclass supply another layout with the same
			// ids.
			using (var inflater = LayoutInflater.FromContext(Context))
				inflater.Inflate(LayoutResourceId, this, true);
				
			tvLabel = FindViewById<TextView>(Resource.Id.tv_label);
			// Virtual so a subclass can return a different AutoCompleteTextView from its layout.
			acValue = FindInput();
			acValue.Enabled = enabled;
			acValue.Text = value;
			// The placeholder is both the hint inside the box and the label text above it.
			acValue.Hint = tvLabel.Text = placeholder;
			
			// Assigned after acValue exists because the Adapter setter writes to it; a null
			// adapter is ignored.
			this.Adapter = adapter;
			
			this.onSelectionChanged = onSelectionChanged;
			this.showFloatingLabel = showFloatingLabel;
			if (showFloatingLabel)
			{
				// Starting value decides visibility: value "abc" shows the label, an empty value
				// leaves it Invisible with its space kept; without a floating label it is Gone and
				// takes no space.
				ShowLabel = ShouldShowFloatingLabel;
			}
			else
			{
				tvLabel.Visibility = ViewStates.Gone;
			}
		}

		/// <summary>
		/// The setter updates the label at once without checking showFloatingLabel, so it also
		/// changes a label that Initialize made Gone.
		/// </summary>
		protected bool AlwaysShowFloatingLabel
		{
			get { return alwaysShowFloatingLabel; }
			set
			{
				alwaysShowFloatingLabel = value;
				ShowLabel = ShouldShowFloatingLabel;
			}
		}

		protected TextView FloatingLabel
		{
			get { return tvLabel; }
		}

		protected virtual AutoCompleteTextView FindInput()
		{
			return FindViewById<AutoCompleteTextView>(Resource.Id.ac_value);
		}

		#endregion

		#region Properties

		public string Title
		{
			get { return tvLabel?.Text; }
			set
			{
				if (acValue != null)
					acValue.Hint = value;

				if (tvLabel != null)
					tvLabel.Text = value;
			}
		}

		/// <summary>
		/// While attached, assigning the input's text also runs TextChangedHandler, so the callback
		/// fires with a null id.
		/// </summary>
		public string Text
		{
			get
			{
				if (acValue == null)
					return String.Empty;

				return acValue.Text;
			}
			set
			{
				if (acValue != null)
				{
					acValue.Text = value;
					if (showFloatingLabel)
						ShowLabel = ShouldShowFloatingLabel;
				}
			}
		}

		/// <summary>
		/// Null is ignored and the previous adapter kept; ItemClickHandler uses this same adapter
		/// to turn a position into a row id.
		/// </summary>
		public IListAdapter Adapter
		{
			get { return adapter; }
			set
			{
				if (value != null)
				{
					adapter = value;
					acValue.Adapter = adapter;
				}
			}
		}

		/// <summary>
		/// Returns default(InputTypes) when there is no input view.
		/// </summary>
		public InputTypes InputType
		{
			get
			{
				if (acValue == null)
					return default(InputTypes);

				return acValue.InputType;
			}
			set
			{
				if (acValue != null)
					acValue.InputType = value;
			}
		}

		public ImeAction ImeOptions
		{
			get
			{
				if (acValue == null)
					return ImeAction.None;

				return acValue.ImeOptions;
			}
			set
			{
				if (acValue != null)
					acValue.ImeOptions = value;
			}
		}

		public string Error
		{
			get
			{
				if (acValue == null)
					return String.Empty;
				return acValue.Error;
			}
			set
			{
				if (acValue != null)
					acValue.Error = value;
			}
		}

		TextView tvLabel;
		AutoCompleteTextView acValue;

		IListAdapter adapter;

		bool showFloatingLabel;
		bool alwaysShowFloatingLabel;
		/// <summary>
		/// This field is public and is set aside on detach, then put back on reattach unless a
		/// caller assigned another one in the meantime.
		/// </summary>
		public Action<string, long?> onSelectionChanged;
		Action<string, long?> detachedSelectionChanged;

		public AutoCompleteTextView AutoCompleteTextView => acValue;

		public TextView TitleLabel => tvLabel;

		/// <summary>
		/// Hidden means Invisible, not Gone, so the label's space stays reserved and the input does
		/// not shift.
		/// </summary>
		bool ShowLabel
		{
			get { return tvLabel != null && tvLabel.Visibility == ViewStates.Visible; }
			set
			{
				if (tvLabel != null)
					tvLabel.Visibility = value ? ViewStates.Visible : ViewStates.Invisible;
			}
		}
		#endregion

		#region Overrides

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			// The parked callback comes back only if nobody assigned a new one while detached; a
			// new assignment wins.
			if (onSelectionChanged == null)
				onSelectionChanged = detachedSelectionChanged;
			detachedSelectionChanged = null;
			if (acValue != null)
			{
				// Subscribing here and unsubscribing in OnDetachedFromWindow keeps one
				// subscription per attach.
				acValue.TextChanged += TextChangedHandler;
				acValue.ItemClick += ItemClickHandler;
			}
		}

		void ItemClickHandler(object sender, AdapterView.ItemClickEventArgs e)
		{
			if (onSelectionChanged != null)
			{
				var rowId = adapter.GetItemId(e.Position);
				onSelectionChanged(Text, rowId);
			}
		}

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            if (acValue != null)
            {
                acValue.TextChanged -= TextChangedHandler;
                acValue.ItemClick -= ItemClickHandler;
            }
            // Setting the callback aside on detach stops the owner being called while detached;
            // it is put back on reattach.
            detachedSelectionChanged = onSelectionChanged;
            onSelectionChanged = null;
        }

        void TextChangedHandler(object sender, Android.Text.TextChangedEventArgs e)
		{
			if (onSelectionChanged != null)
			{
				var editText = sender as EditText;
				if (editText != null)
				{
					// Any typing clears the error shown on the input, but only while a callback is
					// set.
					editText.Error = null;
				}

				// A null id marks free typing, as opposed to a row picked from the list.
				onSelectionChanged(Text, null);
				if (showFloatingLabel)
				{
					ShowLabel = ShouldShowFloatingLabel;
				}
			}
		}

		/// <summary>
		/// For example, empty text with AlwaysShowFloatingLabel false hides the label, and "a"
		/// shows it.
		/// </summary>
		bool ShouldShowFloatingLabel => AlwaysShowFloatingLabel || !string.IsNullOrEmpty(Text);

		/// <summary>
		/// An override must name a layout that holds tv_label and, unless FindInput is overridden,
		/// ac_value.
		/// </summary>
		protected virtual int LayoutResourceId => Resource.Layout.entity_auto_complete_text_view;

		#endregion
	}
}
