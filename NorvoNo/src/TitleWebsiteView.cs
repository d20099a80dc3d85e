/*
 * A website row that, when tapped, shows an action picker headed by the URL; the picker's options
 * are built only when it opens. Copy always appears, and an open action is inserted above it.
 * Without AppLinkInfo, Open uses Launcher and appears only if the system reports that it can open
 * the URL. With AppLinkInfo, a deep-link entry is added when that link can be launched, and the
 * browser entry is then labelled as opening in the mobile browser. The row disables itself while
 * its value is blank.
 */
using CSharpForMarkup;
using System;
using System.Linq;
using NorvoNo.Reference;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace NorvoNo
{
	public class TitleWebsiteView : TitleValueImageView
	{
		public TitleWebsiteView()
		{
			this.Tap(new Xamarin.Forms.Command(OnTapped));
		}

		void OnTapped()
		{
			// The option builder is passed as a delegate, so the options reflect Value and
			// AppLinkInfo at the moment of the tap.
			AlrivanServices.DialogPresenter.ShowActionPicker(this.Value, CreateOptions);
		}

		async Task<ToolbarItem[]> CreateOptions()
		{
			var options = new List<ToolbarItem>()
			{
				new ToolbarItem {
					Text = ResourceName.Action_Copy.ToLocalized(),
					Command = new Command(async () =>
					{
                        await Clipboard.SetTextAsync(Value);
                        AlrivanServices.ToastProvider.ShowToast(ResourceName.Common_CopyClipboardSuccess.ToLocalized());
                    })
				}
			};

			// The scheme is added so that Launcher and Browser get an absolute URI; a null Value
			// leaves url null.
			var url = this.Value?.AddUriSchemeIfNotExists();

			if (AppLinkInfo == null)
            {
                // Any exception from the checks is swallowed, which leaves only Copy (or only the
                // browser entry in the branch below).
                try
                {
                    if (await Launcher.CanOpenAsync(url))
                    {
                        // Inserting at index 0 puts Open above Copy.
                        options.Insert(0, new ToolbarItem
                        {
                            Text = ResourceName.Action_Open.ToLocalized(),
                            Command = new Command(async () =>
                            {
                                await Launcher.OpenAsync(url);
                            })
                        });

                    }
                }

                catch (Exception)
                {
                }
			}

            else
            {
                // Chooses the browser entry's label below.
                bool hasOpenInApp = false;

                try
                {
                    if (await Launcher.CanOpenAsync(AppLinkInfo.DeepLinkUrl))
                    {
                        options.Insert(0, new ToolbarItem
                        {
                            Text = AppLinkInfo.OpenInAppPrompt.ToLocalized(),
                            Command = new Command(async () =>
                            {
                                await Launcher.OpenAsync(AppLinkInfo.DeepLinkUrl);
                            })
                        });

                        hasOpenInApp = true;
                    }
                }
                catch (Exception)
                {
                }

                if (hasOpenInApp)
                {
                    // Inserting after the deep link yields the order: mobile browser, open in app,
                    // copy.
                    options.Insert(0, new ToolbarItem
                    {
                        Text = ResourceName.Action_OpenInMobileBrowser.ToLocalized(),
                        Command = new Command(async () =>
                        {
                            await Browser.OpenAsync(url);
                        })
                    });
                }
                else
                {
                    options.Insert(0, new ToolbarItem
                    {
                        Text = ResourceName.Action_Open.ToLocalized(),
                        Command = new Command(async () =>
                        {
                            await Browser.OpenAsync(url);
                        })
                    });
                }
            }

			return options.ToArray();
		}

		protected override void OnValueChanged()
		{
			// A disabled view does not fire its tap gesture, so a blank row never opens the
			// picker.
			base.IsEnabled = !string.IsNullOrWhiteSpace(this.Value);

		}

		/// <summary>
		/// Read when the picker opens, so it can be set at any time before the tap.
		/// </summary>
		public AppLinkInfo AppLinkInfo { get; set; }
	}
}
