/*
 * Abstract item view for editable items. It adds the focus and validation-error hooks to
 * BaseItemView. The defaults are empty virtual methods, so subclasses override only the ones they
 * support. Each constructor except the JNI one still runs the base Initialize call.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using NorvoNo.Validation;

namespace NorvoNo.Shared.Droid
{
	public abstract class BaseEditItemView<TViewModel> : BaseItemView<TViewModel>, IFocusableView, IValidationErrorView
	{
		public BaseEditItemView(Context context, TViewModel item) : base(context, item)
		{

		}

		public BaseEditItemView(Context context, TViewModel item, IAttributeSet attrs) : base(context, item, attrs)
		{

		}

		public BaseEditItemView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{

		}

		public virtual void Focus()
		{

		}

		public virtual void ShowError(ValidationError validationError)
		{

		}

		public virtual void HideError()
		{

		}
	}
}
