// Stand-in of AndroidX Core: notifications build a platform Notification with their title and text; the compat
// helpers forward to the platform stand-in. Nothing is drawn.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace AndroidX.Core.App
{
	/// <summary>
	/// Keeps a notification's channel, title, text, content intent, actions, style and ongoing and
	/// auto-cancel flags, filling empty text from a big-text style, while the other helpers forward
	/// to platform classes or return fixed values.
	/// </summary>
	public static class NotificationCompat
	{
		public const int PriorityHigh = 1, PriorityDefault = 0, PriorityLow = -1, PriorityMax = 2, PriorityMin = -2;
		public const string CategoryEvent = "event", CategoryReminder = "reminder", CategoryMessage = "msg", CategoryProgress = "progress";

		public class Builder : Java.Lang.Object
		{
			readonly Notification notification;
			public Builder (Context context, string channelId) { notification = new Notification { ChannelId = channelId }; }

			public List<(int icon, string title, PendingIntent intent)> Actions { get; } = new List<(int, string, PendingIntent)> ();
			public Style Style { get; private set; }

			public Builder SetContentTitle (string title) { notification.Title = title; return this; }
			public Builder SetContentTitle (Java.Lang.ICharSequence title) => SetContentTitle (title?.ToString ());
			public Builder SetContentText (string text) { notification.Text = text; return this; }
			public Builder SetContentText (Java.Lang.ICharSequence text) => SetContentText (text?.ToString ());
			public Builder SetContentIntent (PendingIntent intent) { notification.ContentIntent = intent; return this; }
			/// <summary>
			/// The delete intent is dropped in this stub; the library stores it on the
			/// notification.
			/// </summary>
			public Builder SetDeleteIntent (PendingIntent intent) => this;
			public Builder AddAction (int icon, string title, PendingIntent intent) { Actions.Add ((icon, title, intent)); return this; }
			public Builder AddAction (int icon, Java.Lang.ICharSequence title, PendingIntent intent) => AddAction (icon, title?.ToString (), intent);
			public Builder SetStyle (Style style) { Style = style; return this; }
			/// <summary>
			/// These setters only return the builder, though the library records category, color,
			/// icons, number, priority, progress, time, sound and vibration on the notification.
			/// </summary>
			public Builder SetCategory (string category) => this;
			public Builder SetColor (int argb) => this;
			public Builder SetContent (RemoteViews views) => this;
			public Builder SetLargeIcon (Bitmap icon) => this;
			public Builder SetSmallIcon (int icon) => this;
			public Builder SetNumber (int number) => this;
			public Builder SetOngoing (bool ongoing) { notification.Flags = ongoing ? notification.Flags | NotificationFlags.OngoingEvent : notification.Flags & ~NotificationFlags.OngoingEvent; return this; }
			public Builder SetAutoCancel (bool autoCancel) { notification.Flags = autoCancel ? notification.Flags | NotificationFlags.AutoCancel : notification.Flags & ~NotificationFlags.AutoCancel; return this; }
			public Builder SetPriority (int priority) => this;
			public Builder SetProgress (int max, int progress, bool indeterminate) => this;
			public Builder SetShowWhen (bool show) => this;
			public Builder SetWhen (long when) => this;
			public Builder SetSound (Android.Net.Uri sound) => this;
			public Builder SetVibrate (long[] pattern) => this;

			public Notification Build ()
			{
				if (string.IsNullOrEmpty (notification.Text) && Style is BigTextStyle big)
					notification.Text = big.Text;
				notification.Actions.Clear ();
				notification.Actions.AddRange (Actions);
				return notification;
			}
		}

		public abstract class Style : Java.Lang.Object { }

		public class BigTextStyle : Style
		{
			public BigTextStyle () { }
			public BigTextStyle (Builder builder) { builder?.SetStyle (this); }
			public string Text { get; private set; }
			public BigTextStyle BigText (string text) { Text = text; return this; }
			public BigTextStyle BigText (Java.Lang.ICharSequence text) => BigText (text?.ToString ());
		}

		public class InboxStyle : Style
		{
			public List<string> Lines { get; } = new List<string> ();
			public InboxStyle AddLine (string line) { Lines.Add (line); return this; }
			public InboxStyle AddLine (Java.Lang.ICharSequence line) => AddLine (line?.ToString ());
			public InboxStyle SetSummaryText (string text) => this;
			public InboxStyle SetSummaryText (Java.Lang.ICharSequence text) => this;
		}
	}
}

namespace AndroidX.Core.Content
{
	public static class ContextCompat
	{
		public static int GetColor (Context context, int id) => context.Resources.GetColor (id);
		public static Drawable GetDrawable (Context context, int id) => context.Resources.GetDrawable (id);
		public static Permission CheckSelfPermission (Context context, string permission) => context.CheckSelfPermission (permission);
	}

	public class FileProvider : Java.Lang.Object
	{
		/// <summary>A content URI naming the authority and the file (the stand-in serves files by path).</summary>
		public static Android.Net.Uri GetUriForFile (Context context, string authority, Java.IO.File file) =>
			Android.Net.Uri.Parse ("content://" + authority + "/files/" + Uri.EscapeDataString (file.AbsolutePath));
	}
}

namespace AndroidX.Core.Graphics
{
	public enum BlendModeCompat { SrcAtop = 9, SrcIn = 5, Multiply = 24 }

	public static class BlendModeColorFilterCompat
	{
		public static ColorFilter CreateBlendModeColorFilterCompat (int color, BlendModeCompat blendModeCompat) => new BlendModeColorFilter (new Color (color), (BlendMode) blendModeCompat);
	}
}

namespace AndroidX.Core.View
{
	public static class ViewCompat
	{
		public static ViewPropertyAnimator Animate (Android.Views.View view) => view.Animate ();
	}

	public class GestureDetectorCompat : Java.Lang.Object
	{
		readonly GestureDetector detector;
		public GestureDetectorCompat (Context context, GestureDetector.IOnGestureListener listener) { detector = new GestureDetector (context, listener); }
		public bool OnTouchEvent (MotionEvent e) => detector.OnTouchEvent (e);
	}

	public class WindowInsetsCompat : Java.Lang.Object
	{
		public static WindowInsetsCompat ToWindowInsetsCompat (WindowInsets insets) => new WindowInsetsCompat ();
		/// <summary>
		/// Every inset is zero here, whatever the mask; the library gives the window's real insets.
		/// </summary>
		public AndroidX.Core.Graphics.Insets GetInsets (int typeMask) => AndroidX.Core.Graphics.Insets.None;

		public static class Type
		{
			public static int SystemBars () => 7;
			public static int NavigationBars () => 2;
			public static int StatusBars () => 1;
			public static int Ime () => 8;
		}
	}
}

namespace AndroidX.Core.Graphics
{
	public sealed class Insets : Java.Lang.Object
	{
		public static readonly Insets None = new Insets ();
		public int Left { get; }
		public int Top { get; }
		public int Right { get; }
		public int Bottom { get; }
	}
}

namespace AndroidX.Core.Widget
{
	public static class TextViewCompat
	{
		/// <summary>
		/// Does nothing here; the library applies the style to the view.
		/// </summary>
		public static void SetTextAppearance (TextView textView, int resId) { }
	}
}
