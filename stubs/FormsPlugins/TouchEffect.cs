// Stand-in of Xamarin.CommunityToolkit's TouchEffect (the package is not served): only the attached Command is
// used. Setting it puts a tap recogniser on the view, so a tap on the view invokes the Command.
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
	public static class TouchEffect
	{
		public static readonly BindableProperty CommandProperty = BindableProperty.CreateAttached(
			"Command", typeof(ICommand), typeof(TouchEffect), null, propertyChanged: OnCommandChanged);

		static readonly BindableProperty TapProperty = BindableProperty.CreateAttached(
			"TouchEffectTap", typeof(TapGestureRecognizer), typeof(TouchEffect), null);

		public static ICommand GetCommand(BindableObject bindable) => (ICommand)bindable.GetValue(CommandProperty);

		public static void SetCommand(BindableObject bindable, ICommand value) => bindable.SetValue(CommandProperty, value);

		static void OnCommandChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (!(bindable is View view))
				return;
			var tap = (TapGestureRecognizer)view.GetValue(TapProperty);
			if (tap == null)
			{
				tap = new TapGestureRecognizer();
				view.SetValue(TapProperty, tap);
				view.GestureRecognizers.Add(tap);
			}
			tap.Command = (ICommand)newValue;
		}
	}
}
