/*
 * Describes one test by namespace, class and test name, plus an ignore flag. Only these four plain
 * properties are serialized to JSON; the two computed ones are skipped.
 */
using Newtonsoft.Json;

namespace NorvoNo.Reference
{
	public class CoreTestTypeInfo
	{
		public string Namespace { get; set; }
		public string ClassName { get; set; }
		public string TestName { get; set; }
		public bool Ignore { get; set; }

		[JsonIgnore]
		public bool IsComplete
		{
			get
			{
				return !string.IsNullOrWhiteSpace(this.Namespace) && !string.IsNullOrWhiteSpace(this.ClassName) && !string.IsNullOrWhiteSpace(this.TestName);
			}
		}

		[JsonIgnore]
		public string FullyQualifiedClassName
		{
			get
			{
				if (this.IsComplete)
				{
					return this.Namespace + "." + this.ClassName;
				}
				else
				{
					return null;
				}
			}
		}

		public override string ToString()
		{
			// Unlike FullyQualifiedClassName, this joins the parts without checking them, so
			// missing parts leave bare dots, e.g. ".Cls.Run".
			return this.Namespace + "." + this.ClassName + "." + this.TestName;
		}
	}
}
