namespace NorvoNo
{
	/// <summary>
	/// Use this interface to request the SCHEDULE_EXACT_ALARM permission so the app can
	/// use the exact alarm service to schedule notifications at an exact time. This interface is
	/// specific to Android 12 (API level 31) and greater.
	/// </summary>
	public interface IRequestScheduleExactAlarm
	{
		/// <summary>
		/// Performs checks to determine if the user should be asked for specific permissions to schedule alarms.
		/// The user will be redirected to the Settings application
		/// via the standard intent ACTION_REQUEST_SCHEDULE_EXACT_ALARM in order to allow
		/// or deny access.
		/// </summary>
		/// <seealso cref="https://developer.android.com/about/versions/12/changes/schedule-exact-alarms"/>
		/// <seealso cref="https://developer.android.com/training/scheduling/alarms#exact"/>
		void Request();
	}
}
