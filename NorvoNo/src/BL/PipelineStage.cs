#region Namespaces

using System;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    /// <summary>
    /// Business Entity Type: Pipeline Stage
    /// </summary>
    [Serializable]
    [ProtoContract]
    [EndPoint("PipelineStages")]
    public class PipelineStage : BusinessEntityBase, IOwnable, IEntityId
    {
        #region Managed Properties

        /// <summary>
        /// The owning pipeline. The key is STAGE_ID, not this field.
        /// </summary>
        [ProtoMember(1)]
        public long PIPELINE_ID { get; set; }

        /// <summary>
        /// Field 2 is the key even though it comes after PIPELINE_ID on the wire.
        /// </summary>
        [ProtoMember(2)]
        [MasterKey]
        public long STAGE_ID { get; set; }

        /// <summary>
        /// Name of this Pipeline Stage.
        /// </summary>
        [ProtoMember(3)]
        public string STAGE_NAME { get; set; }

        /// <summary>
        /// The stage order for the stage on the owning Pipeline.
        /// </summary>
        [ProtoMember(4)]
        public int STAGE_ORDER { get; set; }

        /// <summary>
        /// Nullable; null means no activity set for the stage.
        /// </summary>
        [ProtoMember(5)]
        public long? ACTIVITYSET_ID { get; set; }

        /// <summary>
        /// User ID of the User who owns the pipeline stage.
        /// </summary>
        [ProtoMember(6)]
        public int OWNER_USER_ID { get; set; }
        #endregion

        #region Implementation of IEntityId

        /// <summary>
        /// Maps to STAGE_ID, not PIPELINE_ID.
        /// </summary>
        public long EntityId { get { return STAGE_ID; } set { STAGE_ID = value; } }

        #endregion

        #region Method Overrides

        /// <summary>
        /// Easy way to see the Pipeline Stage's Name.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Null when the name is unset.
            return STAGE_NAME;
        }

        #endregion
    }
}
