/*
 * Two optional ids, each null until set: a pipeline and its first stage.
 */
namespace NorvoNo.Reference
{
	public class KnownIds
	{
		public long? NotConfigurablePipeline { get; set; }
		public long? FirstStageOfNotConfigurablePipeline { get; set; }
	}
}
