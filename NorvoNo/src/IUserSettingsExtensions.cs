/*
 * Helpers on UserSettingsViewModel for user-facing text: the preferred contact name order,
 * localized messages for external login status codes, and a localized "me" label when a given user
 * id is the current user's.
 */
using System;

using NorvoNo.BL;
using NorvoNo.Reference;
using NorvoNo.SAL;
using NorvoNo.ViewModels;
using Newtonsoft.Json;

namespace NorvoNo {
    public static class IUserSettingsExtensions {
        /// <summary>
        /// Starts at FirstLast and keeps it when there is no user; if CONTACT_ORDER fails to parse,
        /// Enum.TryParse overwrites order with the enum's zero value instead.
        /// </summary>
        public static ContactOrder GetContactSortOrder(this UserSettingsViewModel userSettings) {
            ContactOrder order = ContactOrder.FirstLast;
            if (userSettings.User != null) {
                Enum.TryParse(userSettings.User.CONTACT_ORDER, out order);
            }
            return order;
        }

        /// <summary>
        /// Get a user friendly message explaining why the external login attempt
        /// did not produce the expected access_token.
        /// </summary>
        /// <param name="status">The untranslated status result as returned by the API.</param>
        /// <param name="data">If there is the need to name an account or domain in a message.</param>
        public static string GetExternalAuthErrorMessage(this UserSettingsViewModel userSettings, string status, string data) {
            string message = string.Empty;

            // Statuses match exactly and case-sensitively; a null or unlisted status gets the
            // generic unsuccessful-login message. data fills the placeholder only in the
            // account-not-found, invalid-email and not-found messages.
            switch (status) {
                case "account_deleted":
                    message = ResourceName.LoginPage_Deleted.ToLocalized();
                    break;
                case "google_apps_account_not_found":
                    message = string.Format(ResourceName.LoginPage_GoogleAppsAccountNotFound.ToLocalized(), data);
                    break;
                case "google_apps_invalid_email":
                    message = string.Format(ResourceName.LoginPage_GoogleAppsInvalidEmail.ToLocalized(), data);
                    break;
                // Disabled and missing logins share one message.
                case "login_disabled":
                case "login_not_found":
                    message = string.Format(ResourceName.LoginPage_NotFound.ToLocalized(), data);
                    break;

                default:
                    message = ResourceName.LoginPage_LoginUnsuccessful.ToLocalized();
                    break;
            }

            return message;
        }

        /// <summary>
        /// Uses lifted int? equality: a null compareUserId matches only a null UserID; otherwise
        /// the values must be equal.
        /// </summary>
        public static string UserNameOrMe(this UserSettingsViewModel userSettings, int? compareUserId, string compareUsername) {
            if (compareUserId == userSettings.UserID) {
                return ResourceName.Common_Me.ToLocalized();
            }
            else {
                return compareUsername;
            }
        }

        /// <summary>
        /// Wraps the id as int? so both overloads share one comparison.
        /// </summary>
        public static string UserNameOrMe(this UserSettingsViewModel userSettings, int compareUserId, string compareUsername) {
            return userSettings.UserNameOrMe(new int?(compareUserId), compareUsername);
        }
    }
}
