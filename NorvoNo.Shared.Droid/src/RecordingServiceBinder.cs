/*
 * An IServiceConnection that binds to AudioRecordingService. When the service connects, it
 * extracts the service from the LocalBinder and passes it, together with itself, to a callback, so
 * the receiver can later unbind with the same connection object. Disconnects are ignored.
 */
using System;
using Android.Content;
using Android.OS;

namespace NorvoNo.Shared.Droid
{
    public class RecordingServiceBinder : Java.Lang.Object, IServiceConnection
    {
        public delegate void ServiceConnectedDelegate(AudioRecordingService service, IServiceConnection connection);
        private ServiceConnectedDelegate onServiceConnected;

        public RecordingServiceBinder(ServiceConnectedDelegate onServiceConnected)
        {
            this.onServiceConnected = onServiceConnected;
        }

        public void OnServiceConnected(ComponentName name, IBinder binder)
        {
            // The binder is cast to the service's LocalBinder.
            var audioBinder = binder as AudioRecordingService.LocalBinder;
            var service = audioBinder.Service;
            this.onServiceConnected(service, this);
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            
        }

        public void Bind(Context context)
        {
            // AutoCreate starts the service if it is not running, so binding alone can bring it
            // up.
            context.BindService(new Intent(context, typeof(AudioRecordingService)), this, Android.Content.Bind.AutoCreate);
        }
    }
}
