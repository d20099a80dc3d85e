/*
 * Creation parameters for an email: sender, recipients, copy recipients and a flag allowing email
 * links.
 */
namespace NorvoNo.Reference
{
	public class NewEmailParameters : NewEntityParameters
	{
		public string EmailFrom { get; set; }
		public string EmailTo { get; set; }
		public string EmailCc { get; set; }

		public bool AllowEmailLinks { get; set; }
	}
}
