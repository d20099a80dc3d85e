/*
 * Defines the Xamarin.Forms views used to show and edit entity fields: small marker views for
 * errors, help and required state, a read-only Entry that carries a command, and an editor for a
 * list of email domains. EmailDomainsEditRenderItemView builds one EmailDomainInputView per string
 * value of its render item's first field and appends an add button. Whenever a row's text changes
 * or a row is removed, it writes the non-empty texts back to that field's STRING_VALUES.
 * EntityRenderItemView is the shared base; it holds the UserActionProvider, platform flags and
 * static builders for a value row and a platform-specific add button. Several layouts branch
 * between iOS and the other platforms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class EditFieldErrorView : View
    {
        /// <summary>
        /// One-way bindable so the message can be bound. EmailDomainInputView declares its own
        /// property with the same name rather than reusing this one.
        /// </summary>
        public static readonly BindableProperty ErrorMessageProperty = BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(EditFieldErrorView), defaultBindingMode: BindingMode.OneWay);

        public EditFieldErrorView()
        {
        }

        public string ErrorMessage
        {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }
    }
    
    /// <summary>
    /// Title and HelpText are plain auto-properties, not bindable properties, so a binding cannot
    /// target them and changes raise no property-changed notification.
    /// </summary>
    public class EditFieldHelpView : View
    {
        public string Title { get; set; }
        public string HelpText { get; set; }
    }

    public class EditFieldRequiredIndicatorView : ContentView
    {
        /// <summary>
        /// Sets the triangle's size and the asterisk's font size, and CreateValueRow uses it to
        /// size and offset the indicator. Changing it moves all of these together.
        /// </summary>
        public const double IndicatorSize = 20;

        public EditFieldRequiredIndicatorView()
        {
            Padding = 0;
            Margin = 0;

            // The points (20,0), (20,20) and (0,20) give a right triangle filling the bottom-right
            // half of a 20x20 square. The asterisk is aligned end/end with a -10 bottom margin,
            // which pulls the glyph down into that corner.
            Content = new Grid()
                .AddChild(new Xamarin.Forms.Shapes.Polygon()
                {
                    Fill = new SolidColorBrush(Color.FromHex("#F45640")),
                    Points = new Xamarin.Forms.Shapes.PointCollection()
                    {
                        new Point(IndicatorSize, 0), new Point(IndicatorSize, IndicatorSize), new Point(0, IndicatorSize)
                    }
                })
                .AddChild(new Label
                    {
                        Text = "*",
                        FontSize = IndicatorSize,
                    }
                    .With(x => x.TextColor = Color.White)
                    .With(x => x.VerticalOptions = LayoutOptions.End)
                    .With(x => x.HorizontalOptions = LayoutOptions.End)
                    .With(x => x.Margin = new Thickness(0, 0, 2, -10)));
        }
    }
    
    /// <summary>
    /// An Entry used as a display field, forced read-only in the constructor. The extra bindable
    /// properties are stored here for the code that uses this control.
    /// </summary>
    public class EditLabel : Entry
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(EditLabel), defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// Defaults to true, so the separator counts as visible unless a caller turns it off.
        /// Command and ForceZeroPadding default to null and false.
        /// </summary>
        public static readonly BindableProperty BreaklineIsVisibleProperty = BindableProperty.Create(nameof(BreaklineIsVisible), typeof(bool), typeof(EditLabel), true, defaultBindingMode: BindingMode.OneWay);
        public static readonly BindableProperty ForceZeroPaddingProperty = BindableProperty.Create(nameof(ForceZeroPadding), typeof(bool), typeof(EditLabel), defaultBindingMode: BindingMode.OneWay);

        public EditLabel()
        {
            this.IsReadOnly = true;
        }

        public System.Windows.Input.ICommand Command
        {
            get
            {
                return (System.Windows.Input.ICommand)GetValue(CommandProperty);
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        public bool BreaklineIsVisible
        {
            get
            {
                return (bool)GetValue(BreaklineIsVisibleProperty);
            }
            set
            {
                SetValue(BreaklineIsVisibleProperty, value);
            }
        }

        public bool ForceZeroPadding
        {
            get
            {
                return (bool)GetValue(ForceZeroPaddingProperty);
            }
            set
            {
                SetValue(ForceZeroPaddingProperty, value);
            }
        }
    }
    
    public class EditRenderItemView : EntityRenderItemView, ICleanable
    {
        /// <summary>
        /// Starts false and is set only by Cleanup, because the setter is private. Derived views
        /// can read it to tell that teardown has begun.
        /// </summary>
        protected bool IsCleaningUp { get; private set; } = false;

        public EditRenderItemView()
        {
        }

        /// <summary>
        /// Overrides should call this base method, or IsCleaningUp stays false.
        /// </summary>
        public virtual void Cleanup()
        {
            IsCleaningUp = true;
        }
    }
    
    /// <summary>
    /// A single email-domain row made of an Entry and a remove button. Its grid layout is chosen
    /// per platform in the constructor.
    /// </summary>
    public class EmailDomainInputView : Grid
    {
        public EmailDomainInputView()
        {
            entry = new Entry() { Placeholder = ResourceName.AllowedEmailDomainsListEmptyCell.ToLocalized(), VerticalOptions = LayoutOptions.Center};
            removeButton = new ImageButton()
            {
                Source = Device.RuntimePlatform == Device.iOS
                         ? ImageSource.FromFile("deleteCircle.png")
                         : SvgImageSource.FromSvgIcon("close", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.TextColorSecondary)
            };
            // On iOS the row has four columns: remove button (auto), a 60-wide caption, a chevron
            // (auto) and the entry (star). The remove button here has no visibility binding, so it
            // stays visible.
            if (Device.RuntimePlatform == Device.iOS)
            {
                removeButton.WidthRequest = 45;
                removeButton.HeightRequest = 45;

                ColumnDefinitions = new Dictionary<int, GridLength>()
                {
                    { 0, GridLength.Auto },
                    { 1, new GridLength(60) },
                    { 2, GridLength.Auto },
                    { 3, GridLength.Star },
                }.ToColumnDefinitions();

                Children.Add(removeButton, 0, 0);
                Children.Add(
                    new Label()
                    {
                        Text = ResourceName.AllowedEmailDomainsListEmptyCell.ToLocalized(),
                        LineBreakMode = LineBreakMode.TailTruncation,
                        FontSize = 16,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                        VerticalOptions = LayoutOptions.Center
                    },
                    1, 0);

                Children.Add(
                    new Image
                    {
                        Margin = 10,
                        VerticalOptions = LayoutOptions.Center,
                        Source = SvgImageSource.FromSvgFile("chevron_right_black_24dp.svg", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.TextColorSecondary)
                    },
                    2, 0);

                // Entry
                entry.Margin = FormThemes.EditItemViewThicknessRightOnly;

                Children.Add(entry, 3, 0);
            }
            else
            {
                // Outside iOS the entry fills a star column and a smaller 30x30 remove button sits
                // in an auto column to its right.
                removeButton.WidthRequest = 30;
                removeButton.HeightRequest = 30;

                Margin = FormThemes.EditItemViewThickness;

                ColumnDefinitions = new Dictionary<int, GridLength>()
                {
                    { 0, GridLength.Star },
                    { 1, GridLength.Auto },
                }.ToColumnDefinitions();

                Children.Add(entry, 0, 0);
                Children.Add(removeButton, 1, 0);

                // The button's BindingContext is the entry, so the Text path resolves against the
                // entry. The converter hides the button while the text is null or empty.
                removeButton.BindingContext = entry;
                removeButton.Bind(
                    IsVisibleProperty,
                    nameof(Entry.Text),
                    BindingMode.OneWay,
                    convert: (string x) => !String.IsNullOrEmpty(x));
            }
        }

        /// <summary>
        /// Reads and writes the entry's Text directly. It is not bindable, so nothing is notified
        /// when it changes.
        /// </summary>
        public string EmailDomain
        {
            get
            {
                return this.entry.Text;
            }
            set
            {
                this.entry.Text = value;
            }
        }

        public static readonly BindableProperty ErrorMessageProperty = BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(EmailDomainInputView), defaultBindingMode: BindingMode.OneWay);

        public string ErrorMessage
        {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }

        /// <summary>
        /// Forwards to the remove button's Command, so tapping the button executes whatever command
        /// is assigned here.
        /// </summary>
        public System.Windows.Input.ICommand RemovedCommand
        {
            get
            {
                return this.removeButton.Command;
            }
            set
            {
                this.removeButton.Command = value;
            }
        }

        /// <summary>
        /// Exposed so the owner can attach behaviors to the entry and move focus into it.
        /// </summary>
        public Entry Entry
        {
            get
            {
                return this.entry;
            }
        }

        #region Fieds
        Entry entry;
        ImageButton removeButton;
        #endregion
    }

    public class EmailDomainsEditRenderItemView : EditRenderItemView, IErrorMessageView
    {
        private StackLayout stackLayout;
        private EntityField field;
        private List<EmailDomainInputView> emailDomainInputViews;
        /// <summary>
        /// Used to compute where a new row is inserted. On Android a header label sits at index 0
        /// of stackLayout, so the offset is 0; elsewhere there is no header and the offset is 1.
        /// Either way a new row lands just before the add button.
        /// </summary>
        private int insertElementOffset;

        public event Action OnModified;

        public EmailDomainsEditRenderItemView(EntityRenderItem entityRenderItem)
        {
            insertElementOffset = 1;

            this.stackLayout = new StackLayout();
            this.Content = this.stackLayout;
            this.emailDomainInputViews = new List<EmailDomainInputView>();

            if (Device.RuntimePlatform == Device.Android)
            {
                insertElementOffset = 0;
                
                this.stackLayout.Children.Add(new Label()
                {
                    Text = ResourceName.AllowedEmailDomainsListEmptyCell.ToLocalized(),
                    TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                    FontSize = FormThemes.EditTitleTextSize,
                    Margin = FormThemes.EditItemViewThickness
                });
            }

            // First() throws if the render item has no fields. A null STRING_VALUES simply creates
            // no rows.
            this.field = entityRenderItem.FIELDS.First();
            if (this.field.STRING_VALUES != null)
            {
                foreach (var item in this.field.STRING_VALUES)
                {
                    EmailDomainInputView inputView = CreateEmailDomainInputElement(item);
                    emailDomainInputViews.Add(inputView);
                    this.stackLayout.Children.Add(inputView);
                }
            }

            // Both text arguments are chosen by the same platform test, so the button reads
            // AddField on iOS and AddNew elsewhere.
            View addNewButton = CreateAddNewChildItemButton(Device.RuntimePlatform == Device.iOS ? ResourceName.AddField.ToLocalized() : ResourceName.AddNew.ToLocalized(), Device.RuntimePlatform == Device.iOS ? ResourceName.AddField.ToLocalized() : ResourceName.AddNew.ToLocalized(), new Command(() =>
            {
                OnModified?.Invoke();

                EmailDomainInputView inputView = CreateEmailDomainInputElement(null);
                emailDomainInputViews.Add(inputView);

                // Trace on iOS: children [d1, d2, add]. After the third row is added the count is
                // 3, and it is inserted at 3-1=2, just before add. On Android, children [label,
                // d1, d2, add] give index 3, which is also just before add. This relies on the
                // rows being contiguous and the add button being last.
                stackLayout.Children.Insert(this.emailDomainInputViews.Count - insertElementOffset, inputView);

                // STRING_VALUES is not updated here. The new row is empty, and GetEmailDomainsList
                // would skip it anyway.
                inputView.Entry.Focus();
            }));

            stackLayout.Children.Add(addNewButton);

            
        }

        /// <summary>
        /// Builds a row wired back to this editor. EmailDomain is set in the initializer, before
        /// the text-changed behavior is attached.
        /// </summary>
        private EmailDomainInputView CreateEmailDomainInputElement(String emailDomain)
        {
            EmailDomainInputView inputView = new EmailDomainInputView()
            {
                EmailDomain = emailDomain

            };
            inputView.Entry.Behaviors.Add(new EntryTextChangedBehavior()
            {
                Command = new Command(() =>
                {
                    // Each edit raises OnModified and replaces STRING_VALUES with a freshly built
                    // list. It then clears ErrorMessage, which only clears the first row's
                    // message.
                    OnModified?.Invoke();

                    this.field.STRING_VALUES = GetEmailDomainsList();

                    ErrorMessage = null;
                })
            });
            // The lambda captures this row, so each row's remove command removes exactly itself
            // from both the layout and the list. It then rebuilds STRING_VALUES from the rows that
            // remain.
            inputView.RemovedCommand = new Command(() =>
            {
                OnModified?.Invoke();

                this.stackLayout.Children.Remove(inputView);
                this.emailDomainInputViews.Remove(inputView);

                this.field.STRING_VALUES = GetEmailDomainsList();
            });
            return inputView;
        }

        /// <summary>
        /// Walks the rows in display order and keeps every non-null, non-empty text, including
        /// duplicates and whitespace. For example, rows "a.com", "" and "b.com" give ["a.com",
        /// "b.com"]. With no rows it returns an empty list, not null.
        /// </summary>
        private List<string> GetEmailDomainsList()
        {
            List<string> list = new List<string>();

            foreach (var item in this.emailDomainInputViews)
            {
                if (!string.IsNullOrEmpty(item.EmailDomain))
                {
                    list.Add(item.EmailDomain);
                }
            }

            return list;
        }

        /// <summary>
        /// The editor's error is stored on the first row only. Reading returns null when there are
        /// no rows, and a value set while there are no rows is discarded.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return emailDomainInputViews.FirstOrDefault()?.ErrorMessage;
            }
            set
            {
                EmailDomainInputView inputView = emailDomainInputViews.FirstOrDefault();

                if (inputView != null)
                    inputView.ErrorMessage = value;
            }
        }
    }
    
    /// <summary>
    /// A chip-styled label for one email recipient. Tapping it opens the email action picker for
    /// that recipient.
    /// </summary>
    public class EmailRecipientView : Label
    {
        public EmailRecipientView()
        {
            HorizontalOptions = LayoutOptions.Start;
            Margin = 1;
            Padding = 5;
            BackgroundColor = Color.FromRgba(224, 234, 241, 145);
            TextColor = Color.FromHex("#4e6b82");

            // EmailRecipient is read when the tap happens, so the command follows later
            // BindingContext changes.
            this.Tap(new Command(() => { Navigation.ShowEmailActionPicker(EmailRecipient, UserActionProvider.Other); }));
        }

        /// <summary>
        /// Null whenever the BindingContext is not an EmailRecipient.
        /// </summary>
        public EmailRecipient EmailRecipient
        {
            get
            {
                return this.BindingContext as EmailRecipient;
            }
        }
    }

    public class EntityRenderItemView : ContentView
    {
        public static readonly BindableProperty UserActionProviderProperty = BindableProperty.Create(nameof(UserActionProvider), typeof(UserActionProvider), typeof(EntityRenderItemView), defaultBindingMode: BindingMode.OneWay);
        
        public EntityRenderItemView()
        {
        }

        public UserActionProvider UserActionProvider
        {
            get { return (UserActionProvider)this.GetValue(UserActionProviderProperty); }
            set { this.SetValue(UserActionProviderProperty, value); }
        }

        public FullObjectType FullObjectType { get; set; }

        public long ObjectId { get; set; }

        /// <summary>
        /// Uses AlrivanServices.PlatformResolver, whereas other code in this file tests
        /// Device.RuntimePlatform. IsIOS is just the negation, so any platform other than Android
        /// counts as iOS here.
        /// </summary>
        protected bool IsAndroid 
        {
            get 
            {
                return AlrivanServices.PlatformResolver.Platform == AppPlatform.Android;
            }
        }

        protected bool IsIOS
        {
            get
            {
                return !IsAndroid;
            }
        }

        /// <summary>
        /// Builds a RelativeLayout with three children. First, a horizontal stack holding a hidden
        /// help view, placed at the right edge at its measured size and centred vertically. Second,
        /// valueView, whose width stops 2 units left of that stack. Third, a hidden 20x20 required
        /// indicator just left of the stack and bottom-aligned with valueView. Example: a width of
        /// 300 and a stack width of 40 put the stack at x=260, make valueView 258 wide and put the
        /// indicator at x=240. If valueView is 50 high, the indicator's y is 30, or 22 on Android.
        /// helpIconStackLayout and the local container are the same stack.
        /// </summary>
        public static RelativeLayout CreateValueRow(View valueView, out EditFieldHelpView editFieldHelpView, out StackLayout helpIconStackLayout, out EditFieldRequiredIndicatorView editFieldRequiredView)
        {
            StackLayout container;

            return new RelativeLayout { VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.FillAndExpand}
                .AddChild(new StackLayout { Orientation = StackOrientation.Horizontal }
                    .With(x => x.Padding = 0)
                    .With (x => x.Margin = 0)
                    .AddChild(new EditFieldHelpView { IsVisible = false }
                            .CenterV()
                            .Right().Assign(out editFieldHelpView))
                    .Assign(out helpIconStackLayout)
                    .Assign(out container),
                    Constraint.RelativeToParent(p => p.Width - container.Measure(p.Width, p.Height).Request.Width),
                    Constraint.RelativeToParent(p => (p.Height - container.Measure(p.Width, p.Height).Request.Height) / 2),
                    Constraint.RelativeToParent(p => container.Measure(p.Width, p.Height).Request.Width),
                    Constraint.RelativeToParent(p => container.Measure(p.Width, p.Height).Request.Height))

                .AddChild(valueView,

                null,
                null,

                Constraint.RelativeToView(container, (p, v) => v.X - 2),
                Constraint.RelativeToParent(p => valueView.Measure(p.Width, p.Height).Request.Height))

                .AddChild(new EditFieldRequiredIndicatorView { IsVisible = false }.Assign(out editFieldRequiredView),
                Constraint.RelativeToView(container, (p, v) => v.X - EditFieldRequiredIndicatorView.IndicatorSize),
                Constraint.RelativeToView(valueView, (p, v) => v.Height - EditFieldRequiredIndicatorView.IndicatorSize - (Device.RuntimePlatform == Device.Android ? 8 : 0)),
                Constraint.Constant(EditFieldRequiredIndicatorView.IndicatorSize),
                Constraint.Constant(EditFieldRequiredIndicatorView.IndicatorSize));
        }

        /// <summary>
        /// On iOS the command is bound to the 45x45 image button only; the text beside it is a
        /// plain label. Elsewhere a single text button carries the command. Each platform uses only
        /// its own text argument.
        /// </summary>
        public static View CreateAddNewChildItemButton(string iosText, string androidText, System.Windows.Input.ICommand addNewCommand)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                return new StackLayout {Padding = 0, Margin = 0}.With(x => x.Orientation = StackOrientation.Horizontal)
                    .AddChild(new ImageButton { WidthRequest = 45, HeightRequest = 45, Source = ImageSource.FromFile("addCircle.png"), Command = addNewCommand })
                    .AddChild(new Label { VerticalOptions = LayoutOptions.Center, Text = iosText, FontSize = 16, TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary });
            }
            else
            {
                return new Button {HorizontalOptions = LayoutOptions.Start, Text = androidText}.With(x => x.TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary)
                    .With(x => x.Command = addNewCommand)
                    .With(x => x.FontSize = 16)
                    .With(x => x.Margin = FormThemes.EditItemViewThickness);
            }
        }
    }

    /// <summary>
    /// Shows an error message as text in a rounded red frame. errorLabel is assigned through
    /// Assign(out) inside the constructor, which is what allows the field to be readonly.
    /// </summary>
    public class ErrorView : EntityRenderItemView
    {
        public ErrorView()
        {
            Content = new ContentView()
                .With(x => x.Margin = 0)
                .With(x => x.Padding = 0)
                .AddChild(new Frame
                    {
                        Margin = 3,
                        HasShadow = false,
                        CornerRadius = 10,
                        BackgroundColor = FormThemes.ErrorRed
                    }
                    .AddChild(new Label { TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary }.Assign(out errorLabel)));
        }

        /// <summary>
        /// Reads and writes the label's text directly.
        /// </summary>
        public string Error
        {
            get
            {
                return errorLabel.Text;
            }
            set
            {
                errorLabel.Text = value;
            }
        }

        private readonly Label errorLabel;
    }
}
