/*
 * Base creation parameters holding a name; the parameterless constructor leaves the name null.
 */
namespace NorvoNo.Reference
{
	public class NewEntityParameters
	{
		public NewEntityParameters()
		{
		}

		public NewEntityParameters(string name)
		{
			this.Name = name;
		}

		public string Name { get; set; }
	}
}
