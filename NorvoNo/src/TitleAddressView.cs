/*
 * Shows an address as a tappable title/value row. A tap opens a picker of address actions: open
 * the Placemark in the system map, copy the text to the clipboard and, on iOS, open Google Maps
 * when its URL scheme can be opened. The view disables itself whenever its value is blank.
 */
using CSharpForMarkup;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace NorvoNo
{
    public class TitleAddressView : TitleValueImageView
    {
        /// <summary>
        /// Used only by the map action; the other actions use Value.
        /// </summary>
        public Placemark Placemark { get; set; }

        public TitleAddressView()
        {
            this.Tap(new Command(OnTapped));
        }

        private void OnTapped()
        {
            // Passes CreateOptions itself rather than its result, with Value as the picker's
            // title.
            AlrivanServices.DialogPresenter.ShowActionPicker(this.Value, CreateOptions);
        }

        public async Task<ToolbarItem[]> CreateOptions()
        {
            var options = new List<ToolbarItem>
            {
                new ToolbarItem
                {
                    Text = ResourceName.Action_Map_It.ToLocalized(),
                    Command = new Command(
                        async () => {
                            try
                            {
                                await Map.OpenAsync(Placemark);
                            }
                            catch (Exception e)
                            {
                                // Errors from opening the map are reported through
                                // ActionExceptionHandler with a maps-specific message and are not
                                // rethrown.
                                ActionExceptionHandler.Handle(e, ResourceName.ErrMsg_cant_open_in_maps);
                            }
                        }
                    )
                },
                new ToolbarItem
                {
                    Text = ResourceName.Action_copy_to_clipboard.ToLocalized(),
                    Command = new Command(async () =>
                    {
                        await Clipboard.SetTextAsync(Value);
                        AlrivanServices.ToastProvider.ShowToast(ResourceName.Info_address_copy_to_clipboard.ToLocalized());
                    }
                    )
                },
            };

            // The Google Maps option is added only on iOS and only when the comgooglemaps scheme
            // can be opened; inserting at 0 places it first.
            if (Device.RuntimePlatform == Device.iOS && await Launcher.CanOpenAsync("comgooglemaps://"))
            {
                // Null becomes an empty query, and spaces encode as +, so "1 Main St" becomes
                // q=1+Main+St.
                var encodedAddress = WebUtility.UrlEncode(this.Value ?? string.Empty);
                options.Insert(0,
                    new ToolbarItem
                    {
                        Text = ResourceName.Action_open_in_google_maps.ToLocalized(),
                        Command = new Command(async () =>
                            {
                                try
                                {
                                    await Launcher.OpenAsync("comgooglemaps://?q=" + encodedAddress);
                                }
                                catch (Exception e)
                                {
                                    ActionExceptionHandler.Handle(e, ResourceName.ErrMsg_cant_open_in_google_maps);
                                }
                            }
                        )
                    }
                );
            }

            return options.ToArray();
        }

        protected override void OnValueChanged()
        {
            // Null, empty or whitespace-only values disable the view.
            IsEnabled = !string.IsNullOrWhiteSpace(Value);
        }
    }
}
