/*
 * Passes every text change of the attached entry to a bindable command, with the new text as the
 * parameter, so a view model sees each edit as it happens.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace NorvoNo
{
    public class EntryTextChangedBehavior : Behavior<Entry>
    {
        public EntryTextChangedBehavior() : base() { }
        
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EntryTextChangedBehavior));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += Bindable_TextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            base.OnDetachingFrom(bindable);
            // Unsubscribing on detach keeps the entry from calling into this behavior after it is
            // removed.
            bindable.TextChanged -= Bindable_TextChanged;
        }

        private void Bindable_TextChanged(object sender, TextChangedEventArgs e)
        {
            // NewTextValue is the text after the change; with no command bound nothing happens,
            // and CanExecute is not checked.
            Command?.Execute(e.NewTextValue);
        }
    }
}
