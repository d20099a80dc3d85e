/*
 * Opportunity creation parameters: the name plus optional responsible user, pipeline and stage
 * ids.
 */
namespace NorvoNo.Reference
{
	public class NewOpportunityParameters : NewEntityParameters
	{
		public int? ResponsibleUserId { get; set; }
		public long? PipelineId { get; set; }
		public long? StageId { get; set; }
	}
}
