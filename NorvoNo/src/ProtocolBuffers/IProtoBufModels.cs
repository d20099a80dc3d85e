/*
 * Delegate signatures for protobuf-net: master read returns an object, master write emits one, and
 * ReadObject fills a given item.
 */
using System;
using NorvoNo.Core;
using ProtoBuf;

namespace NorvoNo.ProtocolBuffers
{
    public delegate object ProtoBufMasterReadDelegate(ProtoReader protoReader);
    public delegate void ProtoBufMasterWriteDelegate(Object obj, ProtoWriter protoWriter);
    public delegate void ProtoBufReadObjectDelegate<T>(AlrivanProtoBufReader reader, T item); 
}
