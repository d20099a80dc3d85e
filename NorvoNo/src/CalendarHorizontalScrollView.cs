/*
 * Holds bindable slots for three AlrivanListView instances and three commands, and offers methods
 * that forward calls to those commands or to SetModelDatesRequested. InvokeDateChanged passes the
 * date as the command parameter, while both reload methods pass null. Each forwarding method does
 * nothing when its command is unset or when the event has no subscribers. The view has no children
 * of its own; whatever uses it must bind or assign the lists and commands.
 */
namespace NorvoNo
{
    using System;
    using System.Windows.Input;
    using Xamarin.Forms;

    using static CSharpForMarkup.XamarinFormsMarkupExtensions;

    public class CalendarHorizontalScrollView : View
    {
        /// <summary>
        /// All six properties are one-way with a null default.
        /// </summary>
        public static readonly BindableProperty ListDayBeforeProperty =
            BindableProperty.Create("ListDayBefore", typeof(AlrivanListView), typeof(CalendarHorizontalScrollView), default(AlrivanListView), BindingMode.OneWay);

        public static readonly BindableProperty ListViewProperty =
            BindableProperty.Create("ListView", typeof(AlrivanListView), typeof(CalendarHorizontalScrollView), default(AlrivanListView), BindingMode.OneWay);

        public static readonly BindableProperty ListDayAfterProperty =
            BindableProperty.Create("ListDayAfter", typeof(AlrivanListView), typeof(CalendarHorizontalScrollView), default(AlrivanListView), BindingMode.OneWay);

        /// <summary>
        /// Registered under the name DateChangedCommand, so bindings use that name.
        /// </summary>
        public static readonly BindableProperty DataChangedCommandProperty =
            BindableProperty.Create(nameof(DateChangedCommand), typeof(ICommand), typeof(CalendarHorizontalScrollView), default(ICommand), BindingMode.OneWay);

        public static readonly BindableProperty ReloadDataCommandProperty =
            BindableProperty.Create(nameof(ReloadDataCommand), typeof(ICommand), typeof(CalendarHorizontalScrollView), default(ICommand), BindingMode.OneWay);

        public static readonly BindableProperty ReloadUICommandProperty =
            BindableProperty.Create(nameof(ReloadUICommand), typeof(ICommand), typeof(CalendarHorizontalScrollView), default(ICommand), BindingMode.OneWay);

        /// <summary>
        /// Raised only by SetModelDates, carrying the given date.
        /// </summary>
        public event Action<DateTime> SetModelDatesRequested;

        public CalendarHorizontalScrollView()
        {
        }

        public AlrivanListView ListDayBefore
        {
            get { return (AlrivanListView)GetValue(ListDayBeforeProperty); }
            set { SetValue(ListDayBeforeProperty, value); }
        }

        public AlrivanListView ListView
        {
            get { return (AlrivanListView)GetValue(ListViewProperty); }
            set { SetValue(ListViewProperty, value); }
        }

        public AlrivanListView ListDayAfter
        {
            get { return (AlrivanListView)GetValue(ListDayAfterProperty); }
            set { SetValue(ListDayAfterProperty, value); }
        }

        public ICommand DateChangedCommand
        {
            get { return (ICommand)GetValue(DataChangedCommandProperty); }
            set { SetValue(DataChangedCommandProperty, value); }
        }

        public ICommand ReloadDataCommand
        {
            get { return (ICommand)GetValue(ReloadDataCommandProperty); }

            set { SetValue(ReloadDataCommandProperty, value); }
        }

        public ICommand ReloadUICommand
        {
            get { return (ICommand)GetValue(ReloadUICommandProperty); }

            set { SetValue(ReloadUICommandProperty, value); }
        }

        /// <summary>
        /// The date is passed as the command parameter; CanExecute is not checked.
        /// </summary>
        public void InvokeDateChanged(DateTime value)
        {
            DateChangedCommand?.Execute(value);
        }

        public void InvokeReloadData()
        {
            // Executes with a null parameter; nothing happens if no command is bound.
            ReloadDataCommand?.Execute(null);
        }

        public void InvokeReloadUI()
        {
            ReloadUICommand?.Execute(null);
        }

        public void SetModelDates(DateTime date)
        {
            SetModelDatesRequested?.Invoke(date);
        }
    }
}
