/*
 * Forwards each date picked in the attached picker to a bindable command, passing the nullable
 * date as the command parameter so a view model can react without code-behind.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace NorvoNo
{
    public class DateTimeChangedBehavior : Behavior<AlrivanDateTimePicker>
    {
        public static readonly BindableProperty CommandProperty =
           BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(DateTimeChangedBehavior));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        protected override void OnAttachedTo(AlrivanDateTimePicker bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.DateSelected += Bindable_DateSelected;

        }

        private void Bindable_DateSelected(object sender, DateTime? date)
        {
            // With no command bound the selection is ignored; CanExecute is not consulted, so a
            // bound command runs whatever its state.
            Command?.Execute(date);
        }

        protected override void OnDetachingFrom(AlrivanDateTimePicker bindable)
        {
            base.OnDetachingFrom(bindable);
            // Removing the handler stops the picker from calling into a detached behavior.
            bindable.DateSelected -= Bindable_DateSelected;
        }
    }
}
