/*
 * Abstract Android application base that passes the Java reference and JNI handle ownership
 * straight to Application.
 */
using Android.App;
using Android.Runtime;

namespace NorvoNo.Shared.Droid
{
    public abstract class BaseApplication : Application
    {
        public BaseApplication(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static void LocaleChanged()
        {
        }
    }
}
