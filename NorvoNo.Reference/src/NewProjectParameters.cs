/*
 * Project creation parameters: the inherited name plus optional pipeline and stage ids.
 */
namespace NorvoNo.Reference
{
	public class NewProjectParameters : NewEntityParameters
	{
		public long? PipelineId { get; set; }
		public long? StageId { get; set; }
	}
}
