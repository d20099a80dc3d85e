/*
 * Describes one pipeline stage with its ids, name, label, activity set, activity count and close
 * flag.
 */
namespace NorvoNo
{
    public class PipelineStageDetailViewModel
    {
        public long ParentId { get; set; }

        public long PipelineId { get; set; }

        public string StageName { get; set; }
        /// <summary>
        /// A count of 0 or less shows the bare name; for example, "Won" with 3 activities becomes
        /// "Won (3)".
        /// </summary>
        public string StageNameWithActivitiesCount => ActivitiesCount <= 0 ? StageName : $"{StageName} ({ActivitiesCount})";

        public string StageLabel { get; set; }
        public long StageId { get; set; }

        public long? ActivitySetId { get; set; }

        public int ActivitiesCount { get; set; }

        public bool IsClose { get; set; }

        /// <summary>
        /// Text conversion yields StageLabel, not StageName.
        /// </summary>
        public override string ToString()
        {
            return StageLabel;
        }

    }
}
