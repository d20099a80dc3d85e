/*
 * Puts a TagsInputView into an edit render item. It fills in a localized placeholder, the tag list
 * data source factory and an optional tag validator.
 */
using System;
using NorvoNo.Presentation;

namespace NorvoNo
{
    public class TagsEditRenderItemView : EditRenderItemView
    {
        public TagsEditRenderItemView(ITagListDataSourceFactory tagListDataSourceFactory, Func<string, bool> validateTag = null)
        {
            TagsInputView = new TagsInputView
            {
                Placeholder = ResourceName.tag_input_placeholder.ToLocalized(),
                TagListDataSourceFactory = tagListDataSourceFactory,
                ValidateTag = validateTag
            };
            // The tag input becomes the whole content of this item.
            Content = TagsInputView;
        }

        /// <summary>
        /// Exposed so callers can read or bind the tags and the other settings of the inner input.
        /// </summary>
        public TagsInputView TagsInputView { get; private set; }

        /// <summary>
        /// Forwards to the inner input, so the inner view holds the only copy of the placeholder.
        /// </summary>
        public string Placeholder
        {
            get => TagsInputView.Placeholder;
            set => TagsInputView.Placeholder = value;
        }
    }
}
