/*
 * Builds the header at the top of a record's details screen. It has two prebuilt layouts that take
 * turns as the view's Content: grey placeholder blocks shown while loading, and the real content
 * with avatar, object name, title, follow star, owner, header messages and a horizontally
 * scrolling stage bar. RenderDetailHeaderInfo fills the content from a DetailHeaderInfo, swaps in
 * the avatar image, and then runs the pipeline, quote and lead-status updaters in that order
 * against one shared StagesView before showing the content. Each updater that finds its field sets
 * items, colors and templates and subscribes a one-shot SizeChanged handler that scrolls the
 * current stage into view.
 */
using System;
using CSharpForMarkup;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using ImageCircle.Forms.Plugin.Abstractions;
using NorvoNo.BL;
using NorvoNo.Reference;
using Xamarin.Forms;

namespace NorvoNo
{
    public partial class DetailsHeaderView : ContentView
    {
        /// <summary>
        /// Width and height of the avatar in both layouts, so the placeholder and the real avatar
        /// take the same space and the header does not jump when the content replaces the
        /// placeholders.
        /// </summary>
        private const double ImageSize = 40;

        private Label titleLabel;
        private FollowLabel followLabel;
        private Label objectNameLabel;
        private Label ownerLabel;
        /// <summary>
        /// Holds one framed view per header message. It is cleared and refilled on every render.
        /// </summary>
        private StackLayout headerMessagesContainer;
        private View placeholders;
        private View content;
        private Image avatarImage;
        /// <summary>
        /// Drives the avatar shape, the default avatar, the title visibility and the singular label
        /// shown as ObjectName.
        /// </summary>
        private FullObjectType fullObjectType;
        /// <summary>
        /// One StagesView is reused across renders. Its colors and templates stay as the last
        /// render left them unless a later branch sets them again.
        /// </summary>
        private StagesView stagesView;
        private ScrollView stagesViewScrollView;
        /// <summary>
        /// Passed to each pipeline stage view model as ParentId.
        /// </summary>
        private long objectId;

        /// <summary>
        /// Both layouts are built once, here. The order matters: CreatePlaceholders sets
        /// avatarImage to null and CreateContent then assigns it. Swapping the two calls would
        /// leave avatarImage null, and RenderDetailHeaderInfo would fail when it reads
        /// avatarImage.Source.
        /// </summary>
        public DetailsHeaderView(FullObjectType fullObjectType, long objectId)
        {
            this.fullObjectType = fullObjectType;
            this.objectId = objectId;
            this.placeholderColor = PresentationTheme.CustomAppTheme.TextColorSecondary;
            this.placeholders = CreatePlaceholders();
            this.content = CreateContent();
            // Placeholders stay visible until RenderDetailHeaderInfo or HeaderModel calls
            // ShowContents.
            this.ShowPlaceholders();
        }

        public Label TitleLabel => titleLabel;

        public StagesView StagesView => stagesView;

        /// <summary>
        /// Swaps the prebuilt placeholder layout in as Content. Nothing is rebuilt, so switching
        /// back and forth costs no layout creation.
        /// </summary>
        public void ShowPlaceholders()
        {
            this.Content = this.placeholders;
        }

        public void ShowContents()
        {
            this.Content = this.content;
        }

        /// <summary>
        /// Builds the loading skeleton: an avatar with the default image, a 60x12 bar in place of
        /// the object name, and a 100x16 bar in place of the title. The title bar's row is hidden
        /// when the object type has no header title, which matches the title label in
        /// CreateContent. The placeholder avatar is not stored in any field.
        /// </summary>
        private StackLayout CreatePlaceholders()
        {
            avatarImage = null; // set to null to make sure its not added to this container accidentally since we reuse the same view for both modes

            var layout = new StackLayout
                {
                    Margin = new Thickness(0, 0, 0, 20),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Children =
                    {
                        CreateAvatarImageView().Center(),
                        new BoxView
                        {
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Start,
                            HeightRequest = 12,
                            Color = placeholderColor,
                            WidthRequest = 60
                        },
                        new StackLayout
                        {
                            IsVisible = fullObjectType.ShowDetailHeaderTitle(),
                            Padding = new Thickness(16, 0),
                            Spacing = 4,
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Start,
                            Children =
                            {
                                new BoxView()
                                {
                                    // The height is close to the 16pt bold title font, so the
                                    // skeleton has roughly the real title's height.
                                    HeightRequest = 16,
                                    WidthRequest = 100,
                                    Color = placeholderColor
                                }
                            },
                        },
                    }
                };

            return layout;
        }

        private Image CreateAvatarImageView()
        {
            // Object types with a round avatar get a CircleImage, all others a plain square Image.
            // Both start with the type's default avatar, tinted by GetImageTintColor.
            var image = fullObjectType.HasRoundAvatar() ? new CircleImage() : new Image();
            image.WidthRequest = ImageSize;
            image.HeightRequest = ImageSize;
            image.Margin = new Thickness(0, 10, 0, 0);

            image.AutomationId = AutomationIds.Details_Header_Avatar;
            image.Source = fullObjectType.ToDefaultAvatarImageSource(GetImageTintColor());

            return image;
        }

        /// <summary>
        /// Only Contact and User avatars get the details tint. Every other type returns
        /// Color.Default, which leaves the default avatar image as it is.
        /// </summary>
        private Color GetImageTintColor()
        {
            if (fullObjectType.ObjectType == ObjectType.Contact ||
                fullObjectType.ObjectType == ObjectType.User)
            {
                return FormThemes.DetailsAvatarTintColor;
            }

            return Color.Default;
        }

        /// <summary>
        /// Builds the real header from top to bottom: avatar, object name, a row with the title and
        /// the follow star, owner, header messages, and the stage bar in a horizontal ScrollView.
        /// Each control that is updated later is captured into its field through Assign(out ...).
        /// The stage bar starts hidden and uses completed-stage colors and templates left of the
        /// current stage.
        /// </summary>
        private StackLayout CreateContent()
        {
            var layout = new StackLayout
                {
                    Margin = new Thickness(0, 0, 0, 20),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.Start,

                    Children =
                    {
                        CreateAvatarImageView().Center().Assign(out this.avatarImage),

                        new Label
                        {
                            HorizontalTextAlignment = TextAlignment.Center,
                            FontSize = 12,
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            AutomationId = AutomationIds.Details_Header_ObjectName
                        }
                        .Assign(out this.objectNameLabel),

                        new StackLayout
                        {
                            Padding = new Thickness(16, 0),
                            Spacing = 4,
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Start,
                            
                            Children =
                            {
                                new Label
                                {
                                    // Title visibility follows the same ShowDetailHeaderTitle
                                    // check as the placeholder title bar.
                                    AutomationId = AutomationIds.Details_Header_Title,
                                    FontSize = 16,
                                    FontAttributes = FontAttributes.Bold,
                                    TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                    HorizontalTextAlignment = TextAlignment.Center,
                                    IsVisible = fullObjectType.ShowDetailHeaderTitle()
                                }
                                .Assign(out this.titleLabel),

                                new FollowLabel(AutomationIds.Details_Header_FollowStar)
                                .Assign(out this.followLabel)
                            }
                        },

                        new Label
                        {
                            HorizontalTextAlignment = TextAlignment.Center,
                            FontSize = 12,
                            TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                            LineBreakMode = LineBreakMode.TailTruncation
                        }
                        .Assign(out this.ownerLabel),

                        new StackLayout
                        {
                            Padding = 0,
                            Orientation = StackOrientation.Vertical,
                            HorizontalOptions = LayoutOptions.Center
                        }
                        .Assign(out this.headerMessagesContainer),

                        new ScrollView
                        {
                            Padding = new Thickness(5, 0),
                            HorizontalOptions = LayoutOptions.Center,
                            Orientation = ScrollOrientation.Horizontal,
                            HeightRequest = 30,
                            Content = (new StagesView
                            {
                                HeightRequest = 30,
                                IsVisible = false,
                                // default theming for pipeline stages
                                LeftOfCurrentColor = FormThemes.StageCompletedColor,
                                RightOfCurrentColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                                CurrentColor = FormThemes.StandardBlue,
                                ItemTemplate = new DataTemplate(typeof(PipelineStageDetailView)),
                                LeftOfCurrentTemplate = new DataTemplate(typeof(CompletedStageView)),
                                RightOfCurrentTemplate = new DataTemplate(typeof(PipelineStageDetailView))
                            }).Assign(out this.stagesView)
                        }.Assign(out this.stagesViewScrollView)
                    }
                };

            return layout;
        }

        /// <summary>
        /// The setter strips HTML and trims, so markup or padding in the record name is never
        /// shown. A null value stays null.
        /// </summary>
        public string Title
        {
            get { return this.titleLabel.Text; }
            set { this.titleLabel.Text = value?.StripHTML()?.Trim(); }
        }

        public string ObjectName
        {
            get { return this.objectNameLabel.Text; }
            set { this.objectNameLabel.Text = value?.StripHTML()?.Trim(); }
        }

        public bool Following
        {
            get { return this.followLabel.Following; }
            set { this.followLabel.Following = value; }
        }

        public bool CanFollow
        {
            get { return this.followLabel.CanFollow; }
            set { this.followLabel.CanFollow = value; }
        }

        /// <summary>
        /// Setting null hides the owner label. An empty string still shows it, as an empty line.
        /// </summary>
        public string Owner
        {
            get { return this.ownerLabel.Text; }
            set
            {
                this.ownerLabel.Text = value?.StripHTML()?.Trim();
                // Tests the raw value, so a value that strips to an empty string still leaves the
                // label visible.
                this.ownerLabel.IsVisible = value != null;
            }
        }

        /// <summary>
        /// Only checks the model for null. Null shows the placeholders, anything else shows the
        /// content. Returns this so calls can be chained.
        /// </summary>
        public DetailsHeaderView HeaderModel<T>(T headerModel) where T : class
        {
            if (headerModel == null)
            {
                this.ShowPlaceholders();
                return this;
            }

            this.ShowContents();
            return this;
        }

        /// <summary>
        /// Fills the content layout in a set order. The text fields come first. ObjectName must be
        /// set before UpdateStagesView, because UpdatePipelineStage compares it with "Opportunity".
        /// The content is shown only after every stage update has finished. A null info shows the
        /// placeholders and changes nothing else.
        /// </summary>
        public async void RenderDetailHeaderInfo(DetailHeaderInfo detailHeaderInfo)
        {
            if (detailHeaderInfo == null)
            {
                this.ShowPlaceholders();
                return;
            }

            // Looks up the RECORD_NAME field without regard to case. A missing field or a null
            // FIELDS gives a null title.
            this.Title = detailHeaderInfo.FIELDS?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "RECORD_NAME", StringComparison.OrdinalIgnoreCase))?.STRING_VALUE;
            
            // Update header messages container
            headerMessagesContainer.Children.Clear();

            // Clearing first stops repeated renders from stacking duplicate messages. No message
            // list leaves the container empty.
            if (detailHeaderInfo.HEADER_MESSAGES != null) {
                foreach (var headerMessage in detailHeaderInfo.HEADER_MESSAGES) {
                    headerMessagesContainer.Children.Add(CreateHeaderMessageView(headerMessage));
                }
            }

            // End update header messages container

            this.ObjectName = this.fullObjectType.ToSingularLabel();
            this.Owner = GetOwnerName(detailHeaderInfo);
            // Any FOLLOW_ID above zero counts as following. For example, 0 or a negative value
            // shows the record as not followed.
            this.Following = detailHeaderInfo.FOLLOW_ID > 0;
            this.CanFollow = detailHeaderInfo.CAN_FOLLOW;

            // A URI image from an earlier render may still be loading. It is cancelled before the
            // new source is assigned.
            var imageUriSource = this.avatarImage.Source as UriImageSource;
            if (imageUriSource != null)
            {
                await imageUriSource.Cancel();
            }

            // No image URL means the type's default avatar, tinted the same way as in
            // CreateAvatarImageView.
            if (string.IsNullOrEmpty(detailHeaderInfo.IMAGE_URL))
            {
                this.avatarImage.Source = this.fullObjectType.ToDefaultAvatarImageSource(GetImageTintColor());
            }
            else
            {
                this.avatarImage.Source = ImageSource.FromUri(new Uri(detailHeaderInfo.IMAGE_URL));
            }

            await UpdateStagesView(detailHeaderInfo);

            this.ShowContents();
        }

        /// <summary>
        /// Wraps one header message in a Frame with border and background colors from the message's
        /// hex strings. The text is rendered as HTML. When an ICON is given, the label is placed to
        /// the right of an 18x18 SVG icon tinted with the same text color.
        /// </summary>
        private static Frame CreateHeaderMessageView(HeaderMessage headerMessage)
        {
            View displayView = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 14,
                Text = headerMessage.MESSAGE,
                TextColor = Color.FromHex(headerMessage.TEXT_COLOR),
                TextType = TextType.Html
            };

            if (headerMessage.ICON != null)
            {
                displayView = new StackLayout
                {
                    Padding = new Thickness(0),
                    Spacing = 1,
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Start,
                    Children =
                    {
                        new Image
                        {
                            Source = SvgImageSource.FromSvgIcon(
                                headerMessage.ICON,
                                new Size(18, 18),
                                tint: Color.FromHex(headerMessage.TEXT_COLOR))
                        },
                        displayView
                    }
                };
            }

            var frame = new Frame
            {
                BorderColor = Color.FromHex(headerMessage.BORDER_COLOR),
                Padding = 4,
                Margin = 10,
                HasShadow = false,
                BackgroundColor = Color.FromHex(headerMessage.BACKGROUND_COLOR),
                Content = displayView
            };

            return frame;
        }

        public View FollowingView => this.followLabel;

        public View AvatarView => this.avatarImage;

        /// <summary>
        /// Gives "&lt;localized Owner&gt;: &lt;value&gt;" from the owner field, or null when there
        /// is no owner field, which makes the Owner setter hide the label.
        /// </summary>
        private string GetOwnerName(DetailHeaderInfo detailHeaderInfo)
        {
            var ownerField = detailHeaderInfo?.GetOwnerField();

            if (ownerField == null)
            {
                return null;
            }

            return ResourceName.COMMON_Owner.ToLocalized() + ": " + ownerField.STRING_VALUE;
        }

        /// <summary>
        /// Hides the bar first, so it stays hidden unless an updater finds its field. The updaters
        /// run one after another on the same StagesView. When more than one applies, the last one
        /// to run sets the final ItemsSource and CurrentItem, and any color or template it does not
        /// set stays as the earlier one left it.
        /// </summary>
        private async Task UpdateStagesView(DetailHeaderInfo detailHeaderInfo)
        {
            this.stagesView.IsVisible = false;
            await this.UpdatePipelineStage(detailHeaderInfo);
            this.UpdateQuoteStatus(detailHeaderInfo);
            await UpdateLeadStatus(detailHeaderInfo);
        }

        /// <summary>
        /// Shows lead statuses when the record has a LEAD_STATUS_ID value, the status list loads
        /// and the current status is in it. The FIELD_ID match here is case-sensitive.
        /// </summary>
        private async Task UpdateLeadStatus(DetailHeaderInfo detailHeaderInfo)
        {
            var leadStatusIdField = detailHeaderInfo.FIELDS?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "LEAD_STATUS_ID"));

            if (leadStatusIdField?.RECORD_VALUE != null)
            {
                var leadStatusesResult = await AlrivanServices.DataRing.GetAll<LeadStatus>();

                if (leadStatusesResult.Success)
                {
                    // Keys the statuses by id. Duplicate ids would make ToDictionary throw.
                    var leadStatusesById = leadStatusesResult.Data.ToDictionary(x => x.LEAD_STATUS_ID);
                    LeadStatus currentLeadStatus;

                    if (leadStatusesById.TryGetValue(leadStatusIdField.RECORD_VALUE.RECORD_ID, out currentLeadStatus))
                    {
                        var statuses = leadStatusesById.Values.OrderBy(x => x.FIELD_ORDER);
                        // Statuses are sorted by FIELD_ORDER, and only the last Closed one is kept
                        // as the final step. For example, with A(1), B(2), C(3, Closed), D(4,
                        // Closed) the bar shows A, B, D. With no Closed status the bar is not
                        // shown.
                        var lastItem = statuses.LastOrDefault(x => x.STATUS_TYPE == (short)LeadStatusType.Closed);

                        if (lastItem != null)
                        {
                            var items = statuses.Where(x => x.STATUS_TYPE != (short)LeadStatusType.Closed).ToList();
                            items.Add(lastItem);

                            this.stagesView.CurrentItem = currentLeadStatus;
                            this.stagesView.ItemsSource = items;
                            // Plain white label bound to LEAD_STATUS, used for steps that have no
                            // dedicated stage view.
                            var template = new DataTemplate(() =>
                            {
                                var label = new Label
                                {
                                    Padding = 0,
                                    Margin = 0,
                                    TextColor = Color.White,
                                    FontSize = 14,
                                    HorizontalTextAlignment = TextAlignment.Center,
                                    VerticalTextAlignment = TextAlignment.Center
                                };

                                label.Bind(Label.TextProperty, nameof(LeadStatus.LEAD_STATUS));

                                return label;
                            });

                            // This is a reference comparison. It works because currentLeadStatus
                            // and lastItem both come from the same dictionary's values.
                            if (currentLeadStatus == lastItem)
                            {
                                // The current status is the closing one, so the earlier steps
                                // render as completed and the last step as a blue label.
                                this.stagesView.ItemTemplate = new DataTemplate(typeof(CompletedStageView));
                                this.stagesView.LeftOfCurrentColor = FormThemes.StageCompletedColor;
                                this.stagesView.LastItemTemplate = template;
                                this.stagesView.LastItemColor = FormThemes.StandardBlue;
                            }
                            else
                            {
                                // Not closed yet: steps up to and including the current one are
                                // blue, and every position uses the label template.
                                this.stagesView.LeftOfCurrentColor = FormThemes.StandardBlue;
                                this.stagesView.CurrentColor = FormThemes.StandardBlue;
                                this.stagesView.LeftOfCurrentTemplate = template;
                                this.stagesView.ItemTemplate = template;
                                this.stagesView.RightOfCurrentTemplate = template;
                            }

                            this.stagesView.IsVisible = true;
                            // Scrolls the current status into view once the scroll view has been
                            // sized.
                            this.stagesViewScrollView.SizeChanged += StagesViewScrollView_SizeChanged;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the quote status dropdown options as stages when the QUOTE_STATUS field has a
        /// definition. The current item is the option whose OPTION_VALUE equals the field's
        /// selected value, or null when nothing matches.
        /// </summary>
        private void UpdateQuoteStatus(DetailHeaderInfo detailHeaderInfo)
        {
            var quoteStatusField = detailHeaderInfo.FIELDS?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "QUOTE_STATUS"));

            if (quoteStatusField?.FIELD_DEFINITION != null)
            {
                this.stagesView.CurrentItem = quoteStatusField.FIELD_DEFINITION.DROPDOWN_OPTIONS.FirstOrDefault(x => x.OPTION_VALUE == quoteStatusField.DROPDOWN_OPTION_VALUE?.OPTION_VALUE);
                this.stagesView.ItemsSource = quoteStatusField.FIELD_DEFINITION.DROPDOWN_OPTIONS;
                var template = new DataTemplate(() =>
                {
                    var label = new Label
                    {
                        Padding = 0,
                        Margin = 0,
                        TextColor = Color.White,
                        FontSize = 14,
                        HorizontalTextAlignment = TextAlignment.Center,
                        VerticalTextAlignment = TextAlignment.Center
                    };

                    // Bound by the property name string "OPTION_DISPLAY" on the option objects.
                    label.Bind(Label.TextProperty, "OPTION_DISPLAY");

                    return label;
                });

                // The match is exact and case-sensitive. "Denied" greys the earlier options and
                // shows the current one in red. Any other value keeps the left color set before
                // and makes the current option blue.
                if (quoteStatusField.DROPDOWN_OPTION_VALUE?.OPTION_VALUE == "Denied")
                {
                    this.stagesView.LeftOfCurrentColor = PresentationTheme.CustomAppTheme.TextColorSecondary;
                    this.stagesView.CurrentColor = Color.Red;
                }
                else
                {
                    this.stagesView.CurrentColor = FormThemes.StandardBlue;
                }

                // LeftOfCurrentTemplate is not set here, so steps left of the current one keep
                // whatever template is already on the StagesView.
                this.stagesView.ItemTemplate = template;
                this.stagesView.RightOfCurrentTemplate = template;

                this.stagesView.IsVisible = true;
                this.stagesViewScrollView.SizeChanged += StagesViewScrollView_SizeChanged;
            }
        }

        /// <summary>
        /// Needs both PIPELINE_ID and STAGE_ID record values. It loads all activity sets and
        /// stages, and does nothing unless both loads succeed.
        /// </summary>
        private async Task UpdatePipelineStage(DetailHeaderInfo detailHeaderInfo)
        {
            var pipelineField = detailHeaderInfo.FIELDS?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "PIPELINE_ID"));
            var stageField = detailHeaderInfo.FIELDS?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "STAGE_ID"));

            if (pipelineField?.RECORD_VALUE != null && stageField?.RECORD_VALUE != null)
            {
                var activitySetsResult = await AlrivanServices.DataRing.GetAll<ActivitySet>();
                var stagesResult = await AlrivanServices.DataRing.GetAll<PipelineStage>();

                if (activitySetsResult.Success && stagesResult.Success)
                {
                    var activitySetsById = activitySetsResult.Data.ToDictionary(x => x.ACTIVITYSET_ID);
                    // Keeps only this pipeline's stages, ordered by STAGE_ORDER, and maps each one
                    // to a view model that carries this record's id.
                    var stages = stagesResult.Data.Where(x => x.PIPELINE_ID == pipelineField.RECORD_VALUE.RECORD_ID).OrderBy(x => x.STAGE_ORDER).Select(x =>
                    {
                        var vm = new PipelineStageDetailViewModel
                        {
                            StageLabel = x.STAGE_NAME,
                            StageName = x.STAGE_NAME,
                            StageId = x.STAGE_ID,
                            PipelineId = x.PIPELINE_ID,
                            ActivitySetId = x.ACTIVITYSET_ID,
                            ParentId = this.objectId
                        };

                        ActivitySet activitySet;
                        // Same as HasValue being true. Stages without an activity set, or whose
                        // set is not loaded, keep the view model's default ActivitiesCount. A set
                        // with a null ACTIVITIES list counts as 0.
                        if (x.ACTIVITYSET_ID.HasValue != false && activitySetsById.TryGetValue(x.ACTIVITYSET_ID.Value, out activitySet))
                        {
                            vm.ActivitiesCount = activitySet.ACTIVITIES?.Count ?? 0;
                        }

                        return vm;
                    }).ToList();

                    // Cleared so a red last item from an earlier lost or abandoned render does not
                    // carry over.
                    this.stagesView.LastItemColor = null;

                    // The opportunity state only applies when the singular label set just before
                    // this call equals "Opportunity", ignoring case.
                    var opportunityStateField = string.Equals(this.ObjectName, "Opportunity", StringComparison.OrdinalIgnoreCase) ? detailHeaderInfo.FIELDS?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "OPPORTUNITY_STATE")) : null;

                    if (opportunityStateField?.DROPDOWN_OPTION_VALUE != null)
                    {
                        var value = opportunityStateField.DROPDOWN_OPTION_VALUE.OPTION_VALUE;
                        // Adds the state as a final closing step. It has no StageId, so the
                        // StageId match for CurrentItem below never picks it.
                        stages.Add(new PipelineStageDetailViewModel
                        {
                            StageName = value,
                            StageLabel = opportunityStateField.DROPDOWN_OPTION_VALUE.OPTION_DISPLAY,
                            IsClose = true,
                            ParentId = this.objectId
                        });

                        // Update stage view colors
                        value = value.ToLower();
                        // The state value is lowercased, so "Won", "WON" and "won" all choose the
                        // same colors.
                        switch (value)
                        {
                            case "won":
                                // Won: every position uses the completed color, the pipeline
                                // stages use the completed template, and the closing step uses the
                                // detail view.
                                this.stagesView.LeftOfCurrentColor = FormThemes.StageCompletedColor;
                                this.stagesView.RightOfCurrentColor = FormThemes.StageCompletedColor;
                                this.stagesView.CurrentColor = FormThemes.StageCompletedColor;
                                this.stagesView.ItemTemplate = new DataTemplate(typeof(CompletedStageView));
                                this.stagesView.RightOfCurrentTemplate = new DataTemplate(typeof(CompletedStageView));
                                this.stagesView.LastItemTemplate = new DataTemplate(typeof(PipelineStageDetailView));
                                break;
                            case "abandoned":
                            case "lost":
                                // Lost or abandoned: all stages are grey and only the closing step
                                // is red.
                                this.stagesView.LeftOfCurrentColor = PresentationTheme.CustomAppTheme.TextColorSecondary;
                                this.stagesView.RightOfCurrentColor = PresentationTheme.CustomAppTheme.TextColorSecondary;
                                this.stagesView.CurrentColor = PresentationTheme.CustomAppTheme.TextColorSecondary;
                                this.stagesView.LastItemColor = Color.Red;
                                this.stagesView.ItemTemplate = new DataTemplate(typeof(PipelineStageDetailView));
                                this.stagesView.RightOfCurrentTemplate = new DataTemplate(typeof(PipelineStageDetailView));
                                this.stagesView.LastItemTemplate = null;
                                break;
                            default:
                                // Any other state restores the defaults that CreateContent gives
                                // the StagesView.
                                this.stagesView.LeftOfCurrentColor = FormThemes.StageCompletedColor;
                                this.stagesView.RightOfCurrentColor = PresentationTheme.CustomAppTheme.TextColorSecondary;
                                this.stagesView.CurrentColor = FormThemes.StandardBlue;
                                this.stagesView.ItemTemplate = new DataTemplate(typeof(PipelineStageDetailView));
                                this.stagesView.RightOfCurrentTemplate = new DataTemplate(typeof(PipelineStageDetailView));
                                this.stagesView.LastItemTemplate = null;
                                break;
                        }
                    }

                    // The current item is the stage whose StageId equals the STAGE_ID record id,
                    // or null when none matches.
                    this.stagesView.CurrentItem = stages.FirstOrDefault(x => x.StageId == stageField.RECORD_VALUE.RECORD_ID);
                    this.stagesView.ItemsSource = stages;

                    this.stagesView.IsVisible = true;
                    this.stagesViewScrollView.SizeChanged += StagesViewScrollView_SizeChanged;
                }
            }
        }

        /// <summary>
        /// Removes itself first, so each subscription scrolls only once, on the first size change
        /// after the stages were set. It then jumps, without animation, to the current stage's X so
        /// the current stage is in view.
        /// </summary>
        private async void StagesViewScrollView_SizeChanged(object sender, EventArgs e)
        {
            this.stagesViewScrollView.SizeChanged -= StagesViewScrollView_SizeChanged;

            var item = this.stagesView?.CurrentItemView;
            if (item != null)
            {
                await this.stagesViewScrollView.ScrollToAsync(item.X, 0, false);
            }
        }
    }
}
