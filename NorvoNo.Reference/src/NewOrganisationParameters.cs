/*
 * Organisation creation parameters: the inherited name plus an email domain.
 */
namespace NorvoNo.Reference
{
	public class NewOrganisationParameters : NewEntityParameters
	{
		public string EmailDomain { get; set; }
	}
}
