/*
 * Extends the AppCompat search view with a default query, a Clear event and expand/collapse
 * events, and stretches it to full width. Initialize registers this object as the click listener
 * for both the search button and the close button, which it finds by id, and Dispose removes both
 * registrations. OnClick tells the two apart: the close button raises Clear and submits an empty
 * query, while opening the search refills the default query set by SetDefaultQuery. Width is
 * forced from the measure spec and set to MatchParent on attach, including for an ActionMenuView
 * parent.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using NorvoNo.Reference;
using Xamarin.Essentials;

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Gives the Java class this name so layouts and menus can refer to it.
    /// </summary>
    [Register("NorvoNo.Shared.Droid.SearchView")]
    public class SearchView : AndroidX.AppCompat.Widget.SearchView, View.IOnClickListener
    {
        private ImageView closeButton;
        private string defaultQuery = string.Empty;

        public SearchView(Context context)
            : base(context)
        {
            Initialize();
        }

        public SearchView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        public SearchView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            this.SetAutomationId(AutomationIds.SearchView);

            SetOnSearchClickListener(this);

            // Looked up by its package-qualified id name; if it isn't found, close clicks never
            // reach OnClick and Clear is never raised.
            closeButton = ViewHelper.FindViewByTextId<ImageView>(this, $"{AppInfo.PackageName}:id/search_close_btn");
            if (closeButton != null)
            {
                closeButton.SetOnClickListener(this);
            }

            // NoExtractUi keeps the keyboard from switching to a fullscreen editor, as it can in
            // landscape.
            ImeOptions |= (int)ImeFlags.NoExtractUi;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetOnSearchClickListener(null);
                closeButton?.SetOnClickListener(null);
            }
            base.Dispose(disposing);
        }

        public void SetDefaultQuery(string query)
        {
            defaultQuery = query;

            // false sets the text without submitting it.
            SetQuery(query, false);
        }

        public void OnClick(View view)
        {
            if (view == closeButton)
            {
                // Clear is raised before the query is emptied; passing true then submits the empty
                // query to the query listener.
                Clear?.Invoke(this, EventArgs.Empty);
                SetQuery(string.Empty, true);
            }
            else
            {
                // Reached from the search button; an empty default leaves the current text as it
                // is.
                if (!string.IsNullOrEmpty(defaultQuery))
                {
                    SetQuery(defaultQuery, false);
                }
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            var width = View.MeasureSpec.GetSize(widthMeasureSpec);
            // Keeps the measured height but takes the full width the spec offers, e.g. 600 pixels
            // even when the content would fit in less.
            SetMeasuredDimension(width, MeasuredHeight);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            var lp = LayoutParameters;
            lp.Width = LayoutParams.MatchParent;
            LayoutParameters = lp;
            if (Parent is AndroidX.AppCompat.Widget.ActionMenuView)
            {
                var actionMenuView = (View)Parent;
                lp = actionMenuView.LayoutParameters;
                lp.Width = LayoutParams.MatchParent;
                actionMenuView.LayoutParameters = lp;
            }
        }

        public event EventHandler ActionViewCollapsed;

        public event EventHandler ActionViewExpanded;

        public event EventHandler Clear;

        public override void OnActionViewExpanded()
        {
            base.OnActionViewExpanded();
            ActionViewExpanded?.Invoke(this, EventArgs.Empty);
        }

        public override void OnActionViewCollapsed()
        {
            base.OnActionViewCollapsed();
            ActionViewCollapsed?.Invoke(this, EventArgs.Empty);
        }
    }
}
