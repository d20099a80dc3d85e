/*
 * Reports soft-keyboard visibility changes by attaching a global-layout listener to the current
 * activity's content view for each subscriber. Every listener measures how much of the root view
 * lies below the visible display frame and flips the single shared isKeyboardShowing flag. Because
 * they share that flag, VisbilityChanged fires once per show or hide transition however many
 * listeners run. HideKeyboard works on its own through the input method service.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using Android.Views.InputMethods;
using Xamarin.Essentials;

namespace NorvoNo.Shared.Droid
{
	public class AndroidKeyboardHelper : IKeyboardHelper
	{
		public AndroidKeyboardHelper()
		{
		}

		bool isKeyboardShowing = false;
		event Action<bool> visbilityChanged;
		public event Action<bool> VisbilityChanged
		{
			add
			{
				visbilityChanged += value;

				var activity = Platform.CurrentActivity;
				var androidModalContent = activity?.Window?.FindViewById<View>(Android.Resource.Id.Content);
				// With no current activity or content view, the handler is still subscribed but
				// gets no listener of its own, so it only hears transitions found by other
				// subscribers' listeners.
				if(androidModalContent != null)
				{
					var listener = new KeyboardGlobalLayoutListener(androidModalContent, this);
					visibiltyHandlerToNativeHandlerMap[value] = listener;
					androidModalContent.ViewTreeObserver.AddOnGlobalLayoutListener(listener);
				}
			}
			remove
			{
				visbilityChanged -= value;

				// Handlers added while no content view existed have no entry here and have nothing
				// to detach.
				if(visibiltyHandlerToNativeHandlerMap.TryGetValue(value, out var listener))
				{
					listener.Cleanup();
				}
			}
		}

		Dictionary<Delegate, KeyboardGlobalLayoutListener> visibiltyHandlerToNativeHandlerMap = new();

		public void HideKeyboard()
		{
			var activity = Platform.CurrentActivity;
			if(activity?.GetSystemService(Android.Content.Context.InputMethodService) is InputMethodManager inputMethodManager)
			{
				var token = activity.CurrentFocus?.WindowToken;
				inputMethodManager.HideSoftInputFromWindow(token, HideSoftInputFlags.None);
				activity.Window.DecorView.ClearFocus();
			}
		}

		void OnKeyboardVisibilityChanged(bool isVisible)
		{
			visbilityChanged?.Invoke(isVisible);
		}

		public class KeyboardGlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener, ICleanable
		{
			View view;
			AndroidKeyboardHelper androidKeyboardHelper;

			public KeyboardGlobalLayoutListener(View view, AndroidKeyboardHelper androidKeyboardHelper)
			{
				this.view = view;
				this.androidKeyboardHelper = androidKeyboardHelper;
			}

			public void Cleanup()
			{
				view.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
			}

			public void OnGlobalLayout()
			{
				Rect r = new Rect();
				view.GetWindowVisibleDisplayFrame(r);
				int screenHeight = view.RootView.Height;
				// The keyboard height is the part of the root view below the visible frame. For
				// example, a root of 2000 px with a frame bottom of 1200 gives 800, above the 300
				// px threshold (15%), so the keyboard counts as shown. A frame bottom of 1900
				// gives 100 and counts as hidden.
				int keypadHeight = screenHeight - r.Bottom;
				
				if (keypadHeight > screenHeight * 0.15)
				{
					if (!androidKeyboardHelper.isKeyboardShowing)
					{
						androidKeyboardHelper.isKeyboardShowing = true;
						androidKeyboardHelper.OnKeyboardVisibilityChanged(true);
					}
				}
				else
				{
					if (androidKeyboardHelper.isKeyboardShowing)
					{
						androidKeyboardHelper.isKeyboardShowing = false;
						androidKeyboardHelper.OnKeyboardVisibilityChanged(false);
					}
				}
			}
		}
	}
}
