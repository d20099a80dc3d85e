/*
 * Runs a bindable command with a null parameter whenever CoreReceiver reports a time zone change;
 * it never uses the object it is attached to, so any bindable object can host it.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace NorvoNo
{
	public class TimeZoneChangedBehavior : Behavior
	{
		public static readonly BindableProperty CommandProperty =
		   BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TimeZoneChangedBehavior));

		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		protected override void OnAttachedTo(BindableObject bindable)
		{
			base.OnAttachedTo(bindable);
			CoreReceiver<TimeZoneChangedReceiver, object>.RegisterAction(OnTimezoneChanged);
		}

		private void OnTimezoneChanged()
		{
			Command?.Execute(null);
		}

		protected override void OnDetachingFrom(BindableObject bindable)
		{
			base.OnDetachingFrom(bindable);
			// Removing the handler on detach stops the command from running for a view that no
			// longer holds this behavior.
			CoreReceiver<TimeZoneChangedReceiver, object>.Remove(OnTimezoneChanged);
		}
	}
}
