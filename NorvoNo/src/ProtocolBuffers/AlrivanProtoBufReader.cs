/*
 * Wraps a protobuf-net ProtoReader with typed read helpers for hand-written deserializers. Each
 * method reads from the reader's current position, so the caller must already have read the header
 * of the field being decoded. The list readers read one value and then look for further headers
 * with the same field number. The numeric list readers also accept packed encoding, where all
 * values sit in one length-delimited block. Nested messages are read between StartSubItem and
 * EndSubItem by a delegate that decodes the message body.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace NorvoNo.ProtocolBuffers
{
    public class AlrivanProtoBufReader
    {
        private ProtoReader protoReader;

        public AlrivanProtoBufReader(ProtoReader protoReader)
        {
            this.protoReader = protoReader;
        }

        /// <summary>
        /// Always yields at least one item, because the header is already read. TryReadFieldHeader
        /// moves on only when the next field number matches. For example, fields 3, 3, 3, 5 give
        /// three items and leave the reader before field 5.
        /// </summary>
        public List<T> ReadList<T>(ProtoBufMasterReadDelegate readDelegate) where T : class, new()
        {
            var result = new List<T>();
            var fieldNumber = protoReader.FieldNumber;
            do
            {
                result.Add(Read<T>(readDelegate));
            } while (protoReader.TryReadFieldHeader(fieldNumber));
            return result;
        }

        /// <summary>
        /// The token from StartSubItem must go to EndSubItem, and the delegate must consume the
        /// body. The cast throws if the delegate returns another type.
        /// </summary>
        public T Read<T>(ProtoBufMasterReadDelegate readDelegate) where T : class, new()
        {
            var subItemToken = ProtoReader.StartSubItem(protoReader);
            var result = (T) readDelegate.Invoke(protoReader);
            ProtoReader.EndSubItem(subItemToken, protoReader);
            return result;
        }

        public List<long> ReadListLong()
        {
            var result = new List<long>();
            // WireType.String marks a length-delimited block, meaning packed values. For example,
            // packed [1, 2, 3] arrives as one header followed by three varints.
            if (protoReader.WireType != WireType.String)
            {
                var fieldNumber = protoReader.FieldNumber;
                do
                {
                    result.Add(protoReader.ReadInt64());
                } while (protoReader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                var subItemToken = ProtoReader.StartSubItem(protoReader);
                // HasSubValue sets the wire type to Variant for each read and returns false at the
                // end of the block.
                while (ProtoReader.HasSubValue(WireType.Variant, protoReader))
                {
                    result.Add(protoReader.ReadInt64());
                }
                ProtoReader.EndSubItem(subItemToken, protoReader);
            }
            return result;
        }

        public List<int> ReadListInt()
        {
            var result = new List<int>();
            if (protoReader.WireType != WireType.String)
            {
                var fieldNumber = protoReader.FieldNumber;
                do
                {
                    result.Add(protoReader.ReadInt32());
                } while (protoReader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                var subItemToken = ProtoReader.StartSubItem(protoReader);
                while (ProtoReader.HasSubValue(WireType.Variant, protoReader))
                {
                    result.Add(protoReader.ReadInt32());
                }
                ProtoReader.EndSubItem(subItemToken, protoReader);
            }
            return result;
        }

        /// <summary>
        /// Strings are length-delimited and cannot be packed, so only the repeated-field form is
        /// handled.
        /// </summary>
        public List<string> ReadListText()
        {
            var result = new List<string>();
            var fieldNumber = protoReader.FieldNumber;
            do
            {
                result.Add(protoReader.ReadString());
            } while (protoReader.TryReadFieldHeader(fieldNumber));
            return result;
        }

        public string ReadValueText() => protoReader.ReadString();

        public bool ReadValueBoolean() => protoReader.ReadBoolean();

        /// <summary>
        /// The nullable variants wrap the value they read and never return null themselves.
        /// </summary>
        public bool? ReadValueBooleanNullable() => protoReader.ReadBoolean();

        public long ReadValueLong() => protoReader.ReadInt64();

        public long? ReadValueLongNullable() => protoReader.ReadInt64();

        public double ReadValueDouble() => protoReader.ReadDouble();

        /// <summary>
        /// BclHelpers reads decimals in protobuf-net's own decimal layout, which is a nested
        /// sub-message rather than a single primitive.
        /// </summary>
        public decimal ReadValueDecimal() => BclHelpers.ReadDecimal(protoReader);

        public double? ReadValueDoubleNullable() => protoReader.ReadDouble();

        public DateTime ReadValueDate() => BclHelpers.ReadDateTime(protoReader);

        public DateTime? ReadValueDateNullable() => BclHelpers.ReadDateTime(protoReader);

        public Guid ReadValueGuid() => BclHelpers.ReadGuid(protoReader);

        public Guid? ReadValueGuidNullable() => BclHelpers.ReadGuid(protoReader);

        public short ReadValueShort() => protoReader.ReadInt16();

        public short? ReadValueShortNullable() => protoReader.ReadInt16();

        public int ReadValueInt() => protoReader.ReadInt32();

        public int? ReadValueIntNullable() => protoReader.ReadInt32();

        public decimal? ReadValueDecimalNullable() => BclHelpers.ReadDecimal(protoReader);
    }
}
