/*
 * Generic base for settings sub-pages whose toggles route every change through the abstract
 * OnToggleValueChanged. That method receives the caller's updateValue callback together with the
 * new value, so each subclass decides how the change is applied to its T.
 */
using NorvoNo.Reference;
using Xamarin.Forms;

namespace NorvoNo
{
    public abstract class SettingsSubPage<T> : SettingsPageBase
    {
        public SettingsSubPage()
        {
        }

        protected StackLayout AddToggle(ResourceName name, bool initialValue, System.Action<T, bool> updateValue, string automationId = null)
        {
            var view = CreateBooleanInputElement(
                LocalizationExtensions.ToLocalized(name),
                initialValue,
                value => OnToggleValueChanged(updateValue, value),
                automationId);

            AddElement(view);

            return view;
        }

        protected abstract void OnToggleValueChanged(System.Action<T, bool> updateValue, bool value);
    }
}
