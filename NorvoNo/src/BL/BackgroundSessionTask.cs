/*
 * Business entity describing a background task. Its Kind and parameters are stored as JSON
 * together with the parameter type's assembly-qualified name. Completion and error delegate names
 * are kept as strings. SetParameters writes the JSON and type name, and Parameters rebuilds a
 * fresh object from them on every read.
 */
using NorvoNo.BL.Contracts;
using Newtonsoft.Json;
using System;


namespace NorvoNo.BL
{
    public class BackgroundSessionTask : IBusinessEntity
    {
        public BackgroundSessionTask()
        {
        }

        public long ID { get; set; }

        public BackgroundSessionTaskKind Kind { get; set; }

        /// <summary>
        /// Returns null unless both JSON and type name are present.
        /// </summary>
        public object Parameters
        {
            get
            {
                object parameters = null;
                if (!string.IsNullOrEmpty(ParametersJson) && !string.IsNullOrEmpty(ParametersTypeName))
                {
                    // The true argument makes an unresolvable type name throw instead of returning
                    // null.
                    Type type = Type.GetType(ParametersTypeName, true);
                    parameters = JsonConvert.DeserializeObject(ParametersJson, type);
                }
                return parameters;
            }
        }

        public string ParametersTypeName { get; set; }

        /// <summary>
        /// Records the runtime type rather than T, so a derived instance comes back as the derived
        /// type. The argument must be non-null, since GetType is called on it.
        /// </summary>
        public void SetParameters<T>(T parameters)
        {
            ParametersJson = JsonConvert.SerializeObject(parameters);
            ParametersTypeName = parameters.GetType().AssemblyQualifiedName;
        }
        public string ParametersJson { get; set; }

        public string CompletionDelegateFullName { get; set; }

        public string ErrorDelegateFullName { get; set; }
    }
}
