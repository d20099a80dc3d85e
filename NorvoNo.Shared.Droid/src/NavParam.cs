/// <summary>
/// adding navigation key here to development merging easily, not much difference in using string or constant. 
/// Later this constant can be used in the app as well accordingly to the usage				
/// 		
/// </summary>
namespace NorvoNo.Shared.Droid
{
    public class NavParam
    {
        /// <summary>
        /// Navigation extra key for the action type.
        /// </summary>
        public const string ActionType = "ACTION_TYPE";



    }
}
