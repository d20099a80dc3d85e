/*
 * Holds one timestamped email event with its location, browser and operating system, URL and any
 * error text.
 */
using System;

namespace NorvoNo.BL
{
    [Serializable]
    public class EmailEvent
    {
        public DateTime EVENT_TIME_STAMP { get; set; }

        public string LOCATION { get; set; }

        public string BROWSER_OS { get; set; }

        public string URL { get; set; }

        public string ERROR { get; set; }

    }
}
