/*
 * Shows tags as tappable labels, each opening a selector over ExistingTags; a pick replaces that
 * label's text, rebuilds the list and raises TagsChanged. Setting Tags builds one label per tag
 * plus a trailing blank label, so picking from the blank label adds a tag. Reading Tags returns
 * the non-blank text of Entry children in order.
 */
namespace NorvoNo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CSharpForMarkup;
    using Xamarin.Forms;
    using static CSharpForMarkup.XamarinFormsMarkupExtensions;

    public class BulkRemoveTagsInputView : StackLayout
    {
        public event Action<List<string>> TagsChanged;

        /// <summary>
        /// Options shown in every selector; assign before a label is tapped.
        /// </summary>
        public List<string> ExistingTags
        {
            get; set;
        }

        public List<string> Tags
        {
            get
            {
                return Children.Where(x => x is Entry entry && !string.IsNullOrWhiteSpace(entry.Text))
                    .Cast<Entry>().Select(x => x.Text).ToList();
            }

            set
            {
                UpdateContents(value);
            }
        }

        View CreateTagInput(string tag)
        {
            var editLabel = new EditLabel
            {
                Placeholder = ResourceName.Tag.ToLocalized(),
                Text = tag
            };

            // The command captures this label so the pick writes back to it.
            editLabel.Command = new Command(() => OnClick(editLabel));

            return editLabel;
        }

        async void OnClick(EditLabel editLabel)
        {
            // Taps are ignored while the view is disabled.
            if (!IsEnabled)
            {
                return;
            }

            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<string>(ResourceName.EditTag.ToLocalized(), async x =>
            {
                await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();

                editLabel.Text = x;
                // Read after the new text is set, so the pick is included; the rebuild then adds a
                // fresh blank label.
                var tags = Tags;
                UpdateContents(tags);
                TagsChanged?.Invoke(tags);
            })
            {
                // The label's current text is preselected, null for the blank label.
                SelectedItem = editLabel.Text,
                ItemsSource = ExistingTags,
                ItemTemplate = new DataTemplate(typeof(SelectorViewCell))
            });
        }

        private void UpdateContents(List<string> tags)
        {
            Children.Clear();
            if (tags != null && tags.Any())
            {
                foreach (var tag in tags)
                {
                    Children.Add(CreateTagInput(tag));
                }
            }

            Children.Add(CreateTagInput(null));
        }
    }
}
