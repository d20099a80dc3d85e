/*
 * Creation parameters for a contact: the inherited name plus an email address.
 */
namespace NorvoNo.Reference
{
	public class NewContactParameters : NewEntityParameters
	{
		public string EmailAddress { get; set; }
	}
}
