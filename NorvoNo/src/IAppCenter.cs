/*
 * Telemetry contract: initialize, then track named events with properties given as a dictionary or
 * as a single key and value.
 */
using System.Collections.Generic;

namespace NorvoNo
{
    public interface IAppCenter
    {
        void Initialize();

        void TrackEvent(string name, IDictionary<string, string> properties = null);

        void TrackEvent(string name, string key, string value);
    }
}
