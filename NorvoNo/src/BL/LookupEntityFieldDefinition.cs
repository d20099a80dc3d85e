/*
 * Adds no members to FieldDefinition and only carries its own endpoint and parser attributes.
 */
#region

using System;
using NorvoNo.Glider;
using ProtoBuf;

#endregion

namespace NorvoNo.BL
{
    [Parser( AutoGenerateID = true )]
    [EndPoint( "LookupEntityFieldDefinitions" )]
    [Serializable]
    [ProtoContract]
    public class LookupEntityFieldDefinition : FieldDefinition
    {
    }
}
