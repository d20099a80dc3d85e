/*
 * Serializable bundle of values a macro carries: subject, status, public and private comment text,
 * and file attachments. None of these are validated, and any may be null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace NorvoNo.BL
{
    [Serializable]
    [ProtoContract]
    public class MacroFields
    {
        [ProtoMember( 1 )]
        public string SUBJECT { get; set; }

        [ProtoMember( 2 )]
        public string STATUS { get; set; }

        [ProtoMember( 3 )]
        public string PUBLIC_COMMENT { get; set; }

        [ProtoMember( 4 )]
        public string PRIVATE_COMMENT { get; set; }

        [ProtoMember( 5 )]
        public List<FileAttachment> FILE_ATTACHMENTS { get; set; }
    }
}
