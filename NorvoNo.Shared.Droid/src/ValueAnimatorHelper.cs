/*
 * Animates int or float values with an Android ValueAnimator over Duration milliseconds. It calls
 * an update action with each interpolated value and a completion action at the end. One helper
 * drives one animation at a time: starting another unhooks the previous animator's events, and the
 * end handler unhooks, calls Complete, then clears all state. Update and Complete are virtual so
 * subclasses can intercept values.
 */
using System;
using Android.Animation;
using NorvoNo.UI;
using Xamarin.Forms;

namespace NorvoNo.Shared.Droid
{
	public class ValueAnimatorHelper<T> : IValueAnimator<T>
	{
		/// <summary>
		/// Default length in milliseconds, applied through SetDuration on each start.
		/// </summary>
		const int DefaultDuration = 300;
		public int Duration { get; set; }

		Action<T> updateAction;
		Action completeAction;
		ValueAnimator animator;

		public ValueAnimatorHelper ()
		{
			Duration = DefaultDuration;
		}

		public void Animate(Action<T> updateAction, Action completeAction, T start, T end) {
			// Example: Animate(a, b, 0, 100) animates through the two-element array {0, 100}.
			AnimateValues (updateAction, completeAction, new T[] { start, end });
		}

		public void AnimateValues(Action<T> updateAction, Action completeAction, params T[] values) {
			ValueAnimator animator = null;

			if (typeof(T) == typeof(int)) {
				// The cast through object converts the generic value to int; only int and float
				// produce an animator.
				var intValues = Array.ConvertAll<T, int>(values, v => (int)(object)v);
				animator = ValueAnimator.OfInt (intValues);
			} else if (typeof(T) == typeof(float)) {				
				var floatValues = Array.ConvertAll<T, float>(values, v => (float)(object)v);
				animator = ValueAnimator.OfFloat ((floatValues));
			}
			StartWithAnimator (updateAction, completeAction, animator);
		}

		void StartWithAnimator(Action<T> updateAction, Action completeAction, ValueAnimator animator) {
			// The previous animator is unsubscribed but not cancelled, so any further updates or
			// end it raises no longer reach this helper's actions.
			if (this.animator != null) {
				this.animator.Update -= OnAnimationUpdate;
				this.animator.AnimationEnd -= OnAnimationEnd;
			}
			this.updateAction = updateAction;
			this.completeAction = completeAction;
			this.animator = animator;

			this.animator.SetDuration (Duration);
			this.animator.Update += OnAnimationUpdate;
			this.animator.AnimationEnd += OnAnimationEnd;
			this.animator.Start ();
		}

		protected virtual void Update(T value) {
			if (updateAction != null) {
				updateAction (value);
			}
		}

		protected virtual void Complete() {
			if (completeAction != null) {
				completeAction ();
			}
		}

		void OnAnimationUpdate(object sender, ValueAnimator.AnimatorUpdateEventArgs e) {
			if (typeof(T) == typeof(int)) {
				// AnimatedValue arrives boxed; casting back through object converts it to T.
				Update((T)(object)((int)e.Animation.AnimatedValue));
			} else if (typeof (T) == typeof (float)) {
				Update((T)(object)((float)e.Animation.AnimatedValue));
			}
		}

		void OnAnimationEnd(object sender, EventArgs e) {
			// The null check lets Complete run at most once per started animation, because state
			// is cleared right after it.
			if (animator != null) {
				animator.Update -= OnAnimationUpdate;
				animator.AnimationEnd -= OnAnimationEnd;
				Complete ();
				animator = null;
				updateAction = null;
				completeAction = null;
			}
		}
	}
}
