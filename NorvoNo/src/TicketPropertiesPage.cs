/*
 * Shows a ticket's detail properties in a pull-to-refresh scroll view and tracks which other users
 * are viewing the same ticket. The model is fetched through the API on a worker thread, then
 * rendered by a DetailTabInfoProcessor, and a "who is viewing" section is inserted at the top of
 * the resulting stack. On each appearance the page subscribes to WebSocket notifications,
 * registers the current user as a viewer and starts a repeating keep-alive. On disappearance it
 * unsubscribes and removes the user. Cleanup sets a flag that stops later UI work and drops the
 * page's event handlers.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;

using NorvoNo.BL;
using NorvoNo.ViewModels;
using NorvoNo.Reference;
using NorvoNo.SAL;

using static CSharpForMarkup.XamarinFormsMarkupExtensions;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Newtonsoft.Json;
using System.Linq;

namespace NorvoNo
{
    public class TicketPropertiesPage : ContentPage, ICleanable, IReloadable
    {
        public event Action DismissPage;
        public event Action ModelLoaded;

        Grid rootGrid;
        RefreshView pullToRefresh;
        View fullScreenActivityIndicator;
        ContentView contentView;
        DetailTabInfoProcessor detailTabInfoProcessor;
        /// <summary>
        /// Set by Cleanup and checked before busy-overlay changes and WebSocket updates, so no UI
        /// work starts after teardown.
        /// </summary>
        bool isCleaningUp;
        /// <summary>
        /// Makes OnAppearing run the initial load only on the first appearance, while later
        /// appearances still re-register the user as a viewer.
        /// </summary>
        bool loaded;
        /// <summary>
        /// True between appearance and disappearance; the keep-alive callback stops re-posting once
        /// it turns false.
        /// </summary>
        bool isViewing;
        ToggleStateView whoIsViewingSection;
        WhoIsViewingView whoIsViewingView;
        DelayedAction keepAliveWhoIsViewingDelayAction;


        public TicketPropertiesPage(long ticketId)
        {
            FullObjectType = new FullObjectType("Ticket");

            this.SetSafeAreas();

            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            ObjectId = ticketId;

            Title = "tab_ticket".ToLocalized();

            // The action wraps KeepAliveWhoIsViewing with a 60 * 1000 delay. The callback re-arms
            // it after each post, so viewer registration repeats while the page is shown.
            keepAliveWhoIsViewingDelayAction = new DelayedAction(KeepAliveWhoIsViewing, 60 * 1000, false);

            Content = (rootGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Children = {
                    ( pullToRefresh = new RefreshView()
                    {
                        Command = new Command(OnPullToRefresh),
                        Content = new ScrollView(){AutomationId = AutomationIds.ScrollView, Content = ( contentView = new ContentView().FillExpand())},
                    })
                },
            });

            detailTabInfoProcessor = new DetailTabInfoProcessor(FullObjectType, ObjectId, Navigation);

            CreateFullScreenActivityIndicator();

            // Built once and kept hidden until a WebSocket message reports another viewer;
            // RenderContents inserts this same instance at the top of each rendered stack.
            whoIsViewingSection = new ToggleStateView
            {
                Padding = 0,
                Header = string.Format("label_detail_title_is_currently_viewing".ToLocalized(), FullObjectType.ToSingularLabel()).ToUpperInvariant(),
                IsVisible = false,
                Content = new StackLayout
                {
                    Children = {
                        ( whoIsViewingView = new WhoIsViewingView {
                            Padding = FormThemes.DetailViewThickness,
                        })
                    }
                }
            };
            whoIsViewingSection.HeaderView.IsVisible = true;
        }

        /// <summary>
        /// Nulling the processor turns RenderContents into a no-op, and clearing the events stops
        /// callbacks into an owner that has let the page go.
        /// </summary>
        public void Cleanup()
        {
            isCleaningUp = true;
            DismissPage = null;
            ModelLoaded = null;
            detailTabInfoProcessor?.Cleanup();
            detailTabInfoProcessor = null;
            whoIsViewingView?.Cleanup();
        }
        public Detail Model { get; private set; }

        View CreateTicketComments()
        {
            var ticketCommentsView = new Label();
            return ticketCommentsView;
        }

        View CreateOopsMessageView()
        {

            return FormThemes.CreateOopsMessageView();
        }

        public bool NeedsReload { get; set; }

        /// <summary>
        /// Always reports that a reload is needed, whatever the options.
        /// </summary>
        public bool ShouldReload(ReloadOptions reloadOptions)
        {
            return true;
        }

        public async Task Reload()
        {
            ShowOverlayBusyIndicator();
            await LoadAndRenderContents();
            HideOverlayBusyIndicator();
        }

        void ShowOverlayBusyIndicator()
        {
            if(!isCleaningUp)
            {
                // Posted to the main thread so the grid is only changed on the UI thread,
                // whichever thread calls this; rootGrid is checked before use.
                Device.BeginInvokeOnMainThread(() => { if(rootGrid != null) rootGrid.Children.Add(fullScreenActivityIndicator); });
            }
        }

        void HideOverlayBusyIndicator()
        {
            if(!isCleaningUp)
            {
                Device.BeginInvokeOnMainThread(() => { if(rootGrid != null) rootGrid.Children.Remove(fullScreenActivityIndicator); });
            }
        }

        async void OnPullToRefresh()
        {
            // IsRefreshing is reset in finally, so the spinner stops even if loading throws.
            pullToRefresh.IsRefreshing = true;
            try
            {
                await LoadAndRenderContents();
            }
            finally
            {
                pullToRefresh.IsRefreshing = false;
            }
        }

        void CreateFullScreenActivityIndicator()
        {
            fullScreenActivityIndicator = new FullScreenActivityIndicatorView();
        }

        public async Task LoadAndRenderContents()
        {
            // LoadModel runs on a worker thread so the blocking API call does not hold up the UI.
            var modelLoaded = await Task.Run(() => LoadModel());
            if(modelLoaded)
            {
                // ModelLoaded fires before rendering, so handlers see the new Model before the
                // content is replaced.
                ModelLoaded?.Invoke();
                RenderContents();
            }
            else
            {
                // Any load failure, including a missing record, replaces the content with the
                // generic error view.
                contentView.Content = CreateOopsMessageView();
            }
        }

        public void RenderContents()
        {
            if(Model != null && detailTabInfoProcessor != null)
            {
                // Edit permission comes from the header info and is set before CreateView, so the
                // view built from this model sees the current value.
                detailTabInfoProcessor.CanEdit = Model.HEADER_INFO.CAN_EDIT;
                var sl = detailTabInfoProcessor.CreateView(Model.DETAIL_TAB_INFO);
                sl.Children.Insert(0, whoIsViewingSection);
                contentView.Content = sl;
            }
        }

        public long ObjectId { get; set; }
        public FullObjectType FullObjectType { get; }

        public Thickness AdditionalContentMargin
        {
            get
            {
                return Content.Margin;
            }

            set
            {
                Content.Margin = value;
            }
        }

        bool LoadModel()
        {
            try
            {
                // On success Model is replaced; on any failure it keeps its previous value.
                Model = Glider.API.GetDetails(AlrivanServices.UserSettings.ApiKey, FullObjectType, ObjectId, true, true, false, false, false);
                return true;
            }
            catch(RecordNotFoundException)
            {
                // The specified object was not found. Notify the user and dismiss this page
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Marshalled to the main thread because LoadModel runs inside Task.Run;
                    // closing the dialog raises DismissPage so the owner can close the page.
                    AlrivanServices.DialogPresenter.Show("label_error".ToLocalized(), FullObjectType.ToSingularLabel() + " " + "dialog_record_no_longer_exists".ToLocalized(), () =>
                    {
                        DismissPage?.Invoke();
                    });
                });
                return false;
            }
            catch(Exception)
            {
                // Other errors are swallowed and reported only as false, which leads to the error
                // view.
                return false;
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if(!loaded)
            {
                loaded = true;
                ShowOverlayBusyIndicator();
                try
                {
                    await LoadAndRenderContents();
                }
                finally
                {
                    HideOverlayBusyIndicator();
                }
            }

            // Runs on every appearance, not only the first, so a page shown again resubscribes and
            // re-registers the user as a viewer.
            if(loaded && AlrivanServices.WebSocket != null)
            {
                AlrivanServices.WebSocket.NotifyClient += WebSocket_NotifyClient;
                isViewing = true;
                await PostUserIsViewing();
                // Starts the keep-alive cycle after the first add-user post.
                keepAliveWhoIsViewingDelayAction?.ExecuteWithDelay();
            }
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            // Cleared first so a pending keep-alive callback stops instead of re-registering the
            // user.
            isViewing = false;

            if(AlrivanServices.WebSocket != null)
            {
                AlrivanServices.WebSocket.NotifyClient -= WebSocket_NotifyClient;
                // Tells the server this user no longer views the ticket, pairing with the add-user
                // call made on appearance.
                await AlrivanServices.WebSocket.RealTimeEntityViewRemoveUser(ObjectId, "Ticket");
            }
        }

        bool WhoIsViewingSectionIsVisible(List<RealTimeEntityViewUser> realTimeEntityViewUsers)
        {
            // Example: with three entries, one of them the current user, the count is 3 − 1 = 2
            // and the section shows. With only the current user, or a null list, the count is 0
            // and the section stays hidden. Every entry for the current user is subtracted, so
            // duplicates of that user never count.
            var viewerCount = (realTimeEntityViewUsers?.Count ?? 0) - (realTimeEntityViewUsers?.Count(x => x.UserId == AlrivanServices.UserSettings.UserID) ?? 0);
            return viewerCount > 0;
        }

        void WebSocket_NotifyClient(SocketMessage socketMessage)
        {
            if(isCleaningUp) return;

            // UI changes are posted to the main thread, whichever thread raises the event.
            Device.BeginInvokeOnMainThread(() =>
            {
                whoIsViewingSection.IsVisible = WhoIsViewingSectionIsVisible(socketMessage.RealTimeEntityViewUsers);
                // The raw user list becomes the binding context of the viewer view.
                whoIsViewingView.BindingContext = socketMessage.RealTimeEntityViewUsers;
            });
        }

        async void KeepAliveWhoIsViewing()
        {
            // Ends the cycle once the page has disappeared or cleanup has started; otherwise it
            // posts again and re-arms.
            if(!isViewing || isCleaningUp) return;
            await PostUserIsViewing();
            keepAliveWhoIsViewingDelayAction?.ExecuteWithDelay();
        }

        async Task PostUserIsViewing()
        {
            // Without a WebSocket connection no viewer registration is sent.
            if(AlrivanServices.WebSocket != null)
            {
                await AlrivanServices.WebSocket.RealTimeEntityViewAddNewUser(ObjectId, "Ticket");
            }
        }
    }
}
