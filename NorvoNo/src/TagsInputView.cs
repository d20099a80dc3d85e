/*
 * Declares a tag input control as bindable properties only. These cover the current tags and tag
 * keys, a placeholder, a maximum tag length, separator characters, a validator, an object type, a
 * data source factory for tag suggestions and an error message shown through IErrorMessageView.
 * The only behaviour here is in the Tags setter, which raises TagsChanged and asks for a new
 * layout measure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using NorvoNo.Presentation;

namespace NorvoNo
{
    public class TagsInputView : View, IErrorMessageView
    {
        /// <summary>
        /// Defaults to an empty sequence rather than null, so readers can enumerate Tags without a
        /// null check until something assigns null.
        /// </summary>
        public static readonly BindableProperty TagsProperty = BindableProperty.Create(nameof(Tags), typeof(IEnumerable<string>), typeof(TagsInputView), Enumerable.Empty<string>());
        public static readonly BindableProperty TagKeysProperty = BindableProperty.Create(nameof(TagKeys), typeof(IEnumerable<string>), typeof(TagsInputView), Enumerable.Empty<string>());
        public static readonly BindableProperty TagListDataSourceFactoryProperty = BindableProperty.Create(nameof(TagListDataSourceFactory), typeof(ITagListDataSourceFactory), typeof(TagsInputView));
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(TagsInputView));
        /// <summary>
        /// Defaults to Constants.DEFAULT_TAG_LENGTH.
        /// </summary>
        public static readonly BindableProperty MaximumTagLengthProperty = BindableProperty.Create(nameof(MaximumTagLength), typeof(int), typeof(TagsInputView), Constants.DEFAULT_TAG_LENGTH);
        public static readonly BindableProperty ErrorMessageProperty = BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(TagsInputView));
        /// <summary>
        /// The default array is a single instance handed to every view that has not set its own.
        /// Replace it with a new array rather than editing its elements.
        /// </summary>
        public static readonly BindableProperty TagSeparatorsProperty = BindableProperty.Create(nameof(TagSeparators), typeof(char[]), typeof(TagsInputView), Constants.DEFAULT_TAG_SEPARATORS);
        public static readonly BindableProperty FullObjectTypeProperty = BindableProperty.Create(nameof(FullObjectType), typeof(FullObjectType), typeof(TagsInputView));
        public static readonly BindableProperty ValidateTagProperty = BindableProperty.Create(nameof(ValidateTag), typeof(Func<string, bool>), typeof(TagsInputView));

        /// <summary>
        /// Raised from the Tags setter with the value just assigned.
        /// </summary>
        public event Action<IEnumerable<string>> TagsChanged;

        public TagsInputView()
        {

        }

        public IEnumerable<string> Tags
        {
            get
            {
                return (IEnumerable<string>)GetValue(TagsProperty);
            }
            // Only assignment through this property raises TagsChanged and invalidates the
            // measure. Calling SetValue on TagsProperty directly does neither. The event fires on
            // every assignment, even when the new sequence equals the old one.
            set
            {
                SetValue(TagsProperty, value);
                TagsChanged?.Invoke(value);
                // A different set of tags can change the space the control needs, so the layout
                // measures it again.
                InvalidateMeasure();
            }
        }

        public string Placeholder
        {
            get
            {
                return (string)GetValue(PlaceholderProperty);
            }
            set
            {
                SetValue(PlaceholderProperty, value);
            }
        }

        public int MaximumTagLength
        {
            get
            {
                return (int)GetValue(MaximumTagLengthProperty);
            }
            set
            {
                SetValue(MaximumTagLengthProperty, value);
            }
        }

        public IEnumerable<string> TagKeys
        {
            get
            {
                return (IEnumerable<string>)GetValue(TagKeysProperty);
            }
            set
            {
                SetValue(TagKeysProperty, value);
            }
        }

        public ITagListDataSourceFactory TagListDataSourceFactory
        {
            get
            {
                return (ITagListDataSourceFactory)GetValue(TagListDataSourceFactoryProperty);
            }
            set
            {
                SetValue(TagListDataSourceFactoryProperty, value);
            }
        }

        public char[] TagSeparators
        {
            get
            {
                return (char[])GetValue(TagSeparatorsProperty);
            }
            set
            {
                SetValue(TagSeparatorsProperty, value);
            }
        }

        public FullObjectType FullObjectType
        {
            get
            {
                return (FullObjectType)GetValue(FullObjectTypeProperty);
            }
            set
            {
                SetValue(FullObjectTypeProperty, value);
            }
        }

        /// <summary>
        /// Backs the IErrorMessageView contract. Setting it to a string sets the error text the
        /// view exposes.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return (string)GetValue(ErrorMessageProperty);
            }
            set
            {
                SetValue(ErrorMessageProperty, value);
            }
        }

        /// <summary>
        /// An optional per-tag predicate supplied by the owner, for example TagsEditRenderItemView.
        /// It may be null.
        /// </summary>
        public Func<string, bool> ValidateTag
        {
            get
            {
                return (Func<string, bool>)GetValue(ValidateTagProperty);
            }
            set
            {
                SetValue(ValidateTagProperty, value);
            }
        }
    }
}
