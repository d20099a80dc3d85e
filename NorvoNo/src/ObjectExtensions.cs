/*
 * Serialization helpers: a test for serializable objects, and a deep copy made by writing an
 * object with DataContractSerializer and reading it back.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace NorvoNo
{
    /// <summary>
    /// From http://stackoverflow.com/questions/595292/generic-deep-copy-in-net-4-0-using-reflection-and-expression-trees
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Reads the runtime type, so a null obj throws. An object counts as serializable if it
        /// implements ISerializable or its type carries [Serializable].
        /// </summary>
        public static bool IsSerializable(this object obj)
        {
            var objType = obj.GetType();
            return obj is ISerializable || Attribute.IsDefined(objType, typeof(SerializableAttribute));
        }

        public static T Clone<T>(this T source)
        {
            // Checks Type.IsSerializable on the static type T rather than calling the extension
            // above. Because this runs before the null check, a null of a non-serializable T still
            // throws.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }

            // Don't serialize a null object, simply return the default for that object
            if (ReferenceEquals(source, null))
            {
                return default(T);
            }

            // Serializing by the runtime type copies derived members, and PreserveObjectReferences
            // keeps shared references and cycles intact in the copy.
            var serializer = new DataContractSerializer(source.GetType(), new DataContractSerializerSettings { PreserveObjectReferences = true });
            using (Stream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, source);
                // Rewinding is needed because WriteObject leaves the stream positioned at its end.
                stream.Seek(0, SeekOrigin.Begin);
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
