/*
 * A named saved view that a list screen can select, with an id and a flag that marks the default
 * view.
 */
#region

using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    [ProtoContract]
    public class FilterView
    {
        [ProtoMember(1)]
        public string VIEW_ID { get; set; }

        [ProtoMember(2)]
        public string NAME { get; set; }

        [ProtoMember(3)]
        public bool IS_DEFAULT { get; set; }

        public override string ToString() {
            return NAME;
        }
    }
}
