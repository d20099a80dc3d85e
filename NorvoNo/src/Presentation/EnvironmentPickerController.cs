/*
 * Switches the back-end environment through the shared user settings. PickEnvironment fills a
 * selector page with environment/name pairs and shows it as a dialog. When an entry is picked, the
 * dialog is dismissed, the settings are switched and the optional callback runs. Reset goes
 * straight to production, and EnvironmentName reports the current name.
 */
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using NorvoNo.ViewModels;

namespace NorvoNo.Presentation
{
    public class EnvironmentPickerController
    {
        private UserSettingsViewModel userSettings;

        public EnvironmentPickerController()
        {
            userSettings = AlrivanServices.UserSettings;
        }

        public void Reset()
        {
            userSettings.SwitchEnvironment(StandardEnvironmentSettings.Production);
        }

        /// <summary>
        /// Because the method is async void, it hands control back to the caller at its first
        /// await; the only sign that a choice was made is onSelected, which runs after the pick.
        /// </summary>
        public async void PickEnvironment(System.Action onSelected = null)
        {
            var dialogPresenter = AlrivanServices.DialogPresenter;
            await dialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<KeyValuePair<EnvironmentSettings, string>>
                ("Environment", OnEnvironmentPicked)
            {
                WrapContentHeight = false,
                ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
                ItemsSource = CreateEnvironmentDataSource()
            });

            // A local function, so it captures dialogPresenter and onSelected. It dismisses the
            // dialog before switching, which means onSelected always sees the new environment.
            async void OnEnvironmentPicked(KeyValuePair<EnvironmentSettings, string> environment)
            {
                await dialogPresenter.DismissFormsPageDialogAsync();
                userSettings.SwitchEnvironment(environment.Key);
                onSelected?.Invoke();
            }
        }

        /// <summary>
        /// When no environment has been set, this reports production's name, the same environment
        /// that Reset selects.
        /// </summary>
        public string EnvironmentName => userSettings.Environment?.Name ?? StandardEnvironmentSettings.Production.Name;

        private List<KeyValuePair<EnvironmentSettings, string>> CreateEnvironmentDataSource()
        {
            var result = new List<KeyValuePair<EnvironmentSettings, string>>();
            AddEnvironment(result, StandardEnvironmentSettings.Production);
            AddEnvironment(result, StandardEnvironmentSettings.Staging);
            AddEnvironment(result, StandardEnvironmentSettings.Next);
            // The bounds make this loop run once, with i = 1; the D2 format pads the number, so
            // the entry is named "Dev01".
            for (int i = 1; i <= 1; ++i)
            {
                AddEnvironment(result, new EnvironmentSettings
                {
                    Name = $"Dev{i:D2}",
                    OriginalBaseApiUrl = $"https://mobileapi.dev{i:D2}.example",
                    AuthBaseUrl = $"https://login.dev{i:D2}.example/mobile",
                    DigestAuthPassword = "<digest-auth-password>"
                });
            }
            // This also runs only for i = 1 and produces the single entry "QA01"; its URLs follow
            // the same padded pattern.
            for (int i = 1; i <= 1; ++i)
            {
                AddEnvironment(result, new EnvironmentSettings
                {
                    Name = $"QA{i:D2}",
                    OriginalBaseApiUrl = $"https://mobileapi.pod01.qa{i:D2}.example",
                    AuthBaseUrl = $"https://login.qa{i:D2}.example/mobile",
                    DigestAuthPassword = "<digest-auth-password>"
                });
            }
            return result;
        }

        private void AddEnvironment(List<KeyValuePair<EnvironmentSettings, string>> list, EnvironmentSettings item)
        {
            // The Value repeats item.Name, so each entry carries its display name next to its
            // settings object.
            list.Add(new KeyValuePair<EnvironmentSettings, string>(item, item.Name));
        }
    }
}
