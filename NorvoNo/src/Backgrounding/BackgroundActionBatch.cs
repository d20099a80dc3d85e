/*
 * Groups background actions under one record with a priority, completion flags, progress and a
 * display context stored as JSON.
 */
using NorvoNo.BL.Contracts;
using Newtonsoft.Json;

namespace NorvoNo.Backgrounding
{
	public class BackgroundActionBatch : IBusinessEntity
	{
		/// <summary>
		/// Sync batches get the value 1 and UI batches the largest int.
		/// </summary>
		public const int Priority_Sync = 1;
		public const int Priority_UI = int.MaxValue;


		public BackgroundActionBatch ()
		{
		}

		public long ID { get; set; }

		/// <summary>
		/// Each get deserializes a new copy, so changing a field on the returned object leaves
		/// ContextJson as it was; assign the whole context back to store a change. Setting null
		/// stores "null", which reads back as null.
		/// </summary>
		public BackgroundActionContext Context {
			get {
				if (!string.IsNullOrEmpty (ContextJson)) {
					return JsonConvert.DeserializeObject<BackgroundActionContext> (ContextJson);
				}
				return null;
			}
			set {
				ContextJson = JsonConvert.SerializeObject (value);
			}
		}

		public string ContextJson { get; set; }

		public int Priority { get; set; }

		public bool RemoveWhenCompleted { get; set; }

		public bool IsCompleted { get; set; }

		public int Kind { get; set;}

		public float? Progress { get; set;}
	}
}
