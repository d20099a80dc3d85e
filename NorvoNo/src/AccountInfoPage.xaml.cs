/*
 * Builds a read-only account screen: the constructor adds a heading and one text row for each of
 * the user name, email and account or domain name from the stored user settings, then an API
 * heading with the endpoint row under it.
 */
using System.Collections.Generic;
using NorvoNo.SAL.Managers;
using Xamarin.Forms;

namespace NorvoNo
{
    public class AccountInfoPage : SettingsPageBase
    {
        public AccountInfoPage()
        {
            this.SetSafeAreas();

            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            Title = ResourceName.Title_AccountView.ToLocalized();

            AddInfoElement(ResourceName.Label_UserName, AlrivanServices.UserSettings.UserName);
            AddInfoElement(ResourceName.Label_EmailAddress, AlrivanServices.UserSettings.UserEmail);
            AddInfoElement(ResourceName.Label_AccountName, AlrivanServices.UserSettings.AccountInstanceOrDomainName);

            AddHeader(ResourceName.Label_API);
            AddInfoElement(null, OperatingEnvironment.APIEndpoint);
        }


        #region Helper Methods

        /// <summary>
        /// A null title skips the heading. Null data is shown as an empty row rather than passed on
        /// as null.
        /// </summary>
        void AddInfoElement(ResourceName? title, string data)
        {
            if (title != null)
            {
                AddHeader(title.Value);
            }

            var element = CreateTextGroupElement(new List<string> { data ?? string.Empty }, null);
            AddElement(element);
        }

        #endregion
    }
}
