/*
 * A stored unit of background work that belongs to a batch, tracked by status, UTC timestamps,
 * retry counters and error details. Its parameters are kept as JSON together with the
 * assembly-qualified type name, so that Parameters can rebuild an object of the original type on
 * read. SetParameters writes both values together.
 */
using NorvoNo.BL.Contracts;
using Newtonsoft.Json;
using System;

namespace NorvoNo.Backgrounding
{
	public class BackgroundAction : IBusinessEntity
	{
		/// <summary>
		/// Both retry counters start at zero.
		/// </summary>
		public BackgroundAction ()
		{
			MaxNumberOfRetries = 0;
			CurrentNumberOfRetries = 0;
		}

		public long ID { get; set; }

		public long BatchID { get; set; }

		public BackgroundActionStatus Status { get; set; }

		public DateTime CreatedUTC { get; set; }

		public DateTime UpdatedUTC { get; set; }

		/// <summary>
		/// Deserializes again on every get. Type.GetType with throwOnError true throws if the
		/// stored type name cannot be resolved, and the getter returns null when either string is
		/// empty.
		/// </summary>
		public object Parameters {
			get {
				if (!string.IsNullOrEmpty (ParametersJson) && !string.IsNullOrEmpty(ParametersTypeName)) {
					var type = Type.GetType (ParametersTypeName, true);
					return JsonConvert.DeserializeObject (ParametersJson, type);
				} else {
					return null;
				}
			}
		}

		public string ParametersTypeName { get; set;}

		public void SetParameters<T>(T parameters)
		{
			ParametersJson = Serializer.ObjectToJson(parameters);
			// Stores the runtime type, not T, so a derived parameters object is read back as its
			// own class. parameters must not be null, because GetType is called on it.
			ParametersTypeName = parameters.GetType ().AssemblyQualifiedName;
		}
		
		public string ParametersJson { get; set; }

		public int MaxNumberOfRetries { get; set; }
		public int CurrentNumberOfRetries { get; set; }

		public bool NeedsNetwork{ get; set;}

		public string ErrorMessage { get; set; }
		public int ErrorCode { get; set; }

		public string ActionMethod { get; set; }
		public string Info { get; set; }

		public bool IsNextAttemptDelayed{ get; set;}
	}
}
