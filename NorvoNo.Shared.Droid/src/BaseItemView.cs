using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace NorvoNo.Shared.Droid
{
	/// <summary>
	/// Base class for all custom views in the app. These custom views need to inherit from here
	/// as a way to explicitly instantiate the view attributes and add bindings. This way, 
	/// we don't rely on an opaque Android view hierarchy.
	/// </summary>
	public abstract class BaseItemView<TViewModel> : RelativeLayout
	{
		/// <summary>
		/// Called from the base constructor before the subclass constructor body, so subclass
		/// fields set there are not yet assigned.
		/// </summary>
		protected abstract void Initialize(TViewModel item);

		protected abstract void Update(TViewModel item);

		public BaseItemView(Context context, TViewModel item) : base(context)
		{
			Initialize(item);
		}

		public BaseItemView(Context context, TViewModel item, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize(item);
		}

		/// <summary>
		/// Used by Android when wrapping an existing Java object; Initialize is not called here.
		/// </summary>
		public BaseItemView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
