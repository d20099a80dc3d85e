/*
 * Keeps ToggleState values per object and section in a static dictionary that is loaded lazily
 * from AlrivanServices.Settings under one key on the first Put or Get. Each Put writes the whole
 * dictionary back and raises a flag that CheckWasChanged reads and clears.
 */
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo.Utility
{
    public static class ToggleStateManager
    {
        private static Dictionary<string, ToggleState> toggleStates;
        static readonly string ToggleStateKey = "__ToggleStateManager";
        static bool wasChanged = false;

        public static void Put(string objectName, string sectionName, ToggleState toggleState)
        {
            if (toggleStates == null)
            {
                toggleStates = AlrivanServices.Settings.GetAsObject(ToggleStateKey, new Dictionary<string, ToggleState>());
            }
            toggleStates[GetKey(objectName, sectionName)] = toggleState;
            AlrivanServices.Settings.PutAndSaveObject(ToggleStateKey, toggleStates, true, true);
            wasChanged = true;
        }

        public static ToggleState Get(string objectName, string sectionName)
        {
            if (toggleStates == null)
            {
                toggleStates = AlrivanServices.Settings.GetAsObject(ToggleStateKey, new Dictionary<string, ToggleState>());
            }
            ToggleState restored;
            // A missing key leaves restored at the default ToggleState value.
            toggleStates.TryGetValue(GetKey(objectName, sectionName), out restored);
            return restored;
        }

        static string GetKey(string objectName, string sectionName)
        {
            // e.g. objectName "List" and sectionName "Filters" give "_List_Filters".
            return "_" + objectName + "_" + sectionName;
        }

        /// <summary>
        /// Checks if the state was changed. Can be used from other non-UI threads
        /// to decide if it's time to update UI.
        /// </summary>
        public static bool CheckWasChanged()
        {
            var ret = wasChanged;
            // Reset on read, so two calls after one Put report true, then false.
            wasChanged = false;
            return ret;
        }
    }
}
