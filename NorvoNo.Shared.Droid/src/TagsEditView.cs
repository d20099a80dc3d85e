/*
 * Implements an editable tag field: tag labels wrap across lines like chips, followed by an
 * autocomplete text input found in the child layout. Typing a separator, pasting, pressing Enter,
 * losing focus or picking a suggestion turns input text into a label through CompleteTag. A label
 * is removed by its popup menu, or by a delete key press while the input is empty. TagKeys gains
 * an entry each time a tag is added and loses the one at the label's index when a label is
 * removed. OnMeasure and LayoutContent apply the same wrapping rule, so the measured height
 * matches what is laid out. The input and its event handlers are bound in OnAttachedToWindow and
 * released in OnDetachedFromWindow, and TagTextView wraps the soft keyboard's input connection so
 * its deletes are reported too.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Platform.Android;
using PopupMenu = AndroidX.AppCompat.Widget.PopupMenu;

namespace NorvoNo.Shared.Droid
{
	public class TagsEditView : ViewGroup
	{
        /// <summary>
        /// Layout inflated once per tag label. It is set only from the layout_tag attribute, so the
        /// view must be created from XML with that attribute for RenderTag to work.
        /// </summary>
        private int tagLayoutId;
        private TagTextView input;
        List<View> labels = new List<View>();
        /// <summary>
        /// Gap sizes default to these pixel counts; LoadAttributes overrides them from dimension
        /// attributes.
        /// </summary>
        int labelGap = 2;
        int lineGap = 2;
        int inputGap = 4;
        bool isReadOnly;
        /// <summary>
        /// Index into labels of the tag whose popup menu is open, or -1 when none is.
        /// </summary>
        int selectedLabelIndex = -1;
        int maxLines;
        char[] tagSeparators;
        /// <summary>
        /// Width kept free for the input at the end of a row. It also acts as the smallest width a
        /// label is counted as when deciding whether to wrap.
        /// </summary>
        int minimumInputWidth = 80;
        const int MaximumVisibleTags = 100;
        const long AddDuration = 300;
        const long DeleteDuration = 100;
        const string MoreTagLabel = "...";
        public int MaximumTagLength { get; set; } = 32;
        /// <summary>
        /// Keys removed by the same index as labels. Tags created through the Tags setter get no
        /// key, so removal tolerates indexes out of range.
        /// </summary>
        public List<string> TagKeys = new List<string>();
        /// <summary>
        /// Optional check run before a typed tag becomes a label. Returning false rejects it, and a
        /// null delegate accepts every tag.
        /// </summary>
        public Func<string, bool> ValidateTag;

        public TagsEditView(Context context) : base(context)
		{
			Initialize(context, null);
		}

		public TagsEditView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize(context, attrs);
		}

		public TagsEditView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize(context, attrs);
		}

		void Initialize(Context context, IAttributeSet attrs)
		{
            // Separators default to the shared constant even when attributes are loaded, since
            // LoadAttributes does not read them.
            tagSeparators = Constants.DEFAULT_TAG_SEPARATORS;
			if (attrs != null)
				LoadAttributes(context, attrs);
		}

        public string Placeholder
        {
            get
            {
                // Null when no input child has been found, so reading and writing the placeholder
                // are harmless on a read-only layout.
                return Input?.Hint;
            }
            set
            {
                if (Input != null)
                {
                    Input.Hint = value;
                    Input.SetHintTextColor(PresentationTheme.CustomAppTheme.TextColorTertiary.ToAndroid());
                }
            }
        }

        public char[] TagSeparators
        {
            get { return tagSeparators; }
            set
            {
                // Null is ignored, so IndexOfAny and Split in OnTextChanged always receive an
                // array.
                if (value != null)
                    tagSeparators = value;
            }
        }

        public List<string> Tags
        {
            get
            {
                // Includes pending input text, so a tag typed but not yet completed is still
                // reported.
                return BuildTags(true);
            }
            set
            {
                // Rebuilds every label without animation. Existing TagKeys entries are left
                // untouched.
                CleanupLabels();
				// Only the last MaximumVisibleTags tags get labels, behind a "..." label. For
				// example, 150 tags start at index 50 and produce 101 labels; exactly 100 tags
				// start at 0 and add no "..." label.
				var firstVisibleItemIndex = value.Count < MaximumVisibleTags ? 0 : value.Count - MaximumVisibleTags;
                if (firstVisibleItemIndex > 0)
                {
                    // Add label for hidden tags
                    AddTagLabel(MoreTagLabel, false);
                }
				for (int i = firstVisibleItemIndex; i < value.Count; ++i)
				{
					AddTagLabel(value[i], false);
				}
				RequestLayout();
                OnHeightChanged();
            }
        }

        private void RemoveTagKey(int index)
        {
            // Out-of-range indexes, such as those of labels that never got a key, are ignored
            // instead of throwing.
            if ((TagKeys.Count > 0) && (index > -1) && (index < TagKeys.Count))
            {
                TagKeys.RemoveAt(index);
            }
        }

        private void AddTagKey(string key)
        {
            TagKeys.Add(key);
        }

        public AutoCompleteTextView Input
        {
            get
            {
                // Looked up lazily, because the input is a child from the inflated layout and may
                // not exist when this is first read.
                if (input == null)
                {
                    input = FindViewById<TagTextView>(Resource.Id.input);
                    input?.SetAutomationId(Reference.AutomationIds.TagsEdit_Input);
                    input?.SetHintTextColor(new Color(ContextCompat.GetColor(Context, Resource.Color.standard_light_gray)));
                }
                return input;
            }
        }

        public event EventHandler TagsChanged;

		public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

		public event EventHandler HeightChanged;

        // Limit the height of the control to a maximum number of lines.
        // Set to 0 for unlimited
        public int MaxLines
        {
            get { return maxLines; }
            set
            {
                if (maxLines != value)
                {
                    maxLines = value;
                    RequestLayout();
                }
            }
        }

		List<string> BuildTags(bool includeEdit)
		{
			List<string> tags = new List<string>();
			foreach (var label in labels)
			{
                // Each label's text, including the "..." label when present.
                tags.Add(GetLabelText(label).Text);
			}
			if (includeEdit && input != null)
			{
				// Trimmed pending text is added only if non-empty and not already a label. For
				// example, labels "a", "b" and input " c " give [a, b, c], while input "a" gives
				// [a, b].
				var tag = Input.Text.Trim();
				if (!string.IsNullOrEmpty(tag) && tags.IndexOf(tag) < 0)
					tags.Add(tag);
			}
			return tags;
		}

        TextView GetLabelText(View label)
        {
            return label.FindViewById<TextView>(Resource.Id.text);
        }

		void AddTagLabel(string tag, bool animated)
		{
			LayoutInflater inflater = Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
			View row;

			// The transition animates only this one addition. Non-animated additions clear it, so
			// that bulk rebuilds from the Tags setter appear at once.
			if (animated) {
				var transition = new Android.Animation.LayoutTransition();
				transition.SetDuration(AddDuration);
				this.LayoutTransition = transition;
			}
			else
				this.LayoutTransition = null;

			row = RenderTag(inflater, tag);
			AddView(row);
			// Labels follow the control's enabled state at the time they are created.
			row.Enabled = Enabled;
			labels.Add(row);
		}

        public virtual void Cleanup()
        {
            if (input != null)
            {
                // Only the reference is dropped; handlers stay attached until
                // OnDetachedFromWindow, which skips the unsubscribe once input is null.
                input = null;
            }
            CleanupLabels();
        }

        void CleanupLabels()
		{
			// Removes from the front without animation until the list is empty. RemoveTagLabel
			// also takes each label out of the list, so the loop ends.
			while (labels.Count > 0)
				RemoveTagLabel(labels[0], false);
			labels = new List<View>();
		}

		void RemoveTagLabel(View label, bool animate)
		{
			// Unsubscribes the click handler RenderTag attached, before the view leaves the
			// hierarchy.
			label.Click -= OnTagLabelClick;

			if (animate)
			{
				var transition = new Android.Animation.LayoutTransition();
				transition.SetDuration(DeleteDuration);
				this.LayoutTransition = transition;
			}
			else
				this.LayoutTransition = null;
			RemoveView(label);
			labels.Remove(label);
		}

        bool IsMoreLabel(View label)
        {
            // The "..." placeholder is recognised by its text alone, so a real tag with that exact
            // text is treated the same way.
            return GetLabelText(label).Text == MoreTagLabel;
        }

        void OnTagsChanged()
		{
			TagsChanged?.Invoke(this, EventArgs.Empty);
		}

		public bool CompleteTag(string withKey = null, bool bypassValidation = false)
		{
			// Empty or duplicate input is rejected before validation runs. Returns true only when
			// a label was added.
			if (!IsNewTagDuplicate && input != null)
            {
                // Only trailing separators are stripped, so "work," becomes "work" (with ',' as a
                // separator) while inner ones stay.
                var tag = Input.Text.TrimEnd(TagSeparators);
                if (!bypassValidation)
                {
                    if (ValidateTag?.Invoke(tag) == false)
                    {
                        return false;
                    }
                }
				AddTagLabel(tag, true);
				// Without an explicit key, the raw input text, before separators are trimmed, is
				// stored as the key.
				AddTagKey(withKey ?? Input.Text);
				// Clearing the text raises OnTextChanged with fewer characters after than before,
				// so the separator handling does not run again.
				Input.Text = "";
                OnHeightChanged();
                OnTagsChanged();
                return true;
			}
            return false;
		}

        bool IsNewTagDuplicate
        {
            get
            {
                if (input == null)
                    return false;
                string text = Input.Text.Trim();
                // Blank text counts as a duplicate, which is how CompleteTag refuses to add empty
                // tags.
                return text.Length == 0 || HasTag(text);
            }
        }

		bool HasTag(string tag)
		{
			return BuildTags(false).IndexOf(tag) >= 0;
		}

		void OnHeightChanged()
		{
			HeightChanged?.Invoke(this, EventArgs.Empty);
		}

		void LoadAttributes(Context context, IAttributeSet attrs)
		{
			// Styled attributes must be recycled after reading, hence the finally block.
			var a = context.ObtainStyledAttributes(attrs, Resource.Styleable.TagsEditView, 0, 0);
			try
			{
				tagLayoutId = a.GetResourceId(Resource.Styleable.TagsEditView_layout_tag, tagLayoutId);
                lineGap = (int)a.GetDimension(Resource.Styleable.TagsEditView_layout_lineGap, lineGap);
				labelGap = (int)a.GetDimension(Resource.Styleable.TagsEditView_layout_labelGap, labelGap);
				inputGap = (int)a.GetDimension(Resource.Styleable.TagsEditView_layout_inputGap, inputGap);
                minimumInputWidth = (int)a.GetDimension(Resource.Styleable.TagsEditView_layout_minimumInputWidth, minimumInputWidth);
                // Zero means the number of lines is unlimited.
                maxLines = a.GetInteger(Resource.Styleable.TagsEditView_maxLines, 0);
                // Must agree with the layout: OnAttachedToWindow throws unless an editable view
                // has an input child and a read-only view has none.
                isReadOnly = a.GetBoolean(Resource.Styleable.TagsEditView_readOnly, false);
			}
			finally
			{
				a.Recycle();
			}
		}

		void OnKeyPressed(object sender, KeyEventArgs e)
		{
			// Enter completes the pending tag and clears focus when a label was added. A release
			// of the Del key goes to the same removal as soft-keyboard deletes; any other key is
			// marked unhandled, so the input still receives it.
			if (e.KeyCode == Keycode.Enter && !isReadOnly)
			{
				if (CompleteTag(null, false))
				{
					ClearFocus();
					return;
				}
			}
			else
			{
                if (e.Event.Action == KeyEventActions.Up && e.KeyCode == Keycode.Del && !isReadOnly)
                {
                    OnDeleteKeyPressed(this, EventArgs.Empty);
                    return;
                }
			    e.Handled = false;
            }
		}

        void OnDeleteKeyPressed(object sender, EventArgs e)
        {
            // A delete removes a label only when the input is already empty, so backspacing
            // through typed text never removes tags.
            if (!isReadOnly && input.Text.Length == 0 && labels.Count > 0)
            {
                int i = labels.Count - 1;
                var label = labels[i];
                // The "..." label is never removed this way, so further deletes with it last do
                // nothing.
                if (!IsMoreLabel(label))
                {
                    RemoveTagLabel(label, true);
                    RemoveTagKey(i);
                    RequestLayout();
                    OnTagsChanged();
                    OnHeightChanged();
                }
            }
        }

        protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
            input = FindViewById<TagTextView>(Resource.Id.input);
            if (input != null)
            {
                // With a threshold of 1, suggestions appear after the first character typed.
                input.Threshold = 1;
                input.FocusableInTouchMode = true;
                // One character beyond MaximumTagLength is allowed, for example a trailing
                // separator that OnTextChanged or CompleteTag then strips.
                input.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(MaximumTagLength + 1) }); 
                input.SetBackgroundResource(0);
                input.TextChanged += OnTextChanged;
                input.FocusChange += OnFocusChanged;
                input.KeyPress += OnKeyPressed;
                input.ItemClick += OnAutoComplete;
                input.DeleteKeyPressed += OnDeleteKeyPressed;
            }
            // Editable views need an input and read-only views must not have one; any other layout
            // is rejected here.
            if (input == null && !isReadOnly || input != null && isReadOnly)
            {
                throw new InvalidOperationException("Invalid layout of the tags input control");
            }
		}

		protected override void OnDetachedFromWindow()
		{
            if (input != null)
            {
                // Every handler attached in OnAttachedToWindow is removed here, so a reattached
                // view does not receive events twice.
                input.DeleteKeyPressed -= OnDeleteKeyPressed;
                input.ItemClick -= OnAutoComplete;
                input.KeyPress -= OnKeyPressed;
                input.FocusChange -= OnFocusChanged;
                input.TextChanged -= OnTextChanged;
            }
			base.OnDetachedFromWindow();
		}

		void OnAutoComplete(object sender, AdapterView.ItemClickEventArgs e)
		{
            // Adapter items are Java objects and are converted to a managed object before the type
            // check.
            var javaItem = input.Adapter.GetItem(e.Position);
            var item = javaItem == null ? null : ObjectTypeHelper.Cast<object>(javaItem);
            if (item is ITagWithKey tagWithKey)
            {
                // Suggestions that carry a key are added with that key and skip ValidateTag. Other
                // suggestions go through normal validation.
                CompleteTag(tagWithKey.Key, true);
            }
            else
            {
                CompleteTag(null, false);
            }
		}

        void OnFocusChanged(object sender, FocusChangeEventArgs e)
        {
            // Leaving the field completes any valid pending text and discards whatever was
            // rejected.
            if (!e.HasFocus && input != null)
            {
                CompleteTag(null, false);
                input.Text = "";
            }
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // The text change is always forwarded first, even when it is then turned into tags.
            TextChanged?.Invoke(this, e);
            // Runs only when characters were added and the text now contains a separator.
            // Deletions, and the Text = "" resets below, skip this block.
            if (e.AfterCount > e.BeforeCount && input.Text.IndexOfAny(TagSeparators) >= 0)
            {
                if (e.AfterCount - e.BeforeCount > 1)
                {
                    // When more than 1 character added, parse all the pasted text to understand tags
                    var tags = BuildTags(false);
                    // For example, pasting "a, b,a" (with ',' as a separator) splits into "a", "
                    // b", "a". Trimming gives "a" and "b", and the repeated "a" is dropped.
                    var rest = input.Text.Split(TagSeparators);
                    var isTagAdded = false;
                    foreach (var tag in rest)
                    {
                        var theTag = tag.Trim();
                        if (!string.IsNullOrWhiteSpace(theTag) && tags.IndexOf(theTag) < 0)
                        {
                            tags.Add(theTag);
                            AddTagKey(theTag);
                            isTagAdded = true;
                        }
                    }
                    // The whole pasted text is cleared, including any final piece after the last
                    // separator.
                    input.Text = "";
                    if (isTagAdded)
                    {
                        // Replacing Tags rebuilds every label; each pasted tag's key was appended
                        // to TagKeys above.
                        Tags = tags;
                        OnTagsChanged();
                        RequestLayout();
                    }
                }
                else
                {
                    // A single typed separator is removed wherever it appears and the caret moves
                    // to the end. CompleteTag then adds the remaining text, so "abc," becomes the
                    // tag "abc".
                    var tag = input.Text;
                    foreach (var c in TagSeparators)
                    {
                        tag = tag.Replace(c.ToString(), "");
                    }
                    input.Text = tag;
                    input.SetSelection(tag.Length);
                    CompleteTag(null, false);
                }
            }
        }

        View RenderTag(LayoutInflater layoutInflater, string tag)
		{
			// Inflated without a parent, so AddView in AddTagLabel supplies the layout params.
			var row = layoutInflater.Inflate(tagLayoutId, null);
            row.SetAutomationId(Reference.AutomationIds.TagsEdit_Tag);
            var labelView = GetLabelText(row);
            labelView.Text = tag;
            // Read-only labels get no click handler, so no removal menu can be opened from them.
            if (!isReadOnly)
                row.Click += OnTagLabelClick;
			return row;
		}

		void OnTagLabelClick(object sender, EventArgs e)
		{
            // Dims the tapped label while its menu is open.
            SelectedLabelIndex = labels.IndexOf(sender as View);
            AndroidX.AppCompat.Widget.PopupMenu popup = new PopupMenu(Context, sender as View);
            popup.MenuItemClick += OnTagMenuItemClick;
            popup.DismissEvent += OnTagMenuDismissed;
            // Any item of this menu removes the label; OnTagMenuItemClick does not look at which
            // item was picked.
            popup.MenuInflater.Inflate(Resource.Menu.tag_label_menu, popup.Menu);
            popup.Show();
		}

        int SelectedLabelIndex
        {
            get
            {
                return selectedLabelIndex;
            }
            set
            {
                // Restores full opacity on the previously selected label before dimming the new
                // one. The range checks make -1, or an index left over from a removed label,
                // harmless.
                if (selectedLabelIndex >= 0 && selectedLabelIndex < labels.Count)
                {
                    labels[selectedLabelIndex].Alpha = 1f;
                }
                selectedLabelIndex = value;
                if (selectedLabelIndex >= 0 && selectedLabelIndex < labels.Count)
                {
                    labels[selectedLabelIndex].Alpha = 0.5f;
                }
            }
        }

        void OnTagMenuItemClick(object sender, PopupMenu.MenuItemClickEventArgs e)
        {
            // The label is removed by its index at the time of the click, and its key is removed
            // at the same index.
            if (SelectedLabelIndex >= 0 && SelectedLabelIndex < labels.Count)
            {
                RemoveTagLabel(labels[SelectedLabelIndex], true);
                RemoveTagKey(selectedLabelIndex);
                OnHeightChanged();
                OnTagsChanged();
            }
            // Resets the selection so that the later dismiss has nothing to restore.
            SelectedLabelIndex = -1;
        }

        void OnTagMenuDismissed(object sender, PopupMenu.DismissEventArgs e)
        {
            SelectedLabelIndex = -1;
            // The popup is unsubscribed on dismiss, so each popup's handlers are released once it
            // closes.
            e.Menu.MenuItemClick -= OnTagMenuItemClick;
            e.Menu.DismissEvent -= OnTagMenuDismissed;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

			var maxWidth = MeasureSpec.GetSize(widthMeasureSpec);
            var maxHeight = MeasureSpec.GetSize(heightMeasureSpec);
            var heightMode = MeasureSpec.GetMode(heightMeasureSpec);
			// From here on, maxWidth is the content width inside horizontal padding.
			maxWidth -= PaddingLeft + PaddingRight;

			int height = 0;
			int rowWidth = 0;
			int rowHeight = 0;
            int rowsCount = 0;
			int rowChildrenCount = 0;
			int finalWidth = 0;
            bool truncated = false;

            // Children may use up to the content width; the height is limited only when the parent
            // gives a bound.
            var childWidthMeasureSpec = MeasureSpec.MakeMeasureSpec(maxWidth, MeasureSpecMode.AtMost);
            var childHeightMeasureSpec = heightMode != MeasureSpecMode.Unspecified ? MeasureSpec.MakeMeasureSpec(maxHeight, MeasureSpecMode.AtMost) : heightMeasureSpec;

			foreach (var view in labels)
			{
				MeasureChildWithMargins(view, childWidthMeasureSpec, 0, childHeightMeasureSpec, 0);
				rowHeight = Math.Max(rowHeight, view.MeasuredHeight);
				// Check if we exceeded the row width and need to wrap to the next
				if (maxWidth > 0 && ((rowWidth + Math.Max(view.MeasuredWidth, minimumInputWidth) > maxWidth) && rowChildrenCount > 0))
				{
					finalWidth = Math.Max(finalWidth, rowWidth);
					rowWidth = 0;
					// Wrap to next line adding height
					height += rowHeight;
					rowHeight = view.MeasuredHeight;
					rowChildrenCount = 0;
                    ++rowsCount;
                    // When the wrap reaches maxLines, measuring stops and later labels add no
                    // height. For example, with maxLines 2 the loop breaks at the second wrap, so
                    // two rows are counted.
                    if (maxLines > 0 && rowsCount >= maxLines)
                    {
                        truncated = true;
                        break;
                    }
                    // The line gap is added only when another row follows, never after the last
                    // row.
                    height += lineGap;
				}
				// Add the size of the label plus horizontal margin to the row width
				rowWidth += (view.MeasuredWidth + labelGap);
				++rowChildrenCount;
			}

			// Measure the input control
			if (input != null)
			{
				MeasureChildWithMargins(input, childWidthMeasureSpec, 0, childHeightMeasureSpec, 0);
				if (maxWidth > 0)
				{
					// The input sits after inputGap. It wraps to its own row when less than
					// minimumInputWidth would remain.
					rowWidth += inputGap;
					if (rowWidth + minimumInputWidth > maxWidth)
					{
						// Wrap to next line
						finalWidth = Math.Max(finalWidth, rowWidth);
						rowWidth = 0;
						// Increase height to make room for label
						height += rowHeight + lineGap;
					}
				}
				// Add the overall width
				finalWidth = Math.Max(finalWidth, rowWidth + minimumInputWidth);
				// The last row is as tall as the taller of the labels and the input.
				height += Math.Max(rowHeight, input.MeasuredHeight);
			}
			else if (!truncated)
			{
				// Without an input, the open row of labels is added, unless truncation already
				// counted the rows that are shown.
				height += rowHeight;
			}

			finalWidth += PaddingLeft + PaddingRight;
			height += PaddingTop + PaddingBottom;

			// The width always fills the given spec; only the height is computed, and finalWidth
			// is not used here.
			SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), height);
		}
		
		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs)
		{
			return new ViewGroup.MarginLayoutParams(Context, attrs);
		}

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
		{
			return new ViewGroup.MarginLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
		}

		protected override bool CheckLayoutParams(ViewGroup.LayoutParams p)
		{
			return p is ViewGroup.MarginLayoutParams;
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			LayoutContent(l, t, r, b);
		}

		void LayoutContent(int left, int top, int right, int bottom)
		{
			var x = PaddingLeft;
			var y = PaddingTop;
			// right becomes the content's right edge in the view's own coordinates, matching
			// maxWidth in OnMeasure.
			right -= left + PaddingRight;
			int rowHeight = 0;
			int rowCount = 0;
			int rowChildrenCount = 0;
			var textHeight = input?.MeasuredHeight ?? 0;
			int? labelTopOffset = null;
            bool rowsExceeded = false;

			foreach (var view in labels)
			{
				// Calculate the height of the label row so far
				rowHeight = Math.Max(rowHeight, view.MeasuredHeight);
				// The offset is fixed from the first label and applied to every row. It centres
				// labels against the input: a 48 px input and 32 px labels give (48 - 32) / 2 = 8.
				if (!labelTopOffset.HasValue)
				{
                    // Calculate offset for vertical alignment
                    if (rowHeight > 0 && rowHeight < textHeight)
						labelTopOffset = (textHeight - rowHeight) / 2;
					else
						labelTopOffset = 0;
				}
				// Check if we need to wrap to a new row
				if ((x + Math.Max(view.MeasuredWidth, minimumInputWidth) > right) && (rowChildrenCount > 0))
				{
					x = PaddingLeft;
					y += rowHeight + lineGap;
					rowHeight = view.MeasuredHeight;
					rowChildrenCount = 0;
					++rowCount;
				}
                // Once maxLines rows have been passed, every later label is still laid out but
                // hidden, and the flag never resets.
                if (maxLines > 0 && rowCount >= maxLines && !rowsExceeded)
                {
                    rowsExceeded = true;
                }

				// Layout the child.
				view.Layout(x, y + labelTopOffset.Value, x + view.MeasuredWidth, y + view.MeasuredHeight + labelTopOffset.Value);
                view.Visibility = rowsExceeded ? ViewStates.Invisible : ViewStates.Visible;
                ++rowChildrenCount;
				// Shift x for the next positioned control
				x += view.MeasuredWidth + labelGap;
			}

			// Layout input, if any
			if (input != null)
			{
				// A gap is added only when labels occupy the current row.
				if (x != PaddingLeft)
					x += inputGap;
				// The input moves to a new row when minimumInputWidth no longer fits; otherwise it
				// is centred vertically on a taller label row.
				if (x + minimumInputWidth > right)
				{
					x = PaddingLeft;
					y += rowHeight + lineGap;
				}
				else
				{
					x += inputGap;
					if (rowHeight > 0 && rowHeight > input.MeasuredHeight)
					{
						y += (rowHeight - input.MeasuredHeight) / 2;
					}
				}
				// The input stretches to the right content edge and is as tall as the taller of
				// the row and its own text.
				input.Layout(x, y, right, y + Math.Max(rowHeight, textHeight));
			}
		}

        /// <summary>
        /// Returns the tag input, typed as a TextView.
        /// </summary>
        public TextView ErrorTextView
        {
            get
            {
                return input;
            }
        }
	}

	/// <summary>
	/// Implements the autocomplete input used inside TagsEditView, adding a DeleteKeyPressed event
	/// for deletes made through the input connection.
	/// </summary>
	public class TagTextView : AppCompatAutoCompleteTextView
	{
        public TagTextView(Context context) : base(context)
        {
	      Initialize();
    	}

		public TagTextView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public TagTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}
	    
		void Initialize()
		{
		}

        public event EventHandler DeleteKeyPressed;

        internal void OnDelete()
        {
            DeleteKeyPressed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only an enabled view gets the wrapping connection, so a disabled one raises no delete
        /// events.
        /// </summary>
        public override IInputConnection OnCreateInputConnection(EditorInfo outAttrs)
        {
            if (Enabled)
                return new TagInputConnection(this, base.OnCreateInputConnection(outAttrs), true);

            return base.OnCreateInputConnection(outAttrs);
        }

        class TagInputConnection : InputConnectionWrapper
        {
            TagTextView input;

            public TagInputConnection(TagTextView input, IInputConnection target, bool mutable) : base(target, mutable)
            {
                this.input = input;
            }

			/// <summary>
			/// Soft keyboards often send backspace as DeleteSurroundingText rather than as a key
			/// event. The event is raised first, and the deletion is then passed on to the real
			/// connection.
			/// </summary>
			public override bool DeleteSurroundingText(int beforeLength, int afterLength)
            {
                input.OnDelete();
                return base.DeleteSurroundingText(beforeLength, afterLength);
            }
        }
	}
}
