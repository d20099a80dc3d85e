/*
 * Exposes one static boolean method of the Java class com/scottyab/rootbeer/util/Utils to managed
 * code as the read-only property IsSelinuxFlagInEnabled. The class is sealed and cannot be created
 * from outside this assembly.
 */
using System;
using Android.Runtime;
using Java.Interop;

// Metadata.xml XPath class reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='Utils']"
namespace Com.Scottyab.Rootbeer.Util
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='Utils']"
	[global::Android.Runtime.Register ("com/scottyab/rootbeer/util/Utils", DoNotGenerateAcw=true)]
	public sealed class Utils : global::Java.Lang.Object
	{
		/// <summary>
		/// Shared per-class table that caches the Java class reference and the method ID for the
		/// key used below.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/scottyab/rootbeer/util/Utils", typeof (Utils));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only wraps an existing Java reference; ownership follows transfer.
		/// </summary>
		internal Utils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='Utils']/method[@name='isSelinuxFlagInEnabled' and count(parameter)=0]"
		public static unsafe bool IsSelinuxFlagInEnabled {
			[Register ("isSelinuxFlagInEnabled", "()Z", "GetIsSelinuxFlagInEnabledHandler")]
			get {
				// Each read makes a new JNI static call and returns the Java boolean with no
				// caching, so repeated reads always ask Java again.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isSelinuxFlagInEnabled.()Z", null);
				return __rm;
			}
		}
	}
}
