/*
 * Holds whether a login sync succeeded and its error code, which HasTrialExpired checks.
 */
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NorvoNo
{
    public class LoginSyncResult
    {
		public bool Success { get; set; }
		public string ErrorCode { get; set; }
        public bool HasTrialExpired => ErrorCode.HasTrialExpired();
    }
}
