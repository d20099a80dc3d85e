/*
 * Shows an icon, a title and an action label as one clickable row. It inflates the
 * share_selection_view layout into this LinearLayout and keeps references to its three child
 * views. Every constructor runs the same setup, and each setter does nothing if its view wasn't
 * found in the layout.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace NorvoNo.Shared.Droid
{
    public class ShareSelectionView : LinearLayout
    {
        private ImageView iconView;
        private TextView titleView;
        private TextView actionView;

        public ShareSelectionView(Context context)
            : base(context)
        {
            Initialize();
        }

        public ShareSelectionView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        public ShareSelectionView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            Inflate(Context, Resource.Layout.share_selection_view, this);

            iconView = FindViewById<ImageView>(Resource.Id.iv_icon);
            titleView = FindViewById<TextView>(Resource.Id.tv_title);
            actionView = FindViewById<TextView>(Resource.Id.tv_action);

            // Makes the whole row clickable, so clicks and the pressed state apply to the row as a
            // whole.
            Clickable = true;
        }

        public void SetIcon(int resourceId)
        {
            if (iconView != null)
            {
                iconView.SetImageResource(resourceId);
            }
        }

        public void SetTitle(string title)
        {
            if (titleView != null)
            {
                titleView.Text = title;
            }
        }

        public void SetActionText(string text)
        {
            if (actionView != null)
            {
                actionView.Text = text;
            }
        }
    }
}
