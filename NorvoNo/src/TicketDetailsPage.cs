/*
 * Shows a single support ticket and lets the user act on it. The constructor builds a fixed shell:
 * a pull-to-refresh scroll area, a separator, a reply area and a slot for the floating rich-text
 * toolbar. OnAppearing, Reload and pull-to-refresh all go through LoadAndRenderContents, which
 * downloads on a background task and then rebuilds the header, properties card, comments and
 * toolbar items from the view model. Edits made through inline selectors, the tags dialog, the
 * reply editor or macros are saved through the view model, and the page then re-renders or
 * reloads. Two self-rescheduling delayed actions refresh comment timestamps and keep a
 * who-is-viewing registration alive over the web socket, whose notifications update the viewers
 * strip. Cleanup must run when the page is discarded: it sets a flag that stops overlay and socket
 * updates, clears the events and cancels both timers.
 */
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using NorvoNo.SAL;
using NorvoNo.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using ImageCircle.Forms.Plugin.Abstractions;

namespace NorvoNo
{
	/// <summary>
	/// Implements ICleanable, IAnalyticsScreen and IReloadable so a host can tear the page down,
	/// name it for analytics and ask it to reload. Many view fields below are reassigned by every
	/// render, so they always point at the views currently on screen rather than at the first ones
	/// built.
	/// </summary>
	public class TicketDetailsPage : TransparentToolbarContentPage, ICleanable, IAnalyticsScreen, IReloadable
	{
		/// <summary>
		/// Outer grid of the page; the full-screen busy indicator is added to and removed from its
		/// children.
		/// </summary>
		private Grid rootGrid;
		private RefreshView pullToRefresh;
		private View fullScreenActivityIndicator;
		private ContentView contentView;
		/// <summary>
		/// Set by Cleanup and never cleared; once set, the busy overlay and web-socket
		/// notifications are skipped.
		/// </summary>
		private bool isCleaningUp;
		/// <summary>
		/// Guards OnAppearing so the initial download and render happen on the first appearance
		/// only.
		/// </summary>
		private bool loaded;
		private ContentView ticketPropertiesContainer;
		private FlexLayout tagsView;
		private Grid tagsViewContainer;
		/// <summary>
		/// Slot for the more-conversations pill, spinner or error view. CreateTicketComments
		/// assigns it only when exactly two comments are loaded and the server has more, and
		/// UpdateMoreConversations relies on that assignment.
		/// </summary>
		private ContentView downloadMoreContainer;
		private ContentView ticketCommentsContainer;
		private View contactPropertyView;
		/// <summary>
		/// Editor of the current expanded reply view; it is replaced every time the reply view is
		/// rebuilt.
		/// </summary>
		private FroalaHtmlEditorView replyEditor;
		private FroalaEditorToolbarView froalaEditorToolbarView;
		private ScrollView scrollView;
		private ContentView replyContainer;
		/// <summary>
		/// At most one processor is live at a time, because SetupEditInfoProcessor cleans up the
		/// previous one before creating the next.
		/// </summary>
		private EditInfoProcessor editInfoProcessor;
		/// <summary>
		/// Re-armed from RefreshDateTimes, which makes it a repeating timer until Cleanup cancels
		/// and nulls it.
		/// </summary>
		private DelayedAction refreshDateTimesDelayAction;
		private FollowLabel followLabel;
		private ContentView editorToolbarContainer;
		private TicketFileAttachmentView fileAttachmentView;
		private Label titleLabel;
		private WhoIsViewingView whoIsViewingView;
		/// <summary>
		/// Created in the constructor but first started from OnAppearing; OnDisappearing cancels
		/// it.
		/// </summary>
		private DelayedAction keepAliveWhoIsViewingDelayAction;

		/// <summary>
		/// Comment and CSAT cards make rows 0 and 1 HalfAvatarSize (17.5) tall each, so an avatar
		/// spanning both rows is exactly AvatarSize (35) high.
		/// </summary>
		const float AvatarSize = 35.0f;
		const float HalfAvatarSize = AvatarSize / 2f;

		/// <summary>
		/// Raised when the ticket turns out to have been deleted elsewhere, after the user
		/// acknowledges the notice.
		/// </summary>
		public event Action DismissPage;
		/// <summary>
		/// Raised after a successful download, before the contents are rendered.
		/// </summary>
		public event Action ModelLoaded;
		/// <summary>
		/// Raised after every attempt to load more comments, whether it succeeded or failed.
		/// </summary>
		public event Action MoreConversationsLoaded;

		/// <summary>
		/// Builds only the shell and starts the timestamp timer; no data is downloaded here,
		/// because the first load waits for OnAppearing. placeholderHeaderInfo lets the title show
		/// a ticket number before the download finishes.
		/// </summary>
		public TicketDetailsPage(TicketDetailsViewModel viewModel, DetailHeaderInfo placeholderHeaderInfo = null) : base()
		{
			this.SetSafeAreas();

			BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

			ViewModel = viewModel;

			// 5000 is the interval between timestamp refreshes; RefreshDateTimes schedules each
			// next run itself.
			refreshDateTimesDelayAction = new DelayedAction(RefreshDateTimes, 5000);
			refreshDateTimesDelayAction.ExecuteWithDelay();

			// The page shows a custom title label, which OnPropertyChanged keeps in sync with
			// Title.
			NavigationPage.SetTitleView(this, FormThemes.CreateTitleLabel().Assign(out titleLabel));

			// 60 * 1000 = 60000 is the who-is-viewing keep-alive interval.
			keepAliveWhoIsViewingDelayAction = new DelayedAction(KeepAliveWhoIsViewing, 60 * 1000);

			Content =
				new Grid
				{
					ColumnSpacing = 0,
					RowSpacing = 0,
					Children =
					{
						new KeyboardView
						{
							// Row 0 fills the remaining height with the scrollable content, row 1
							// is a separator line and row 2 sizes to the reply area. The toolbar
							// container below spans all three rows and aligns to the end, so it
							// floats over the bottom of the page.
							RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
							{
								[0] = GridLength.Star,
								[1] = new GridLength(FormThemes.SeparatorHeight, GridUnitType.Absolute),
								[2] = GridLength.Auto
							}),
							Children =
							{
								new RefreshView
								{
									// Pull-to-refresh resets local UI state and reloads the
									// ticket.
									Command = new Command(OnPullToRefresh),
									Content = new ScrollView
									{
										AutomationId = AutomationIds.ScrollView,
										Content = new ContentView()
											.FillExpand()
											.Assign(out contentView)
									}.Assign(out scrollView)
								}.Assign(out pullToRefresh),

								CreateSeparator()
									.FillExpandH()
									.Row(1),

								new ContentView
								{
									VerticalOptions = LayoutOptions.EndAndExpand,
									HorizontalOptions = LayoutOptions.FillAndExpand,
									Margin = new Thickness(0, 0, 0, 0),
									Padding = 0,
								}
									.Row(2)
									.Assign(out replyContainer),

								new ContentView
								{
									VerticalOptions = LayoutOptions.EndAndExpand,
									HorizontalOptions = LayoutOptions.FillAndExpand
								}
									.Row(0, 3)
									.Assign(out editorToolbarContainer)
							}
						}
					}
				}.Assign(out rootGrid);

			// Only creates the overlay view; ShowOverlayBusyIndicator adds it to the root grid
			// when needed.
			CreateFullScreenActivityIndicator();

			// Shows the placeholder ticket number, if there is one, until LoadModel replaces it.
			UpdateTitle(placeholderHeaderInfo);
		}

		/// <summary>
		/// Resolves true when the page may be left. With no reply draft it returns true at once;
		/// otherwise it waits for the dialog, returning true for Discard and false for Cancel.
		/// </summary>
		public async Task<bool> CheckDiscard()
		{
			if (ViewModel.Reply != null)
			{
				// Turns the callback-based dialog into an awaitable result; TrySetResult keeps the
				// first answer and ignores any later callback.
				var tcs = new TaskCompletionSource<bool>();
				AlrivanServices.DialogPresenter.ShowOkCancel(ResourceName.DiscardChangesTitle.ToLocalized(), ResourceName.DiscardChangesMessage.ToLocalized(), ResourceName.Discard.ToLocalized(), ResourceName.Cancel.ToLocalized(), () =>
				{
					tcs.TrySetResult(true);
				}, () =>
				{
					tcs.TrySetResult(false);
				});
				return await tcs.Task;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Android's back asks CheckDiscard first; the page is popped only when it may be left.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			// Returning true always suppresses the default back handling. The pop happens later on
			// the main thread, and only once CheckDiscard resolves true.
			Device.BeginInvokeOnMainThread(async () =>
			{
				if (await CheckDiscard())
					await Navigation.PopAsync();
			});
			return true;
		}

		/// <summary>
		/// Must run before the page is discarded. Clearing the events drops their subscribers.
		/// Cancelling and nulling both delayed actions ends their self-rescheduling loops, because
		/// each re-arm uses a null-conditional call.
		/// </summary>
		public void Cleanup()
		{
			isCleaningUp = true;
			DismissPage = null;
			ModelLoaded = null;
			MoreConversationsLoaded = null;
			replyEditor?.Cleanup();
			editInfoProcessor?.Cleanup();
			editInfoProcessor = null;
			refreshDateTimesDelayAction?.Cancel();
			refreshDateTimesDelayAction = null;
			keepAliveWhoIsViewingDelayAction?.Cancel();
			keepAliveWhoIsViewingDelayAction = null;
		}

		public ScrollView ScrollView => scrollView;

		/// <summary>
		/// Refreshes each comment's relative timestamp and then re-arms the delay. Once Cleanup has
		/// nulled the action, the chain stops after the current run.
		/// </summary>
		void RefreshDateTimes()
		{
			ViewModel?.Comments?.ForEach(x => x.RefreshDateTimes());
			refreshDateTimesDelayAction?.ExecuteWithDelay();
		}

		/// <summary>
		/// Awaits the viewing post before re-arming, so two posts never overlap; stops rescheduling
		/// once Cleanup nulls the action.
		/// </summary>
		async void KeepAliveWhoIsViewing()
		{
			await PostUserIsViewing();
			keepAliveWhoIsViewingDelayAction?.ExecuteWithDelay();
		}

		#region ICleanable

		public TicketDetailsViewModel ViewModel { get; private set; }

		/// <summary>
		/// These proxies read through ViewModel, which the constructor sets and the class never
		/// clears.
		/// </summary>
		public FullObjectType FullObjectType => ViewModel.FullObjectType;
		public TicketDetail Model => ViewModel.Model;
		public long ObjectId => ViewModel.ObjectId;

		/// <summary>
		/// Each capability is false while the model or its header info is missing, so no extra
		/// actions are offered before a download succeeds.
		/// </summary>
		public bool CanChangeOwner => Model?.HEADER_INFO?.CanChangeOwner() == true;
		public bool CanMoveTicketToSpamQueue => Model?.HEADER_INFO?.CanMoveTicketToSpamQueue() == true;
		public bool CanAddNewTaskForTicket => Model?.HEADER_INFO?.CanAddTask() == true;
		public bool HasCustomButtons => Model?.HEADER_INFO?.CUSTOM_BUTTONS?.Any() == true;

		/// <summary>
		/// title is null whenever the model or header is missing; otherwise it receives what
		/// CanPerformAlrivanActionType writes, which RenderToolbarItems uses as the menu label.
		/// </summary>
		public bool CanAddNewTicketForContact(out string title)
		{
			title = null;
			return Model?.HEADER_INFO?.CanPerformAlrivanActionType(AlrivanAction.AddNewCase, out title) == true;
		}

		public bool CanAddNewOpportunityFromTicket(out string title)
		{
			title = null;
			return Model?.HEADER_INFO?.CanPerformAlrivanActionType(AlrivanAction.AddNewOpportunity, out title) == true;
		}

		/// <summary>
		/// Reads and writes the margin of the page's root content, letting a host make room around
		/// the whole page.
		/// </summary>
		public Thickness AdditionalContentMargin
		{
			get => Content.Margin;
			set => Content.Margin = value;
		}
		#endregion
		/// <summary>
		/// Falls back to an empty string when the object type yields no analytics name.
		/// </summary>
		public string AnalyticsScreenName => FullObjectType.ToAnalyticsName("Details") ?? "";

		/// <summary>
		/// Runs LoadModel through the dialog presenter's retry flow. It does not re-render; callers
		/// that need fresh views go through LoadAndRenderContents.
		/// </summary>
		public async Task<bool> ReloadModel() => await AlrivanServices.DialogPresenter?.ExecuteWithRetry(null, () => LoadModel());

		/// <summary>
		/// Runs on a background task started by LoadAndRenderContents. It returns false instead of
		/// throwing, so the caller can show the error view.
		/// </summary>
		private bool LoadModel()
		{
			try
			{
				ViewModel.DownloadTicketDetails();

				// UpdateTitle marshals to the main thread because this method runs off it.
				UpdateTitle(ViewModel.HeaderInfo);

				return true;
			}
			catch (RecordNotFoundException)
			{
				// A missing record ends the page: the notice is shown on the main thread, and
				// acknowledging it raises DismissPage so the host can close the page.
				Device.BeginInvokeOnMainThread(() =>
				{
					AlrivanServices.DialogPresenter?.Show(ResourceName.DeletedElsewhere.ToLocalized(), $"{FullObjectType.ToSingularLabel()} {ResourceName.DeletedElsewhereMessageSuffix.ToLocalized()}", () =>
					{
						DismissPage?.Invoke();
					});
				});
				return false;
			}
			catch (Exception)
			{
				// Any other failure keeps the current model and makes LoadAndRenderContents show
				// the error view.
				return false;
			}
		}

		/// <summary>
		/// Accepts null, which is what the constructor passes when there is no placeholder. The
		/// ticket number comes from the view model's static helper.
		/// </summary>
		private void UpdateTitle(DetailHeaderInfo detailHeaderInfo)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				Title = TicketDetailsViewModel.GetTicketNumber(detailHeaderInfo);
			});
		}

		/// <summary>
		/// Exceptions become false, so the ExecuteWithRetry wrapper in OnDelete sees a failed
		/// attempt.
		/// </summary>
		public bool Delete()
		{
			try
			{
				ViewModel.Delete();
				return true;
			}
			catch
			{
				return false;
			}
		}

		public void ChangeRecordOwner()
		{
			EntityActionHelper.ChangeRecordOwner(AlrivanServices.DialogPresenter, Model?.HEADER_INFO, new RelatedObject(FullObjectType, ObjectId));
		}

		public void MoveTicketToSpamQueue()
		{
			EntityActionHelper.MoveTicketToSpamQueue(AlrivanServices.DialogPresenter, ObjectId);
		}

		/// <summary>
		/// Opens the task editor for a new record (id 0), linking the new task as parent and this
		/// ticket as child. NavigateToDetailsWhenDone opens the created task afterwards.
		/// </summary>
		async void AddNewTaskForTicket()
		{
			var relatedObjectType = new FullObjectType(ObjectType.Task);
			await Navigation.NavigateToEdit(new NavigateToEditOptions
			{
				NavigateToObject = new RelatedObject(relatedObjectType, 0),
				LinkParentObject = new RelatedObject(relatedObjectType, 0),
				LinkChildObject = new RelatedObject(FullObjectType, ObjectId),
				NavigateToDetailsWhenDone = true
			});
		}

		/// <summary>
		/// Does nothing when the ticket has no contact. Otherwise it opens a new-ticket editor
		/// whose CONTACT_ID field is preloaded with the contact's name and a record key built from
		/// the contact id.
		/// </summary>
		async void AddNewTicketForContact(string label)
		{
			if (!ViewModel.ContactId.HasValue)
			{
				return;
			}

			await Navigation.NavigateToEdit(new NavigateToEditOptions
			{
				NavigateToObject = new RelatedObject(FullObjectType, 0),
				NavigateToDetailsWhenDone = true,
				PreloadedFields = new List<EntityField>
				{
					new EntityField
					{
						FIELD_ID = "CONTACT_ID",
						STRING_VALUE = ViewModel.ContactName,
						RECORD_VALUE = new CompositeRecordKey
						{
							RECORD_ID = ViewModel.ContactId.Value,
							RECORD_TYPE = FullObjectType.ObjectName,
						},
					}
				},
			});
		}

		/// <summary>
		/// Shared load path for OnAppearing, Reload and pull-to-refresh. The download runs on the
		/// thread pool, and the code after the await updates views, so callers start it from the UI
		/// thread. Every successful load collapses the properties card again.
		/// </summary>
		public async Task LoadAndRenderContents()
		{
			// Download the model
			var success = await Task.Run(() => LoadModel());
			if (success)
			{
				ModelLoaded?.Invoke();
				IsPropertiesCollapsed = true;
				RenderContents();
				RenderToolbarItems();
			}
			else
			{
				// On failure only the scroll content is replaced; toolbar items and the reply area
				// from an earlier render stay as they were.
				contentView.Content = CreateOopsMessageView();
			}
		}

		/// <summary>
		/// Clears first, so repeated renders never duplicate items. Every action is gated by
		/// CanEdit, so a ticket the user cannot edit gets an empty toolbar.
		/// </summary>
		void RenderToolbarItems()
		{
			ToolbarItems.Clear();
			if (ViewModel.CanEdit)
			{
				ToolbarItems.Add(new ToolbarItem
				{
					IconImageSource = SvgImageSource.FromSvgFile("edit_black_24dp.svg", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.AccentColor),
					Text = ResourceName.Edit.ToLocalized(),
					Command = new Command(OnEdit),
					AutomationId = AutomationIds.Details_EditButton
				});

				// Secondary actions go into an overflow menu, which is added only when at least
				// one action qualifies.
				var toolbarItems = new List<ToolbarItem>();

				if (ViewModel.CanEdit)
				{
					toolbarItems.Add(new ToolbarItem
					{
						Text = ResourceName.Delete.ToLocalized(),
						Command = new Command(OnDelete),
						AutomationId = AutomationIds.Details_DeleteButton
					});
				}

				if (CanAddNewTaskForTicket)
				{
					toolbarItems.Add(new ToolbarItem
					{
						Text = ResourceName.AddNewTask.ToLocalized(),
						Command = new Command(AddNewTaskForTicket)
					});
				}

				// The label comes from the header info and is captured by the command closure.
				if (CanAddNewTicketForContact(out var ticketLabel))
				{
					toolbarItems.Add(new ToolbarItem
					{
						Text = ticketLabel,
						Command = new Command(() => AddNewTicketForContact(ticketLabel))
					});
				}

				if (CanAddNewOpportunityFromTicket(out var opportunityLabel))
				{
					toolbarItems.Add(new ToolbarItem
					{
						Text = opportunityLabel,
						Command = new Command(AddNewOpportunityFromTicket)
					});
				}

				if (CanChangeOwner)
				{
					toolbarItems.Add(new ToolbarItem
					{
						Text = ResourceName.ChangeOwner.ToLocalized(),
						Command = new Command(ChangeRecordOwner)
					});
				}

				if (CanMoveTicketToSpamQueue)
				{
					toolbarItems.Add(new ToolbarItem
					{
						Text = ResourceName.MoveTicketToSpamQueue.ToLocalized(),
						Command = new Command(MoveTicketToSpamQueue)
					});
				}

				// All custom buttons sit behind one More entry, which opens a list of them.
				if (HasCustomButtons)
				{
					toolbarItems.Add(new ToolbarItem
					{
						Text = ResourceName.More.ToLocalized(),
						Command = new Command(ShowCustonButtonOptions)
					});
				}

				if (toolbarItems.Any())
				{
					this.AddOverflowToolbarItems(toolbarItems.ToArray());
				}
			}
		}

		async void ShowCustonButtonOptions(object obj)
		{
			await Navigation.ShowCustomButtons(FullObjectType, ObjectId, Model?.HEADER_INFO?.CUSTOM_BUTTONS);
		}

		/// <summary>
		/// Uses the same linking pattern as AddNewTaskForTicket, with a new opportunity (id 0) as
		/// parent and this ticket as child.
		/// </summary>
		async void AddNewOpportunityFromTicket()
		{
			var relatedObjectType = new FullObjectType(ObjectType.Opportunity);
			var preselectedObject = new RelatedObject(relatedObjectType, 0);
			await Navigation.NavigateToEdit(new NavigateToEditOptions
			{
				NavigateToObject = preselectedObject,
				NavigateToDetailsWhenDone = true,
				LinkParentObject = preselectedObject,
				LinkChildObject = new RelatedObject(FullObjectType, ObjectId),
			});
		}

		/// <summary>
		/// Opens the editor for this ticket; NavigateToDetailsWhenDone is false, so the user comes
		/// back to this page when finished.
		/// </summary>
		async void OnEdit()
		{
			await Navigation.NavigateToEdit(new NavigateToEditOptions
			{
				NavigateToObject = new RelatedObject(FullObjectType, ObjectId),
				NavigateToDetailsWhenDone = false
			});
		}

		/// <summary>
		/// After the user confirms, the delete runs under a retry dialog. Only on success is the
		/// page popped and Messaging_ScreenChanged broadcast with reload options for this object
		/// type, so screens listening for that message can refresh.
		/// </summary>
		void OnDelete()
		{
			AlrivanServices.DialogPresenter.ShowOkCancel(ResourceName.Delete.ToLocalized(), String.Format(ResourceName.ConfirmDelete.ToLocalized(), FullObjectType.ToSingularLabel()), ResourceName.Delete.ToLocalized(), ResourceName.Cancel.ToLocalized(),
				async () =>
				{
					if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.DeletePleaseWait.ToLocalized(), () => Delete()))
					{
						await Navigation.PopAsync();
						MessagingCenter.Send(ReloadOptions.Create(FullObjectType), "Messaging_ScreenChanged");
					}
				});
		}

		/// <summary>
		/// Rebuilds the scroll content from scratch and reassigns whoIsViewingView,
		/// ticketPropertiesContainer and ticketCommentsContainer; it does nothing until a model
		/// exists. The new viewers strip stays empty until the next socket notification.
		/// </summary>
		public void RenderContents()
		{
			if (Model != null)
			{
				contentView.Content =
					new StackLayout
					{
						Padding = 0,
						Spacing = 0,
						Margin = 0,
						Children =
						{
							CreateHeader()
								.MarginsForDetailView(),

							new WhoIsViewingView
							{
								Margin = new Thickness(10, 0, 10, 8)
							}.Assign(out whoIsViewingView),

							new ContentView
							{
								Margin = new Thickness(10, 0, 10, 16),
								Padding = 0
							}
								.Assign(out ticketPropertiesContainer),

							new ContentView
							{
								Margin = 0,
								Padding = 0,
							}
								.Assign(out ticketCommentsContainer),
						}
					};

				// Comments are built only after their container is assigned; CreateTicketComments
				// also refreshes the reply area.
				ticketCommentsContainer.Content = CreateTicketComments();
				UpdateTicketProperties();
			}
		}

		/// <summary>
		/// Chooses between the compact and full properties card. The arrows toggle it, and every
		/// successful load and every pull-to-refresh set it back to true.
		/// </summary>
		public bool IsPropertiesCollapsed { get; set; } = true;

		/// <summary>
		/// Swaps only the properties card and leaves the header and comments untouched.
		/// </summary>
		void UpdateTicketProperties()
		{
			if (IsPropertiesCollapsed)
			{
				ticketPropertiesContainer.Content = CreateCollapsedTicketProperties();
			}
			else
			{
				ticketPropertiesContainer.Content = CreateExpandedTicketProperties();
			}
		}

		View CreateSeparator()
		{
			return new BoxView
			{
				HeightRequest = FormThemes.SeparatorHeight,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Color = PresentationTheme.CustomAppTheme.SeparatorLineColor
			};
		}

		/// <summary>
		/// Lays the header out with constraints. The title takes the parent width minus 40, and its
		/// height is measured at that width so long names wrap. The follow star is a 20x20 box at
		/// the right edge, centred vertically on the title: for a title 50 high its top is (50 -
		/// 20) / 2 = 15. The type icon sits 2 below the star, and the date label is offset from the
		/// title's bounds by 8.
		/// </summary>
		View CreateHeader()
		{
			return new RelativeLayout
			{
				Margin = 5,
				VerticalOptions = LayoutOptions.Start
			}.AddChild(
				new Label
				{
					HorizontalOptions = LayoutOptions.Fill,
					Text = ViewModel.TicketName,
					TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
					FontSize = 20,
					AutomationId = AutomationIds.Details_Header_Title
				}.Assign(out var title),
				null,
				null,
				Constraint.RelativeToParent(p => p.Width - 40),
				Constraint.RelativeToParent(p => title.Measure(p.Width - 40, p.Height, MeasureFlags.None).Request.Height)
			).AddChild(
				new ContentView()
				{
					HorizontalOptions = LayoutOptions.End,
					Margin = 0,
					Padding = 0,
					WidthRequest = 20,
					HeightRequest = 20,
					Content = new FollowLabel(AutomationIds.Details_Header_FollowStar)
					{
						CanFollow = ViewModel.CanFollow,
						Following = ViewModel.IsFollowing,
						GestureRecognizers =
						{
							new TapGestureRecognizer
							{
								// FollowUnFollow reports the new state through FollowUpdated,
								// which updates this star.
								Command = new Command(() => EntityActionHelper.FollowUnFollow(AlrivanServices.DialogPresenter, Model.HEADER_INFO, new RelatedObject(FullObjectType, ObjectId), FollowUpdated))
							}
						},
					}.Assign(out followLabel)
				}.Assign(out var followLabelContainer),
				Constraint.RelativeToParent(p => p.Width - 20),
				Constraint.RelativeToView(title, (p, v) => (v.Height - 20) / 2),
				null,
				null
			).AddChild(
				new ContentView()
				{
					HorizontalOptions = LayoutOptions.End,
					Margin = 0,
					Padding = 0,
					WidthRequest = 18,
					HeightRequest = 18,
					Content = new Image
					{
						Source = SvgImageSource.FromSvgIcon(ViewModel.IconName, new Size(18, 18), tint: PresentationTheme.CustomAppTheme.TextColorSecondary)
					}
				},
				Constraint.RelativeToParent(p => p.Width - 20),
				Constraint.RelativeToView(followLabelContainer, (p, v) => followLabelContainer.Y + followLabelContainer.Height + 2),
				null,
				null
			).AddChild(
				new Label
				{
					Text = ViewModel.TicketDate,
					TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
					FontSize = 12,
					AutomationId = AutomationIds.Details_CreatedDate
				},
				null,
				Constraint.RelativeToView(title, (p, v) => v.X + v.Height + 8),
				null,
				null
			);
		}

		/// <summary>
		/// followLabel is null only before the first header render.
		/// </summary>
		void FollowUpdated(bool isFollowing)
		{
			if (followLabel != null)
			{
				followLabel.Following = isFollowing;
			}
		}

		/// <summary>
		/// The Frame clips its child to the rounded corners, and the outer ContentView lets callers
		/// set layout options without touching the frame.
		/// </summary>
		View CreateWithRounderCorners(View view, float cornerRadius, Xamarin.Forms.Color backgroundColor, Xamarin.Forms.Color borderColor)
		{
			return new ContentView
			{
				Padding = 0,
				Margin = 0,
				Content = new Frame
				{
					Padding = 0,
					Margin = 0,
					CornerRadius = cornerRadius,
					IsClippedToBounds = true,
					HasShadow = false,
					Content = view,
					BorderColor = borderColor,
					BackgroundColor = backgroundColor
				}
			};
		}

		/// <summary>
		/// Compact card: one non-wrapping row of priority, dot and status, with the expand arrow in
		/// an auto-width second column. Priority and status open inline selectors when the ticket
		/// is editable.
		/// </summary>
		View CreateCollapsedTicketProperties()
		{
			var ticketPropertiesPanel =
				new FlexLayout
				{
					VerticalOptions = LayoutOptions.Fill,
					Padding = 0,
					Margin = 0,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Direction = FlexDirection.Row,
					FlowDirection = FlowDirection.LeftToRight,
					AlignContent = FlexAlignContent.Center,
					AlignItems = FlexAlignItems.Center,
					Wrap = FlexWrap.NoWrap,
					JustifyContent = FlexJustify.SpaceBetween,
					Children =
					{
						// Priority
						CreatePriorityPropertyView()
							.Padding(10)
							.Margins(5, 0, 0, 0)
							.ConditionalTap(ViewModel.CanEdit, new Command(() => ShowInlineEditSelectorRenderItem(ViewModel.PriorityRenderItem))),

						CreateSepartorDot(),

						// Status
						CreateStatusPropertyView()
							.Padding(10)
							.ConditionalTap(ViewModel.CanEdit, new Command(() => ShowInlineEditSelectorRenderItem(ViewModel.TicketStatusRenderItem))),
					}
				}.Assign(out var basicPropertiesView);

			var ticketExpandedPropertyArrow =
				CreateExpandCollapseArrow(false).TapGesture(new Command(() =>
				{
					IsPropertiesCollapsed = false;
					UpdateTicketProperties();
				}));

			var ticketPropertySet =
				new Grid
				{
					ColumnSpacing = 0,
					RowSpacing = 0,
					ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
					{
						[0] = GridLength.Star,
						[1] = GridLength.Auto,
					}),
					Children =
					{
						ticketPropertiesPanel
							.Row(0)
							.Col(0),

						ticketExpandedPropertyArrow
							.Row(0)
							.Col(1),
					}
				};

			var collapsedPropertiesView = CreateWithRounderCorners(ticketPropertySet, 10, Xamarin.Forms.Color.Transparent, PresentationTheme.CustomAppTheme.SeparatorLineColor);

			if (ViewModel.DisplayOwner)
			{
				// With an owner shown, inserting at index 2 and then 3 gives the order priority,
				// dot, contact, dot, status. The large shrink value makes the contact entry give
				// up space first when the row is too narrow, and its name label truncates at the
				// tail.
				basicPropertiesView.Children.Insert(2, CreateContactPropertyView().Padding(10).Assign(out contactPropertyView));

				if (ViewModel.CanNavigateToContact)
				{
					// ContactId.Value is read when the tap fires, not when the card is built.
					contactPropertyView.Tap(new Command(async () =>
					{
						await Navigation.NavigateToDetails(new FullObjectType(ObjectType.Contact), ViewModel.ContactId.Value);
					}));
				}

				basicPropertiesView.Children.Insert(3, CreateSepartorDot());
				FlexLayout.SetShrink(contactPropertyView, 300);
			}

			return collapsedPropertiesView;
		}

		/// <summary>
		/// Saves the modified fields as soon as the selector reports an edit.
		/// </summary>
		void ShowInlineEditSelectorRenderItem(EntityRenderItem entityRenderItem)
		{
			ShowSelectorRenderItem(entityRenderItem, async x => await SaveEdit(x));
		}

		/// <summary>
		/// Creates a fresh edit processor, builds the editor view for the item and, if that view
		/// can show a selector and is editable, opens it. The Edited handler removes itself on its
		/// first call, so one selector session produces at most one save. Views that cannot show a
		/// selector are ignored.
		/// </summary>
		void ShowSelectorRenderItem(EntityRenderItem entityRenderItem, Action<List<EditField>> onEdit)
		{
			var activeEditInfoProcessor = SetupEditInfoProcessor();
			var entityRenderItemView = activeEditInfoProcessor.CreateRenderTypeView(entityRenderItem).FirstOrDefault();
			if (entityRenderItemView != null)
			{
				var view = entityRenderItemView;
				if (view is ISelectionInputShowSelector setSelectionInput)
				{
					if (setSelectionInput is IEditable selectionInputView)
					{
						setSelectionInput.ShowSelector();

						Action<IEditable> onEdited = null;
						onEdited = editable =>
						{
							editable.Edited -= onEdited;
							var modifiedFields = activeEditInfoProcessor.GetModifiedEditFields();
							onEdit?.Invoke(modifiedFields);
						};

						selectionInputView.Edited += onEdited;
					}
				}
			}
		}

		/// <summary>
		/// Cleans up the previous processor so only one exists at a time, then creates one bound to
		/// this record and navigation.
		/// </summary>
		EditInfoProcessor SetupEditInfoProcessor()
		{
			editInfoProcessor?.Cleanup();
			editInfoProcessor = new EditInfoProcessor(FullObjectType, ObjectId, Navigation);
			return editInfoProcessor;
		}

		/// <summary>
		/// Opens the tags editor in a dialog with Cancel and OK buttons. Views other than a
		/// TagsEditRenderItemView open nothing.
		/// </summary>
		async void ShowTagsEditor(object obj)
		{
			var activeEditInfoProcessor = SetupEditInfoProcessor();
			var view = activeEditInfoProcessor.CreateRenderTypeView(ViewModel.TagsRenderItem).FirstOrDefault();
			// The editor writes into the page's own tags item, so Cancel puts the tags shown before back.
			var tagsField = ViewModel.TagsRenderItem?.FIELDS?.FirstOrDefault();
			// ToList makes a separate copy, so assigning it back on Cancel restores the earlier
			// tags even though the editor changed the original field.
			var tagsBefore = tagsField?.STRING_VALUES?.ToList();

			if (view is TagsEditRenderItemView selectionInput)
			{
				ScrollView tagsScrollView = null;

				// Relayouts the dialog's scroll view when tags change; the variable is assigned in
				// the dialog initializer below and is null until then.
				selectionInput.TagsInputView.TagsChanged += x => tagsScrollView?.ForceLayout();

				DialogPage dialog = null;

				dialog = new DialogPage
				{
					BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
					Content = new Grid
					{
						RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
						{
							[0] = GridLength.Star,
							[1] = GridLength.Auto
						}),
						ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
						{
							[0] = GridLength.Star,
							[1] = GridLength.Star
						}),
						Children =
						{
							new ScrollView { HeightRequest = 250, Content = view }.Assign(out tagsScrollView).Row(0).Col(0, 2),
							FormThemes.CreateDialogButton(ResourceName.Cancel.ToLocalized()).Row(1).Col(0).Tap(new Command(async () =>
							{
								// Cancel and dismiss
								if (tagsField != null) tagsField.STRING_VALUES = tagsBefore;
								await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
							})),
							FormThemes.CreateDialogButton(ResourceName.OK.ToLocalized()).Row(1).Col(1).Tap(new Command(async () =>
							{
								// Save and dismiss
								await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
								// The modified fields are read after the dialog closes, from the
								// same processor that built the editor.
								var modifiedFields = activeEditInfoProcessor.GetModifiedEditFields();
								await SaveEdit(modifiedFields);
							})),
						}
					}
				};

				await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(dialog);
			}
		}

		/// <summary>
		/// Appends the RECORD_ID field that identifies the ticket to the caller's list, so that
		/// list is changed. A successful save reloads the whole page under the busy overlay; a
		/// failed save leaves the page as it is.
		/// </summary>
		async Task SaveEdit(List<EditField> fields)
		{
			fields.Add(new EditField
			{
				FIELD_ID = "RECORD_ID",
				DECIMAL_VALUE = ObjectId
			});

			if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.SavePleaseWait.ToLocalized(), () => ViewModel.SaveEdit(fields)))
			{
				Reload();
			}
		}

		/// <summary>
		/// flipped rotates the arrow 180 degrees. The compact card uses the unrotated arrow to
		/// expand, and the full card uses the rotated one to collapse.
		/// </summary>
		View CreateExpandCollapseArrow(bool flipped)
		{
			var arrowContainer = new ContentView
			{
				Padding = 5,
				Margin = 5,
				Content = new Image { Source = TintedImageSource.FromFile("ic_expand_collapse_arrow.png", PresentationTheme.CustomAppTheme.TextColorSecondary) }.Assign(out var arrowImage)
			};

			if (flipped)
			{
				arrowImage.Rotation = 180;
			}

			return arrowContainer;
		}

		/// <summary>
		/// Full card: a header row with the collapse arrow, rows for priority, status, type and
		/// tags, a separator, and a link to the complete property list. Each row shows its arrow
		/// only when it has a value, and rows open inline editors only when the ticket is editable.
		/// </summary>
		View CreateExpandedTicketProperties()
		{
			var ticketPropertyFieldsView = CreateTicketPropertyItemView(ResourceName.Priority.ToLocalized(), CreatePriorityPropertyView(), ViewModel.HasPriorityValue)
				.ConditionalTap(ViewModel.CanEdit, new Command(() => ShowInlineEditSelectorRenderItem(ViewModel.PriorityRenderItem)));

			var ticketStatusField = CreateTicketPropertyItemView(ResourceName.Status.ToLocalized(), new Label { Text = ViewModel.TicketStatus, TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary, FontSize = 14, HorizontalOptions = LayoutOptions.FillAndExpand }, ViewModel.HasTicketStatusValue)
				.ConditionalTap(ViewModel.CanEdit, new Command(() => ShowInlineEditSelectorRenderItem(ViewModel.TicketStatusRenderItem)));

			// Type edits pass the model's TICKET_TYPE item directly as the render item.
			var ticketTypeField = CreateTicketPropertyItemView(ResourceName.Type.ToLocalized(), new Label { Text = ViewModel.TicketType, TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary, FontSize = 14, HorizontalOptions = LayoutOptions.FillAndExpand }, ViewModel.HasTicketTypeValue)
				.ConditionalTap(ViewModel.CanEdit, new Command(() => ShowInlineEditSelectorRenderItem(ViewModel.Model.TICKET_TYPE)));

			// tagsView and tagsViewContainer are kept so AdjustTagsViewWidth can size the tag row
			// once it is laid out.
			var tagsViewField = CreateTicketPropertyItemView(ResourceName.Tags.ToLocalized(), CreateTagsView().Assign(out tagsView), ViewModel.HasTags)
				.ConditionalTap(ViewModel.CanEdit, new Command(ShowTagsEditor)).Assign(out tagsViewContainer);

			var ticketPropertyFieldsPanel =
				new StackLayout
				{
					Orientation = StackOrientation.Vertical,
					Padding = new Thickness(0, 0, 0, 10),
					Spacing = 0,
					Margin = 0,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Children = { ticketPropertyFieldsView, ticketStatusField, ticketTypeField, tagsViewField }
				};

			var ticketPropertySet =
				new Grid
				{
					Padding = 0,
					Margin = 0,
					ColumnSpacing = 0,
					RowSpacing = 0,
					RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
					{
						[0] = GridLength.Auto,
						[1] = GridLength.Auto,
						[2] = new GridLength(FormThemes.SeparatorHeight, GridUnitType.Absolute),
						[3] = GridLength.Auto
					}),
					ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
					{
						[0] = GridLength.Star,
						[1] = GridLength.Auto,
					}),
					Children =
					{
						new Label
						{
							Padding = new Thickness(10, 10, 0, 10),
							Text = ResourceName.Properties.ToLocalized(),
							TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
							FontSize = 18,
							FontAttributes = FontAttributes.Bold
						}.Col(0).Row(0),

						CreateExpandCollapseArrow(true).TapGesture(new Command(() =>
						{
							IsPropertiesCollapsed = true;
							UpdateTicketProperties();
						})).Row(0).Col(1),

						ticketPropertyFieldsPanel.Col(0, 2).Row(1),

						CreateSeparator().Col(0, 2).Row(2),

						new Label
						{
							Padding = 15,
							Text = ResourceName.ViewAllProperties.ToLocalized(),
							TextColor = TappableTextColor,
							FontSize = 14,
							VerticalTextAlignment = TextAlignment.Center,
							HorizontalTextAlignment = TextAlignment.Center
						}
						.Tap(new Command(async () =>
						{
							await Navigation.NavigateToTicketProperties(ObjectId);
						}))
						.Col(0, 2).Row(3)
				   }
				};

			return CreateWithRounderCorners(ticketPropertySet, 10, Xamarin.Forms.Color.Transparent, PresentationTheme.CustomAppTheme.SeparatorLineColor);
		}

		/// <summary>
		/// Builds a two-row cell: the bold title spans both columns in row 0, the value sits in the
		/// auto-width first column of row 1, and the optional arrow goes into the star column
		/// beside it.
		/// </summary>
		Grid CreateTicketPropertyItemView(string title, View valueView, bool showArrow = true)
		{
			var grid = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(10, 5),
				RowSpacing = 0,
				ColumnSpacing = 0,
				RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
				{
					[0] = GridLength.Auto,
					[1] = GridLength.Auto
				}),
				ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
				{
					[0] = GridLength.Auto,
					[1] = GridLength.Star,
				}),
				Children =
				{
					new Label
					{
						Text = title,
						TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
						FontSize = 16,
						FontAttributes = FontAttributes.Bold
					}.Col(0, 2).Row(0),

					valueView.Col(0, 1).Row(1)
				}
			};

			if (showArrow)
			{
				grid.Children.Add(new Image { Scale = 0.75, Source = TintedImageSource.FromFile("ic_expand_collapse_arrow.png", TappableTextColor), HorizontalOptions = LayoutOptions.Start, MinimumWidthRequest = 20 }, 1, 1);
			}

			return grid;
		}

		/// <summary>
		/// Adds one TagView per tag; wrapping lets long tag lists flow onto several lines.
		/// </summary>
		FlexLayout CreateTagsView()
		{
			var tagsView =
				new FlexLayout
				{
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Start,
					Direction = FlexDirection.Row,
					FlowDirection = FlowDirection.LeftToRight,
					Wrap = FlexWrap.Wrap,
					AlignContent = FlexAlignContent.Start,
					AlignItems = FlexAlignItems.Center,
					JustifyContent = FlexJustify.Start
				};

			foreach (var tag in ViewModel.Tags)
			{
				var tagView = new TagView { Value = tag, TagColor = PresentationTheme.CustomAppTheme.TextColorTertiary, TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Start };
				tagsView.Children.Add(tagView);
			}

			return tagsView;
		}

		/// <summary>
		/// Builds a 10x10 dot coloured by priority, followed by the priority text.
		/// </summary>
		StackLayout CreatePriorityPropertyView()
		{
			return new StackLayout
			{
				Padding = 0,
				Margin = 0,
				Spacing = 5,
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					new Ellipse
					{
						HorizontalOptions = LayoutOptions.Center,
						VerticalOptions = LayoutOptions.Center,
						WidthRequest = 10,
						HeightRequest = 10,
						StrokeThickness = 0,
						Fill = new SolidColorBrush(FormThemes.TicketPriorityColor(ViewModel.Priority))
					},
					new Label
					{
						HorizontalOptions = LayoutOptions.Center,
						VerticalOptions = LayoutOptions.Center,
						FontSize = 12,
						TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
						Text = ViewModel.Priority
					}
				}
			};
		}

		/// <summary>
		/// Uses a fixed 20-wide avatar column and a star column for the name. The name takes the
		/// tappable colour only when navigation to the contact is possible.
		/// </summary>
		Grid CreateContactPropertyView()
		{
			return new Grid
			{
				Padding = 0,
				Margin = 0,
				ColumnSpacing = 5,
				ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
				{
					[0] = new GridLength(20, GridUnitType.Absolute),
					[1] = GridLength.Star
				}),
				Children =
				{
					CreateAvatar(20, 12, ViewModel.ContactNameLetter, ViewModel.ContactAvatarUrl).Col(0).Row(0),
					new Label
					{
						VerticalOptions = LayoutOptions.Center,
						Text = ViewModel.ContactName,
						TextColor = ViewModel.CanNavigateToContact ? TappableTextColor : PresentationTheme.CustomAppTheme.TextColorPrimary ,
						FontSize = 12,
						LineBreakMode = LineBreakMode.TailTruncation
					}.Col(1).Row(0),
				}
			};
		}

		/// <summary>
		/// Evaluated on every access, so it follows the dark-mode setting at render time.
		/// </summary>
		Color TappableTextColor => FormThemes.GetTappableTextColor(DarkModeHandler.DarkModeEnabled);

		/// <summary>
		/// Builds a 15x15 badge clipped to corner radius 3, coloured by status and showing the
		/// status letter, followed by the status text.
		/// </summary>
		StackLayout CreateStatusPropertyView()
		{
			return new StackLayout
			{
				Padding = 0,
				Margin = 0,
				Spacing = 5,
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					new Label
					{
						BackgroundColor = FormThemes.TicketStatusColor(ViewModel.TicketStatus),
						WidthRequest = 15,
						HeightRequest = 15,
						Clip = new Xamarin.Forms.Shapes.RoundRectangleGeometry { CornerRadius = 3, Rect = new Rect(Point.Zero, new Size(15, 15)) },
						VerticalOptions = LayoutOptions.Center,
						HorizontalOptions = LayoutOptions.Center,
						Text = ViewModel.TicketStatusLetter,
						FontSize = 10,
						TextColor = Color.White,
						HorizontalTextAlignment = TextAlignment.Center,
						VerticalTextAlignment = TextAlignment.Center
					},
					new Label
					{
						VerticalOptions = LayoutOptions.Center,
						FontSize = 12,
						TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
						Text = ViewModel.TicketStatus
					}
				}
			};
		}

		View CreateSepartorDot()
		{
			return new Ellipse
			{
				WidthRequest = 5,
				HeightRequest = 5,
				StrokeThickness = 0,
				Fill = new SolidColorBrush(PresentationTheme.CustomAppTheme.SeparatorLineColor)
			};
		}

		/// <summary>
		/// Rebuilds the comment list from the view model. With one loaded item only the first
		/// comment is shown. With two, it shows the first comment, then a load-more pill when the
		/// server total exceeds 2, then either the CSAT block or the second comment. Otherwise,
		/// when the total exceeds 2, every loaded comment is listed, followed by the CSAT block if
		/// there is one. Example: 2 loaded, total 7, no CSAT gives separator, comment 0, separator,
		/// pill, separator, comment 1.
		/// </summary>
		View CreateTicketComments()
		{
			var commentsView = new StackLayout { Spacing = 0 };

			if (ViewModel.HasContentItems)
			{
				var count = ViewModel.ContentItemsCount;

				if (count == 1)
				{
					commentsView.Children.Add(CreateSeparator().FillExpandH());

					// Always show the first one
					commentsView.Children.Add(CreateTicketCommentView(ViewModel.Comments[0]));
				}
				else if (count == 2)
				{
					commentsView.Children.Add(CreateSeparator().FillExpandH());

					commentsView.Children.Add(CreateTicketCommentView(ViewModel.Comments[0]));

					commentsView.Children.Add(CreateSeparator().FillExpandH());

					// If there are more conversations, show the download option
					if (ViewModel.TotalContentItemsCount > 2)
					{
						commentsView.Children.Add(new ContentView
						{
							Padding = 0,
							Margin = new Thickness(0, 10.0, 0, 10.0)
						}.Assign(out downloadMoreContainer));

						// Called without awaiting; while the section is collapsed it only installs
						// the pill, because the async download runs only when expanded.
						UpdateMoreConversations();
					}

					// When a CSAT exists, it takes the place of the second loaded comment.
					if (ViewModel.HasCsat)
					{
						AppendCsatView(commentsView);
					}
					else
					{
						commentsView.Children.Add(CreateSeparator().FillExpandH());

						commentsView.Children.Add(CreateTicketCommentView(ViewModel.Comments[1]));
					}
				}
				else if (ViewModel.TotalContentItemsCount > 2)
				{
					foreach (var comment in ViewModel.Comments)
					{
						commentsView.Children.Add(CreateSeparator().FillExpandH());

						commentsView.Children.Add(CreateTicketCommentView(comment));
					}

					if (ViewModel.HasCsat)
					{
						AppendCsatView(commentsView);
					}
				}
			}

			// Every comment rebuild also refreshes the reply area, so a change in the closed state
			// or the draft shows up.
			UpdateReplyView();

			return commentsView;
		}

		/// <summary>
		/// Appends a separator and a CSAT card built from the model's CSAT data.
		/// </summary>
		private void AppendCsatView(StackLayout layout)
		{
			layout.Children.Add(CreateSeparator().FillExpandH());

			layout.Children.Add(CreateTicketCsatView(TicketCsatViewModel.Create(ViewModel.Model.TICKET_CSAT)));
		}

		/// <summary>
		/// A closed ticket shows a follow-up prompt instead of a reply box. An open, editable
		/// ticket shows the collapsed Reply row when there is no draft, and the full editor with
		/// its floating toolbar when there is one. For open tickets the user cannot edit, the reply
		/// area keeps whatever it already holds.
		/// </summary>
		void UpdateReplyView()
		{
			if (ViewModel.IsClosed)
			{
				replyContainer.BackgroundColor = PresentationTheme.CustomAppTheme.SectionHeaderBackgroundColor;
				replyContainer.Content = CreateClosedTicketFollowUpView();
			}
			else if (ViewModel.CanEdit)
			{
				replyContainer.BackgroundColor = Xamarin.Forms.Color.Default;

				if (ViewModel.Reply == null)
				{
					// Collapse
					replyContainer.Padding = 0;
					replyContainer.Content = CreateCollapsedReplyView();
					// Dropping the toolbar reference means UpdateEditorToolbarButtons no longer
					// updates a toolbar that is off screen.
					froalaEditorToolbarView = null;
					editorToolbarContainer.Content = null;
				}
				else
				{
					// Expand
					replyContainer.Padding = 10;
					replyContainer.Content = CreateExpandedReplyView();

					// A toolbar is built for each rendered editor, so it always controls the
					// editor that exists at that point. It is cleared when the reply collapses.
					froalaEditorToolbarView = new FroalaEditorToolbarView(replyEditor);

					editorToolbarContainer.Content = froalaEditorToolbarView;
				}
			}
		}

		/// <summary>
		/// The follow-up button creates a new ticket through the API inside a retry dialog. It then
		/// pushes a details page preloaded with the returned ticket and its header, so the new page
		/// can show it before downloading, and shows a toast.
		/// </summary>
		View CreateClosedTicketFollowUpView()
		{
			return new StackLayout
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.End,
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					new Label
					{
						VerticalOptions = LayoutOptions.Center,
						TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
						FontSize = 14,
						Text = ResourceName.ClosedTicketFollowup.ToLocalized()
					},

					new ContentView
					{
						Margin = 8,
						Content = new Label
						{
							Padding = 5,
							Text = ResourceName.FollowUpTicketButton.ToLocalized(),
							BackgroundColor = FormThemes.StandardBlue,
							TextColor = Color.White,
							FontSize = 14
						}
					}.Tap(new Command(async () =>
					{
						TicketDetail detail = null;
						await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
						{
							detail = API.CreateFollowUpTicket(AlrivanServices.UserSettings.ApiKey, Model.RECORD_ID);
						});

						// detail stays null when the API call did not complete, and then nothing
						// is opened.
						if (detail != null)
						{
							var vm = TicketDetailsViewModel.Create(detail.RECORD_ID);
							vm.PreloadModel(detail);
							var page = new TicketDetailsPage(vm, detail.HEADER_INFO);
							await Navigation.PushAsync(page);
							AlrivanServices.ToastProvider.ShowToast(ResourceName.TicketFollowedUpToast.ToLocalized(), CustomToastDuration.Long);
						}
					}))
				}
			};
		}

		/// <summary>
		/// Collapsed reply bar: tapping the label starts a reply, and the macro button starts a
		/// reply and then opens the macro picker.
		/// </summary>
		View CreateCollapsedReplyView()
		{
			var replyPane =
				new Grid
				{
					Padding = 0,
					Margin = 0,
					ColumnSpacing = 0,
					RowSpacing = 0,
					ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
					{
						[0] = GridLength.Star,
						[1] = GridLength.Auto,
					}),
					Children =
					{
						new Label
						{
							Padding = FormThemes.DetailViewThickness,
							Text = ResourceName.Reply.ToLocalized(),
							TextColor = PresentationTheme.CustomAppTheme.TextColorTertiary,
							FontSize = 16
						}.RowCol(0).TapGesture(new Command(BeginReply)),

						new ImageButton
						{
							Margin = new Thickness(0, 0, FormThemes.FroalaToolbarHorizontalPadding, 0),
							Padding = FormThemes.FroalaToolbarButtonPadding,
							Source = SvgImageSource.FromSvgIcon("flash-auto", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.RichTextToolbarIconColor),
							Command = new Command(() =>
							{
								BeginReply();
								ShowMacro();
							})
						}.RowCol(0, 1, 1, 1)
					}
				};

			return replyPane;
		}

		/// <summary>
		/// Keeps an existing draft and creates one only when none exists, using the default public
		/// or internal setting. While a Reply exists, CheckDiscard asks before the page is left.
		/// </summary>
		public void BeginReply()
		{
			if (ViewModel.Reply == null)
			{
				ViewModel.Reply = new ReplyViewModel();
				ViewModel.Reply.SetIsPublicComment(ViewModel.DefaultTicketCommentIsPublic);
			}

			UpdateReplyView();
		}

		/// <summary>
		/// Expanded reply: a reply-mode toggle bound to the ReplyViewModel, the rich-text editor
		/// and the attachment list. The editor's HTML is seeded from the draft and copied back into
		/// it on every change, so the draft survives a rebuild of this view.
		/// </summary>
		View CreateExpandedReplyView()
		{
			var replyPane = new Grid
			{
				Margin = new Thickness(0, 0, 0, 30),
				RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>()
				{
					[0] = GridLength.Auto,
					[1] = GridLength.Auto,
					[2] = GridLength.Auto,
					[3] = GridLength.Auto,
				}),
				ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
				{
					[0] = GridLength.Star,
					[1] = GridLength.Auto
				}),
				BindingContext = ViewModel.Reply,
				Children =
				{
					new StackLayout
					{
						Padding = FormThemes.DetailViewThickness,
						Margin = 0,
						Orientation = StackOrientation.Horizontal,
						Children =
						{
							new Label
							{
								TextColor = TappableTextColor,
								FontSize = 14
							}.Bind("ReplyMode"),
							new Label
							{
								VerticalOptions = LayoutOptions.Center,
								Text = "▼",
								TextColor = TappableTextColor,
								FontSize = 8
							}
						}
					}.Tap(new Command(OnReplyModeTapped)),
					new FroalaHtmlEditorView(ResourceName.DetailReplyEditorPlaceholder.ToLocalized(), mode: FroalaHtmlEditorView.FroalaToolbarMode.Detail)
					{
						Margin = new Thickness(10, 0, 10, 0),
						HeightRequest = 100,
						MacroCommand = new Command(() => ShowMacro()),
						SubmitCommand = new Command(() => ShowSubmitSelector()),
						UploadFileCommand = new Command(() => UploadFile(fileAttachmentView)),
						InsertImageCommand = new Command(() => InsertImage()),
						FocusOnLoad = true,
						ResizeWithContent = false,
					}.Row(1).Col(0, 2).Assign(out replyEditor),
					new TicketFileAttachmentView(ViewModel.Reply, true)
						.Row(2).Col(0, 2).Assign(out fileAttachmentView),
				}
			};

			// Reply is non-null here, because UpdateReplyView builds this view only while a draft
			// exists.
			replyEditor.Html = ViewModel.Reply?.HtmlBody;

			UpdateEditorToolbarButtons(ViewModel.Reply.HtmlBody);

			// Each build creates a new attachment view, so this handler is attached to the current
			// one.
			fileAttachmentView.FileAttachmentsChanged += FileAttachmentView_FileAttachmentsChanged;

			replyEditor.HtmlChanged += x =>
			{
				if (ViewModel?.Reply != null)
				{
					ViewModel.Reply.HtmlBody = x;
				}

				UpdateEditorToolbarButtons(x);
			};

			return replyPane;
		}

		/// <summary>
		/// Rewrites the editor HTML to match the draft's selected attachments; the editor's change
		/// event then copies the result back into the draft.
		/// </summary>
		private void FileAttachmentView_FileAttachmentsChanged(IEnumerable<TempFileAttachment> fileAttachments)
		{
			replyEditor.Html = FileAttachmentHelper.SyncTempFileAttachments(ViewModel.Reply.SelectedFileAttachments, ViewModel.Reply.HtmlBody);
			UpdateEditorToolbarButtons(ViewModel.Reply.HtmlBody);
		}

		/// <summary>
		/// Toggles the draft's reply mode and updates the editor placeholder to match.
		/// </summary>
		void OnReplyModeTapped()
		{
			if (ViewModel?.Reply != null)
			{
				ViewModel.Reply.ToggleReplyMode();

				if (replyEditor != null)
				{
					replyEditor.Placeholder = ViewModel.Reply.Placeholder;
				}
			}
		}

		/// <summary>
		/// Posts to the main thread so editor events can call it from any thread; it does nothing
		/// while no toolbar is shown.
		/// </summary>
		void UpdateEditorToolbarButtons(string html)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				froalaEditorToolbarView?.UpdateButtonVisibility(html);
			});
		}

		/// <summary>
		/// Submitting asks for the ticket status to set. The options come from the dropdown of the
		/// first status field. After a choice, the reply is saved with that value under a retry
		/// dialog. On success the toolbar is removed and the page re-renders from the updated
		/// model.
		/// </summary>
		async void ShowSubmitSelector()
		{
			AlrivanServices.KeyboardHelper.HideKeyboard();

			var options = ViewModel.TicketStatusRenderItem.FIELDS.First().FIELD_DEFINITION.DROPDOWN_OPTIONS.Select(x => new ItemHolder<string> { Item = x.OPTION_VALUE, Label = x.OPTION_DISPLAY }).ToList();

			await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<ItemHolder<string>>(ResourceName.ChooseSubmitStatus.ToLocalized(), async x =>
			{
				await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
				if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.SavePleaseWait.ToLocalized(), () => ViewModel.SaveReply(x?.Item)))
				{
					// The toolbar is cleared first; RenderContents then reaches UpdateReplyView
					// through CreateTicketComments, which rebuilds the reply area for whatever
					// ViewModel.Reply now holds.
					editorToolbarContainer.Content = null;
					RenderContents();
				}
			}) { ItemsSource = options, ItemTemplate = new DataTemplate(typeof(SelectorViewCell)) });
		}

		/// <summary>
		/// Opens a searchable macro list and waits for a selection. The selected macro is applied
		/// to the ticket under a retry dialog, and the page re-renders on success.
		/// </summary>
		async void ShowMacro()
		{
			var dialog = new LookupSelectorPage(new SupportMacroPickerListScreenViewModel(), null);
			dialog.CanSearch = true;

			var listItemSelectedTcs = new TaskCompletionSource<ListHeader>();
			dialog.ListItemSelected += x => { listItemSelectedTcs.TrySetResult(x); };

			await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(dialog);
			// The pattern check also filters out a null selection.
			if (await listItemSelectedTcs.Task is ListHeader result)
			{
				if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.SavePleaseWait.ToLocalized(), () => ViewModel.ApplyMacroToTicket(result.ID)))
				{
					RenderContents();
				}
			}
		}

		/// <summary>
		/// Adds an attachment through the attachment view and, when one was added, relayouts the
		/// reply area so the longer list is visible.
		/// </summary>
		async void UploadFile(TicketFileAttachmentView fileAttachmentView)
		{
			var fileAttachment = await fileAttachmentView.AsyncAddAttachment();
			if (fileAttachment != null)
			{
				// Update Layout Directly
				replyContainer.ForceLayout();
			}
		}

		async void InsertImage()
		{
			await replyEditor.InsertImage(fileAttachmentView);
		}

		/// <summary>
		/// false means the user has asked for more comments. It persists across renders until
		/// pull-to-refresh resets it.
		/// </summary>
		public bool IsMoreConversationsCollapsed { get; set; } = true;

		/// <summary>
		/// When collapsed, shows the pill. When expanded, shows a spinner, downloads extra comments
		/// on a background task and, on success, rebuilds the whole comment list. On failure it
		/// shows an error view with a retry button that runs this method again, which downloads
		/// again because the flag is still false.
		/// </summary>
		async void UpdateMoreConversations()
		{
			if (IsMoreConversationsCollapsed)
			{
				downloadMoreContainer.Content = CreateCollapsedMoreCommentsView();
			}
			else
			{
				// The spinner replaces the pill at once; the rebuild or the error view later
				// replaces it.
				downloadMoreContainer.Content = new ActivityIndicator { IsRunning = true, Color = PresentationTheme.CustomAppTheme.AccentColor, Margin = 10 };

				var success = await Task.Run(() =>
				{
					try
					{
						ViewModel.DownloadAdditionalComments();
						return true;
					}
					catch
					{
						return false;
					}
				});

				if (success)
				{
					ticketCommentsContainer.Content = CreateTicketComments();
				}
				else
				{
					downloadMoreContainer.Content = new StackLayout
					{
						Padding = 0,
						Margin = 0,
						AutomationId = AutomationIds.TicketDetail_DownloadMoreComments,
						Children = { FormThemes.CreateOopsMessageView().Margins(5, 0, 0, 0), FormThemes.CreateRetryButton(new Command(UpdateMoreConversations)) }
					};
				}

				MoreConversationsLoaded?.Invoke();
			}
		}


		/// <summary>
		/// Shows a pill between two separator lines; tapping it flips the flag and starts the
		/// download.
		/// </summary>
		View CreateCollapsedMoreCommentsView()
		{
			var stackLayout =
				new StackLayout
				{
					Padding = new Thickness(0, 5),
					Orientation = StackOrientation.Horizontal,
					Children =
					{
						CreateSeparator().CenterV().FillExpandH(),
						CreateWithRounderCorners(new Label
						{
							AutomationId = AutomationIds.TicketDetail_CollapsedMoreComments,
							Text = ViewModel.MoreConversationsText,
							HorizontalOptions = LayoutOptions.Center,
							VerticalOptions = LayoutOptions.Center,
							HorizontalTextAlignment = TextAlignment.Center,
							VerticalTextAlignment = TextAlignment.Center,
							FontSize = 12,
							Padding = 5
						}, 10, FormThemes.WithTransparency(PresentationTheme.CustomAppTheme.SeparatorLineColor, 128), PresentationTheme.CustomAppTheme.SeparatorLineColor)
						 .TapGesture(new Command(() =>
						 {
							 IsMoreConversationsCollapsed = false;
							 UpdateMoreConversations();
						 })),
						CreateSeparator().CenterV().FillExpandH(),
					}
				};

			return stackLayout;
		}

		/// <summary>
		/// CSAT card bound to its view model. The avatar spans rows 0 and 1 beside the requester
		/// name and date. Below them are a rating badge whose text and colour are bound, and the
		/// comment text.
		/// </summary>
		View CreateTicketCsatView(TicketCsatViewModel ticketCsatViewModel)
		{
			var grid = new Grid
			{
				BindingContext = ticketCsatViewModel,
				AutomationId = AutomationIds.TicketDetail_Csat,
				Padding = 15,
				Margin = 0,
				ColumnSpacing = 15,
				RowSpacing = 0,
				RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
				{
					[0] = new GridLength(HalfAvatarSize, GridUnitType.Absolute),
					[1] = new GridLength(HalfAvatarSize, GridUnitType.Absolute),
					[2] = GridLength.Auto,
					[3] = GridLength.Auto,
					[4] = GridLength.Auto,
					[5] = GridLength.Auto
				}),
				ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
				{
					[0] = GridLength.Auto,
					[1] = GridLength.Star
				}),
				Children =
				{
					CreateAvatar(AvatarSize, 16, ticketCsatViewModel.RequesterContactLetter, ticketCsatViewModel.RequesterAvatarUrl).Col(0).Row(0, 2),
					new Label
					{
						HorizontalOptions = LayoutOptions.Start,
						Text = ticketCsatViewModel.RequesterContactName,
						TextColor = TappableTextColor,
						FontSize = 14,
						LineBreakMode = LineBreakMode.TailTruncation
					}.Tap(new Command(async () =>
					{
						await Navigation.NavigateToDetails(new FullObjectType(ObjectType.Contact), ticketCsatViewModel.RequesterContactId);
					})).Row(0).Col(1),
					new Label
					{
						FontSize = 12,
						TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary
					}.Bind(Label.TextProperty, "DateCreated").Row(1).Col(1),
					new StackLayout
					{
						Padding = 0,
						Spacing = 2
					}.Col(0, 2).Row(2),
					// Rating stuff
					new StackLayout
					{
						Spacing = 5,
						Padding = 0,
						Margin = new Thickness(5, 5),
						Orientation = StackOrientation.Horizontal,
						HorizontalOptions = LayoutOptions.Start,
						Children =
						{
							new Label
							{
								VerticalOptions = LayoutOptions.Center,
								VerticalTextAlignment = TextAlignment.Center,
								Text = ResourceName.CsatRearsonTitle.ToLocalized(),
								TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
								FontSize = 16,
								FontAttributes = FontAttributes.Bold
							},
							new Frame
							{
								HasShadow = false,
								CornerRadius = 4,
								Padding = 2,
								HorizontalOptions = LayoutOptions.Start,
								Content = new Label
								{
									VerticalOptions = LayoutOptions.Center,
									HorizontalOptions = LayoutOptions.Center,
									VerticalTextAlignment = TextAlignment.Center,
									HorizontalTextAlignment = TextAlignment.Center,
									TextColor = Color.White,
									FontSize = 16,
								}.Bind(Label.TextProperty, "BadgeValue")
							}.Bind(VisualElement.BackgroundColorProperty, "BadgeColor")
						},
					}.Col(0, 2).Row(3),
					new Label
					{
						Margin = new Thickness(5, 10),
						AutomationId = AutomationIds.TicketDetail_CommentBody,
						VerticalOptions = LayoutOptions.Start,
						HeightRequest = 20,
						FontSize = 16,
						TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
					}.Bind(Label.TextProperty, "Comment").Col(0, 2).Row(4)
				}
			};

			return grid;
		}

		/// <summary>
		/// One comment card bound to its view model. Agent comments get a background tinted by
		/// public or internal, and the author name links to the contact. The menu offers exactly
		/// one action: convert to internal note for public comments, delete for all others. The
		/// rows below hold bounce-back notices, the HTML body, a collapsed history marker and
		/// attachments.
		/// </summary>
		View CreateTicketCommentView(TicketCommentDetailViewModel ticketCommentDetailViewModel)
		{
			var grid = new Grid
			{
				BindingContext = ticketCommentDetailViewModel,
				AutomationId = AutomationIds.TicketDetail_Comment,
				Padding = 15,
				Margin = 0,
				ColumnSpacing = 15,
				RowSpacing = 0,
				BackgroundColor = GetCommentBackgroundColor(ticketCommentDetailViewModel),
				RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
				{
					[0] = new GridLength(HalfAvatarSize, GridUnitType.Absolute),
					[1] = new GridLength(HalfAvatarSize, GridUnitType.Absolute),
					[2] = GridLength.Auto,
					[3] = GridLength.Auto,
					[4] = GridLength.Auto,
					[5] = GridLength.Auto
				}),
				ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<int, GridLength>
				{
					[0] = GridLength.Auto,
					[1] = GridLength.Star,
					[2] = GridLength.Auto
				}),
				Children =
				{
					CreateAvatar(AvatarSize, 16, ticketCommentDetailViewModel.AuthorContactLetter, ticketCommentDetailViewModel.AuthorAvatarUrl).Col(0).Row(0, 2),
					new Label
					{
						HorizontalOptions = LayoutOptions.Start,
						Text = ticketCommentDetailViewModel.AuthorContactName,
						TextColor = ticketCommentDetailViewModel.IsPublic ? TappableTextColor : FormThemes.GetTappableTextColor(false),
						FontSize = 14,
						LineBreakMode = LineBreakMode.TailTruncation
					}.Tap(new Command(async () =>
					{
						await Navigation.NavigateToDetails(new FullObjectType(ObjectType.Contact), ticketCommentDetailViewModel.AuthorContactId);
					})).Row(0).Col(1),
					new MoreOptionsView()
					{
						VerticalOptions = LayoutOptions.Center,
						MoreOptions = ticketCommentDetailViewModel.IsPublic ? new List<ActionOption>() { new ActionOption(ResourceName.ConvertToInternalNote) } : new List<ActionOption>() { new ActionOption(ResourceName.Delete) },
						MoreOptionSelectedCommand = new Command<int>((x) =>
						{
							// The menu reports the chosen option as the int value of its resource
							// name.
							if (x == (int)ResourceName.Delete)
							{
								AlrivanServices.DialogPresenter.ShowOkCancel(ResourceName.Delete.ToLocalized(), String.Format(ResourceName.ConfirmDelete.ToLocalized(), ResourceName.Comment.ToLocalized()), ResourceName.OK.ToLocalized(), ResourceName.Cancel.ToLocalized(),
								async () =>
								{
									// The API result goes into a local because ExecuteWithRetry's
									// own return value is not used here; only a true result
									// reloads the page.
									var result = false;

									await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.DeletePleaseWait.ToLocalized(), () =>
									{
										result = API.DeleteTicketComment(AlrivanServices.UserSettings.ApiKey, ticketCommentDetailViewModel.Model.RECORD_ID);
									});

									if (result)
									{
										await this.Reload();
									}
								});
							}
							else  if (x == (int)ResourceName.ConvertToInternalNote)
							{
								AlrivanServices.DialogPresenter.ShowOkCancel(ResourceName.ConvertToInternalNote.ToLocalized(), ResourceName.ConvertToInternalCommentPrompt.ToLocalized(), ResourceName.OK.ToLocalized(), ResourceName.Cancel.ToLocalized(),
								async () =>
								{
									var result = false;

									await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.SavePleaseWait.ToLocalized(), () =>
									{
										result = API.ConvertTicketCommentToInternalNote(AlrivanServices.UserSettings.ApiKey, ticketCommentDetailViewModel.Model.RECORD_ID);
									});

									if (result)
									{
										await this.Reload();
									}
								});
							}
						})
					}.Margin(0).Row(0, 2).Col(2),
					new Label
					{
						FontSize = 12,
						TextColor = ticketCommentDetailViewModel.IsPublic ? PresentationTheme.CustomAppTheme.TextColorSecondary : Xamarin.Forms.Color.Gray
					}.Bind(Label.TextProperty, "DateCreated").Row(1).Col(1),
					new StackLayout
					{
						Padding = 0,
						Spacing = 2,
					}.Col(0, 3).Row(2).Assign(out var bounceBackMessagesView),
					new FroalaView(ticketCommentDetailViewModel.IsPrivate)
					{
						Margin = new Thickness(5, 10),
						Html = ticketCommentDetailViewModel.BodyHtml,
						AutomationId = AutomationIds.TicketDetail_CommentBody,
						VerticalOptions = LayoutOptions.Start,
						HeightRequest = 20
					}.Row(3).Col(0, 3),
					new ContentView()
					{
						Padding = 0,
						Margin = 0,
					}.Col(0, 3).Row(4).Assign(out var commentHistoryContainer),
					new ContentView()
					{
						Padding = 0,
						Margin = 0,
					}.Col(0, 3).Row(5).Assign(out var fileAttachmentsContainer),
				}
			};

			// History starts as a three-dot pill, and tapping it replaces the pill with the
			// history text.
			if (ticketCommentDetailViewModel.HasCommentHistory)
			{
				commentHistoryContainer.Content = CreateWithRounderCorners(new StackLayout
				{
					Padding = 5,
					Spacing = 5,
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Start,
					Children =
					{
						new Ellipse
						{
							WidthRequest = 5,
							HeightRequest = 5,
							StrokeThickness = 0,
							Fill = new SolidColorBrush(PresentationTheme.CustomAppTheme.TextColorPrimary)
						},
						new Ellipse
						{
							WidthRequest = 5,
							HeightRequest = 5,
							StrokeThickness = 0,
							Fill = new SolidColorBrush(PresentationTheme.CustomAppTheme.TextColorPrimary)
						},
						new Ellipse
						{
							WidthRequest = 5,
							HeightRequest = 5,
							StrokeThickness = 0,
							Fill = new SolidColorBrush(PresentationTheme.CustomAppTheme.TextColorPrimary)
						},
					}
				}, 7.5f, Xamarin.Forms.Color.Transparent, PresentationTheme.CustomAppTheme.TextColorPrimary).Left().Tap(new Command(() =>
				{
					commentHistoryContainer.Content = (new Label { Text = ticketCommentDetailViewModel.CommentHistory });
				}));
			}

			// Attachments scroll horizontally as 80-wide tiles, each with a 60-high thumbnail and
			// a truncated name.
			if (ticketCommentDetailViewModel.FileAttachments?.Any() == true)
			{
				var attachmentsLayout = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					Padding = 0,
					Margin = new Thickness(0, 15.0, 0, 10.0),
				};

				foreach (var fileAttachment in ticketCommentDetailViewModel.FileAttachments)
				{
					attachmentsLayout.Children.Add(new Frame
					{
						Padding = 0,
						Margin = 0,
						HasShadow = false,
						Content = new Grid
						{
							Padding = 0,
							Margin = 0,
							WidthRequest = 80,
							RowSpacing = 0,
							RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
							{
								[0] = new GridLength(60, GridUnitType.Absolute),
								[1] = GridLength.Auto
							}),
							Children =
							{
								// Image thumbnail or file icon
								GetFileAttachmentThumbnailView(fileAttachment).RowCol(0).Tap(new Command(async () =>
								{
									// Files stored in the CRM itself open through the attachment
									// viewer; files from other providers open through cloud-file
									// navigation by record id.
									if (fileAttachment.Provider == FileCloudProvider.AlrivanCrm)
									{
										await FileAttachmentHelper.DisplayFileAttachment(new FileAttachmentViewModel(fileAttachment));
									}
									else
									{
										await Navigation.NavigateToCloudFile(fileAttachment.Provider, fileAttachment.RECORD_ID);
									}
								})),
								// file name etc
								new Label
								{
									HorizontalOptions = LayoutOptions.FillAndExpand,
									VerticalOptions = LayoutOptions.End,
									Text = fileAttachment.FILE_NAME,
									TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
									FontSize = 12,
									BackgroundColor = PresentationTheme.CustomAppTheme.SeparatorLineColor,
									LineBreakMode = LineBreakMode.TailTruncation
								}.RowCol(1),
							}
						},
						BorderColor = PresentationTheme.CustomAppTheme.SeparatorLineColor,
						CornerRadius = 0,
						BackgroundColor = Xamarin.Forms.Color.Transparent
					});
				}

				fileAttachmentsContainer.Content =
					new ScrollView
					{
						Orientation = ScrollOrientation.Horizontal,
						Content = attachmentsLayout
					};
			}

			// Bounce back information
			if (ticketCommentDetailViewModel.BounceBackMessages?.Any() == true)
			{
				// Each message gets its own tinted frame, rendered as HTML.
				foreach (var bounceBackEmailAddress in ticketCommentDetailViewModel.BounceBackMessages)
				{
					bounceBackMessagesView.Children.Add(new Frame
					{
						HasShadow = false,
						CornerRadius = 4,
						Margin = new Thickness(5, 10),
						BackgroundColor = Xamarin.Forms.Color.FromHex("#f2dede"),
						Content = new FroalaView(true)
						{
							Html = $"<div style=\"color:#bd5563\">{bounceBackEmailAddress}</div>",
							AutomationId = AutomationIds.TicketDetail_CommentBody,
							VerticalOptions = LayoutOptions.Start,
							HeightRequest = 20
						}
					});
				}
			}

			return grid;
		}

		/// <summary>
		/// Uses the thumbnail URL when present, otherwise a bundled placeholder image.
		/// </summary>
		View GetFileAttachmentThumbnailView(RelatedFileAttachment fileAttachment)
		{
			return new Image
			{
				Aspect = Aspect.AspectFill,
				Source = !string.IsNullOrEmpty(fileAttachment.THUMBNAIL_URL) ? ImageSource.FromUri(new Uri(fileAttachment.THUMBNAIL_URL)) : ImageSource.FromFile("placeholder_report.png"),
			};
		}

		/// <summary>
		/// Without an avatar URL, draws a circle clipped to radius size / 2 (17.5 for the 35
		/// comment avatar), coloured from the letter and showing the letter, or '?' when it is
		/// null. With a URL, loads it into a circular image.
		/// </summary>
		View CreateAvatar(float size, double fontSize, char? letter, string avatarUrl)
		{
			if (string.IsNullOrEmpty(avatarUrl))
			{
				return new ContentView
				{
					WidthRequest = size,
					HeightRequest = size,
					Clip = new Xamarin.Forms.Shapes.EllipseGeometry { RadiusX = size / 2, RadiusY = size / 2, Center = new Point(size / 2, size / 2) },
					BackgroundColor = FormThemes.LetterColor(letter),
					Content = new Label()
					{
						TextColor = Xamarin.Forms.Color.White,
						Text = (letter ?? '?').ToString(),
						VerticalOptions = LayoutOptions.Fill,
						HorizontalOptions = LayoutOptions.Fill,
						HorizontalTextAlignment = TextAlignment.Center,
						VerticalTextAlignment = TextAlignment.Center,
						FontSize = fontSize
					}
				};
			}
			else
			{
				return new CircleImage
				{
					HeightRequest = size,
					WidthRequest = size,
					Source = ImageSource.FromUri(new Uri(avatarUrl))
				};
			}
		}

		/// <summary>
		/// Only agent comments are tinted; other comments stay transparent.
		/// </summary>
		Xamarin.Forms.Color GetCommentBackgroundColor(TicketCommentDetailViewModel ticketCommentDetailViewModel)
		{
			if (ticketCommentDetailViewModel.IsAgent)
			{
				return FormThemes.GetTicketCommentBackgroundColor(ticketCommentDetailViewModel.IsPublic);
			}
			else
			{
				return Xamarin.Forms.Color.Transparent;
			}
		}

		View CreateOopsMessageView()
		{
			var themesView = FormThemes.CreateOopsMessageView();

			return themesView;
		}

		/// <summary>
		/// This class never reads it; the host sets and reads it.
		/// </summary>
		public bool NeedsReload { get; set; }

		/// <summary>
		/// Only a reload aimed at this exact object type and id applies to this page.
		/// </summary>
		public bool ShouldReload(ReloadOptions reloadOptions)
		{
			return FullObjectType == reloadOptions.FullObjectType && ObjectId == reloadOptions.ObjectId;
		}

		/// <summary>
		/// Wraps the standard load with the full-screen busy overlay.
		/// </summary>
		public async Task Reload()
		{
			ShowOverlayBusyIndicator();

			await LoadAndRenderContents();

			HideOverlayBusyIndicator();
		}

		/// <summary>
		/// Resets both collapsible sections, removes the toolbar and drops any reply draft without
		/// prompting, then reloads and re-registers the viewer. The finally block ends the refresh
		/// spinner even if loading throws.
		/// </summary>
		async void OnPullToRefresh()
		{
			pullToRefresh.IsRefreshing = true;
			try
			{
				IsMoreConversationsCollapsed = true;
				IsPropertiesCollapsed = true;
				editorToolbarContainer.Content = null;
				if (ViewModel.Reply != null)
				{
					ViewModel.Reply = null;
				}

				await LoadAndRenderContents();

				if (AlrivanServices.WebSocket != null)
				{
					await AlrivanServices.WebSocket.RealTimeEntityViewAddNewUser(ObjectId, "Ticket");
				}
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

		/// <summary>
		/// Adds the overlay to the root grid on the main thread; skipped after Cleanup.
		/// </summary>
		void ShowOverlayBusyIndicator()
		{
			if (!isCleaningUp)
			{
				Device.BeginInvokeOnMainThread(() =>
				{
					rootGrid?.Children.Add(fullScreenActivityIndicator);
				});
			}
		}

		void HideOverlayBusyIndicator()
		{
			if (!isCleaningUp)
			{
				Device.BeginInvokeOnMainThread(() =>
				{
					rootGrid?.Children.Remove(fullScreenActivityIndicator);
				});
			}
		}

		/// <summary>
		/// Copies every Title change into the custom title label.
		/// </summary>
		protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			if (propertyName == nameof(Title))
			{
				titleLabel.Text = Title;
			}
		}

		/// <summary>
		/// The first appearance downloads and renders under the busy overlay. Every appearance
		/// after loading, when a web socket exists, subscribes to viewer notifications, registers
		/// the user as viewing and starts the keep-alive.
		/// </summary>
		protected override async void OnAppearing()
		{
			base.OnAppearing();

			if (!loaded)
			{
				// Set before awaiting, so a second appearance during the download does not start
				// another one.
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

			if (loaded && AlrivanServices.WebSocket != null)
			{
				AlrivanServices.WebSocket.NotifyClient += WebSocket_NotifyClient;
				await PostUserIsViewing();
				// OnDisappearing cancels the keep-alive for good, so each appearance starts a new one.
				if (keepAliveWhoIsViewingDelayAction != null)
					keepAliveWhoIsViewingDelayAction = new DelayedAction(KeepAliveWhoIsViewing, 60 * 1000);
				keepAliveWhoIsViewingDelayAction?.ExecuteWithDelay();
			}
		}

		/// <summary>
		/// Undoes OnAppearing's web-socket work: it stops the keep-alive, unsubscribes from
		/// notifications and deregisters the viewer.
		/// </summary>
		protected override async void OnDisappearing()
		{
			base.OnDisappearing();

			keepAliveWhoIsViewingDelayAction?.Cancel();

			if (AlrivanServices.WebSocket != null)
			{
				AlrivanServices.WebSocket.NotifyClient -= WebSocket_NotifyClient;
				await AlrivanServices.WebSocket.RealTimeEntityViewRemoveUser(ObjectId, "Ticket");
			}
		}

		/// <summary>
		/// Expects WebSocket to be set; OnAppearing checks it before calling this and before
		/// starting the keep-alive that calls it again.
		/// </summary>
		private async Task PostUserIsViewing()
		{
			await AlrivanServices.WebSocket.RealTimeEntityViewAddNewUser(ObjectId, "Ticket");
		}

		/// <summary>
		/// Ignores messages that arrive after Cleanup or before the first render, then binds the
		/// viewer list on the main thread.
		/// </summary>
		void WebSocket_NotifyClient(SocketMessage socketMessage)
		{
			if (socketMessage == null || isCleaningUp || whoIsViewingView == null)
			{
				return;
			}

			Device.BeginInvokeOnMainThread(() =>
			{
				whoIsViewingView.BindingContext = socketMessage.RealTimeEntityViewUsers;
			});
		}

		/// <summary>
		/// Each size change gives the tags row a chance to be sized once its children have
		/// positions.
		/// </summary>
		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);

			AdjustTagsViewWidth();
		}

		/// <summary>
		/// Runs only while the tags row has no explicit width request (-1). It takes the largest
		/// right edge among the tags, sets that as the width and relayouts the container, so the
		/// row hugs its tags. For example, tags at X 0 with width 50 and at X 55 with width 40 give
		/// 95. Once the width is set, later calls skip this until the card is rebuilt with a new
		/// tags row.
		/// </summary>
		void AdjustTagsViewWidth()
		{
			if (tagsViewContainer != null && tagsView != null)
			{
				if (tagsView.WidthRequest == -1)
				{
					var largestRight = 0.0;
					foreach (var childView in tagsView.Children)
					{
						var right = childView.X + childView.Width;
						if (right > largestRight)
						{
							largestRight = right;
						}
					}

					tagsView.WidthRequest = largestRight;

					tagsViewContainer.ForceLayout();
				}
			}
		}

	}
}
