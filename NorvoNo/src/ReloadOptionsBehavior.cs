/*
 * Reloads the top page of a navigation stack once it has been marked stale. A
 * "Messaging_ScreenChanged" message carrying ReloadOptions marks each IReloadable page in the
 * stack that accepts those options. The top page is checked right away, and again when the
 * navigation page appears or a page is popped, so a marked page underneath reloads when it
 * surfaces.
 */
using System.Linq;
using Xamarin.Forms;

namespace NorvoNo
{
    public class ReloadOptionsBehavior : Behavior<NavigationPage>
    {
        private NavigationPage bindable;
        protected override void OnAttachedTo(NavigationPage bindable)
        {
            base.OnAttachedTo(bindable);
            this.bindable = bindable;
            bindable.Popped += Bindable_Popped;
            bindable.Appearing += Bindable_Appearing; ;
            MessagingCenter.Subscribe<ReloadOptions>(this, "Messaging_ScreenChanged", OnMessage);
        }

        private void OnMessage(ReloadOptions reloadOptions)
        {
            foreach (var item in bindable.Navigation.NavigationStack.Where(x => x is IReloadable).Cast<IReloadable>())
            {
                // The |= keeps an earlier mark, so a later message whose options don't match
                // cannot clear it.
                item.NeedsReload |= item.ShouldReload(reloadOptions);

			}

			CheckPages();
        }

        private void Bindable_Appearing(object sender, System.EventArgs e) => CheckPages();

		private void Bindable_Popped(object sender, NavigationEventArgs e)=>CheckPages();

		void CheckPages()
		{
			var page = bindable.Navigation.NavigationStack.LastOrDefault();
			var screen = page as IReloadable;

			if (screen != null && screen.NeedsReload)
			{
				// The flag is cleared before the reload is queued on the main thread, so another
				// check made before it runs won't queue a second reload.
				screen.NeedsReload = false;
				Device.BeginInvokeOnMainThread(() => { screen.Reload(); });
			}
		}

		protected override void OnDetachingFrom(NavigationPage bindable)
        {
            this.bindable = null;
            bindable.Popped -= Bindable_Popped;
            bindable.Appearing -= Bindable_Appearing;
            base.OnDetachingFrom(bindable);
            MessagingCenter.Unsubscribe<ReloadOptions>(this, "Messaging_ScreenChanged");
        }
    }
}
