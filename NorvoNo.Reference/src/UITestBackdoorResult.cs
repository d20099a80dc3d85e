/*
 * Carries a backdoor call's outcome as either result text or an exception. The parameterless
 * constructor sets placeholder text, while the exception constructor leaves Result null. ToJSON
 * serializes both properties but skips ExceptionThrown.
 */
using System;
using Newtonsoft.Json;

namespace NorvoNo.Reference
{
	public class UITestBackdoorResult
	{
		public UITestBackdoorResult()
		{
			this.Result = "No result for this backdoor";
		}

		public UITestBackdoorResult(Exception exception)
		{
			this.Exception = exception;
		}

		public UITestBackdoorResult(string result)
		{
			this.Result = result;
		}

		public Exception Exception { get; set; }
		public string Result { get; set; }

		[JsonIgnore]
		public bool ExceptionThrown
		{
			get
			{
				return this.Exception != null;
			}
		}

		public string ToJSON()
		{
			return JsonConvert.SerializeObject(this);
		}
	}
}
