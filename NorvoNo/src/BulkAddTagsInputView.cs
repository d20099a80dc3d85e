/*
 * Keeps an editable column of tag entries with an add button after them. Setting Tags rebuilds the
 * children as one entry per tag, then a blank entry, then the button; reading Tags returns the
 * non-blank entry texts in order. The button shows only while no entry is blank, and each text
 * change rechecks it and raises TagsChanged with the current list.
 */
namespace NorvoNo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CSharpForMarkup;
    using Xamarin.Forms;
    using static CSharpForMarkup.XamarinFormsMarkupExtensions;

    public class BulkAddTagsInputView : StackLayout
    {
        /// <summary>
        /// Created once and re-added on every rebuild, so it stays the last child.
        /// </summary>
        ImageButton addTagButton;

        public event Action<List<string>> TagsChanged;

        public BulkAddTagsInputView()
        {
            Children.Add(addTagButton = new ImageButton
            {
                Margin = new Thickness(10, 0),
                HorizontalOptions = LayoutOptions.Start,
                Source = SvgImageSource.FromSvgFile("add_black_24dp.svg", new Size(24, 24), false, tint: PresentationTheme.CustomAppTheme.TextColorSecondary),
                Command = new Command(OnAddTapped),
                IsVisible = false
            });
        }

        public List<string> Tags
        {
            get
            {
                // Whitespace-only entries are left out, so a blank trailing entry never adds an
                // empty tag.
                return Children.Where(x => x is Entry entry && !string.IsNullOrWhiteSpace(entry.Text))
                    .Cast<Entry>().Select(x => x.Text).ToList();
            }

            set
            {
                UpdateContents(value);
            }
        }

        void OnAddTapped()
        {
            var control = CreateTagInput(null);
            // Inserting at Count - 1 puts the new entry just before the button; before Tags is
            // first set the button is the only child, so the entry goes at index 0.
            Children.Insert(Children.Count - 1, control);
            control.Focus();
            // The new blank entry makes the button hide until it gets text.
            UpdateAddTagButton();
        }

        View CreateTagInput(string tag)
        {
            return new Entry
            {
                Placeholder = ResourceName.Tag.ToLocalized(),
                Text = tag,
            }.AddBehavior(new EntryTextChangedBehavior { Command = new Command<string>(OnTagTextChanged) });
        }

        void OnTagTextChanged(string text)
        {
            UpdateAddTagButton();
            TagsChanged?.Invoke(Tags);
        }

        private void UpdateContents(List<string> tags)
        {
            // Clearing also removes the button, which is appended again below.
            Children.Clear();
            if (tags != null && tags.Any())
            {
                foreach (var tag in tags)
                {
                    Children.Add(CreateTagInput(tag));
                }
            }
            Children.Add(CreateTagInput(null));
            Children.Add(addTagButton);
            UpdateAddTagButton();
        }

        void UpdateAddTagButton()
        {
            addTagButton.IsVisible = !AnyEmptyInputs;
        }

        /// <summary>
        /// Only Entry children count; the button is skipped because it is not an Entry.
        /// </summary>
        bool AnyEmptyInputs
        {
            get
            {
                return Children.Any(x =>
                {
                    var entry = x as Entry; return entry != null && string.IsNullOrWhiteSpace(entry.Text);
                });
            }
        }
    }
}
