/*
 * Turns item selection in the attached segmented selector into execution of a bindable command,
 * passing the selected item of type T as the parameter.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace NorvoNo
{
    public class SegmentedViewSelectedBehavior<T> : Behavior<SegmentedSelectorView<T>>
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SegmentedViewSelectedBehavior<>));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        protected override void OnAttachedTo(SegmentedSelectorView<T> bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.ItemSelected += Bindable_ItemSelected;
        }

        private void Bindable_ItemSelected(T item)
        {
            // With no command bound the selection is ignored, and CanExecute is not consulted.
            Command?.Execute(item);
        }

        protected override void OnDetachingFrom(SegmentedSelectorView<T> bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.ItemSelected -= Bindable_ItemSelected;
        }
    }
}
