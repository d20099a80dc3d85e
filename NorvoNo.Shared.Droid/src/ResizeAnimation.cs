/*
 * Animates a view's layout height from a start value to an end value over 200 ms with accelerating
 * timing, and rewrites the layout params on every frame.
 */
using Android.Views;
using Android.Views.Animations;

namespace NorvoNo.Shared.Droid
{
	public class ResizeAnimation : Animation
    {
		View view;
		int startHeight = 0;
		int endHeight = 0;
		const long ResizeAnimationDuration = 200;

		public ResizeAnimation(View view, int startHeight, int endHeight)
		{
			this.view = view;
			this.startHeight = startHeight;
			this.endHeight = endHeight;
			Duration = ResizeAnimationDuration;

			Interpolator = new AccelerateInterpolator(1.0f);
		}

		protected override void ApplyTransformation(float interpolatedTime, Transformation t)
		{
			// For example, going from 100 to 300 at interpolatedTime 0.5 gives 100 + 200 × 0.5 =
			// 200.
			var newHeight = (int)(startHeight + (endHeight - startHeight) * interpolatedTime);
			var layoutParams = view.LayoutParameters;
			layoutParams.Height = newHeight;
			view.LayoutParameters = layoutParams;
			view.RequestLayout();
		}

		/// <summary>
		/// Tells the framework that the animation changes the view's bounds.
		/// </summary>
		public override bool WillChangeBounds()
		{
			return true;
		}
	}
}
