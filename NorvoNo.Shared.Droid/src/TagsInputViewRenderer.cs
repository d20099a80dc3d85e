/*
 * Keeps a TagsInputView and its native TagsAutoCompleteTextView in step in both directions. When
 * an element attaches, the renderer creates the control if it has none and pushes every mapped
 * element property onto it. After that, each property change pushes only the value that changed.
 * Edits made in the control come back through the OnTagsChanged callback, which writes keys and
 * tags onto the element. The _tagsFromControl flag is set while that write runs, so the Tags
 * change it raises is not pushed back into the control.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Android.Content;
using Android.Views;
using Android.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.TagsInputView), typeof(NorvoNo.Shared.Droid.TagsInputViewRenderer))]

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Renderer that maps TagsInputView properties to the native TagsAutoCompleteTextView.
    /// </summary>
    public class TagsInputViewRenderer : ViewRenderer<TagsInputView, TagsAutoCompleteTextView>
    {
        /// <summary>
        /// True only while OnTagsChanged assigns Element.Tags, so the property-changed handler
        /// skips copying tags that came from the control back into it.
        /// </summary>
        private bool _tagsFromControl;

        public TagsInputViewRenderer(Context context) : base(context)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Native control cleanup is done only when disposing managed state.
            if (disposing)
                Control?.Cleanup();

            base.Dispose(disposing);
        }

        protected override TagsAutoCompleteTextView CreateNativeControl()
        {
            // Reads Element, so this can only run once an element is attached.
            var result = new TagsAutoCompleteTextView(Context, null, OnTagsChanged, Element.TagListDataSourceFactory, false, Element.IsEnabled);
            // Horizontal padding is read from a dimension resource in pixels, and vertical padding
            // is zero.
            var padding = Resources.GetDimensionPixelSize(Resource.Dimension.element_padding_horizontal);
            result.SetPadding(padding, 0, padding, 0);
            result.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            return result;
        }

        /// <summary>
        /// Passed to the control's constructor as its tag-change callback, so it relies on both
        /// Element and Control being set when the control fires it.
        /// </summary>
        private void OnTagsChanged(List<string> newTags)
        {
            // Tag keys are copied from the control before the tags, so a handler on Tags sees
            // matching keys.
            Element.TagKeys = Control.TagKeys;
            _tagsFromControl = true;
            // The finally block resets the flag even if a Tags handler throws. Without it, later
            // Tags changes made on the element would be skipped until the next callback.
            try
            {
                Element.Tags = newTags;
            }
            finally
            {
                _tagsFromControl = false;
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<TagsInputView> e)
        {
            base.OnElementChanged(e);

            // When the element detaches, NewElement is null, so the control is left untouched.
            if (e.NewElement != null)
            {
                // The control is created once and reused when the element changes.
                if (Control == null)
                    SetNativeControl(CreateNativeControl());

                // UpdateTagKeys runs before UpdateTags, which matches the keys-then-tags order
                // used in OnTagsChanged.
                UpdateFullObjectType();
                UpdateTagSeparators();
                UpdateMaxTagLength();
                UpdatePlaceholder();
                UpdateTagKeys();
                // Tags sync on element change and on later changes to Tags.
                UpdateTags();
                UpdateValidateTag();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Each branch pushes a single property. A Tags change is ignored while the control
            // itself is writing tags.
            if (e.PropertyName == TagsInputView.FullObjectTypeProperty.PropertyName)
                UpdateFullObjectType();
            else if (e.PropertyName == TagsInputView.TagSeparatorsProperty.PropertyName)
                UpdateTagSeparators();
            else if (e.PropertyName == TagsInputView.MaximumTagLengthProperty.PropertyName)
                UpdateMaxTagLength();
            else if (e.PropertyName == TagsInputView.PlaceholderProperty.PropertyName)
                UpdatePlaceholder();
            else if (e.PropertyName == TagsInputView.TagKeysProperty.PropertyName)
                UpdateTagKeys();
            else if (e.PropertyName == TagsInputView.ValidateTagProperty.PropertyName)
                UpdateValidateTag();
            else if (e.PropertyName == TagsInputView.TagsProperty.PropertyName && !_tagsFromControl)
                UpdateTags();
        }

        private void UpdateValidateTag()
        {
            Control.ValidateTag = Element.ValidateTag;
        }

        private void UpdateFullObjectType()
        {
            Control.FullObjectType = Element.FullObjectType;
        }

        private void UpdateTagSeparators()
        {
            Control.TagSeparators = Element.TagSeparators;
        }

        private void UpdateMaxTagLength()
        {
            Control.MaximumTagLength = Element.MaximumTagLength;
        }

        private void UpdatePlaceholder()
        {
            Control.Placeholder = Element.Placeholder;
        }

        private void UpdateTagKeys()
        {
            // Copied with ToList so the control does not share the element's collection.
            Control.TagKeys = Element.TagKeys.ToList();
        }

        private void UpdateTags()
        {
            // The control gets its own copy of the list. ToList throws on a null source, so
            // Element.Tags must not be null here.
            Control.Tags = Element.Tags.ToList();
        }
    }
}
