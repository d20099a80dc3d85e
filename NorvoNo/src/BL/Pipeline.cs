#region Namespaces

using System;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    /// <summary>
    /// Business Entity Type: Pipeline
    /// </summary>
    [Serializable]
    [ProtoContract]
    [EndPoint("Pipelines")]
    public class Pipeline : BusinessEntityBase, IOwnable, IEntityId
    {
        #region Managed Properties

        /// <summary>
        /// Master key; EntityId maps to it. EntityId has no JsonIgnore here, unlike the
        /// organisation models, so it is also serialized.
        /// </summary>
        [ProtoMember(1)]
        [MasterKey]
        public long PIPELINE_ID { get; set; }

        /// <summary>
        /// Pipeline Name
        /// </summary>
        [ProtoMember(2)]
        public string PIPELINE_NAME { get; set; }

        /// <summary>
        /// Whether this pipeline is used for Opportunities.
        /// </summary>
        [ProtoMember(3)]
        public bool FOR_OPPORTUNITIES { get; set; }

        /// <summary>
        /// Kept separate from FOR_OPPORTUNITIES, so one pipeline can serve both.
        /// </summary>
        [ProtoMember(4)]
        public bool FOR_PROJECTS { get; set; }

        /// <summary>
        /// User ID of the User who owns the pipeline.
        /// </summary>
        [ProtoMember(5)]
        public int OWNER_USER_ID { get; set; }

        #endregion

        #region Implementation of IEntityId

        /// <summary>
        /// Not JSON-ignored, since this type has no JsonObject opt-out attributes.
        /// </summary>
        public long EntityId { get { return PIPELINE_ID; } set { PIPELINE_ID = value; } }

        #endregion

        #region Method Overrides

        /// <summary>
        /// Easy way to see the Pipeline's Name.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Null when the name is unset.
            return PIPELINE_NAME;
        }

        #endregion
    }
}
