/*
 * Exposes the static members of the Java class com/scottyab/rootbeer/util/QLog to managed code.
 * The class has no public constructor, and every member is static. The integer constants run from
 * None = 0 up to All = 5, and LoggingLevel reads and writes the Java static int field
 * LOGGING_LEVEL directly. Each Is…Loggable property and each log method makes one JNI static call
 * through the shared _members table. A null argument is passed to Java as a null reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

// Metadata.xml XPath class reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']"
namespace Com.Scottyab.Rootbeer.Util
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']"
	[global::Android.Runtime.Register ("com/scottyab/rootbeer/util/QLog", DoNotGenerateAcw=true)]
	public sealed class QLog : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/field[@name='ALL']"
		[Register ("ALL")]
		public const int All = 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/field[@name='ERRORS_ONLY']"
		[Register ("ERRORS_ONLY")]
		public const int ErrorsOnly = 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/field[@name='ERRORS_WARNINGS']"
		[Register ("ERRORS_WARNINGS")]
		public const int ErrorsWarnings = 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/field[@name='ERRORS_WARNINGS_INFO']"
		[Register ("ERRORS_WARNINGS_INFO")]
		public const int ErrorsWarningsInfo = 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/field[@name='ERRORS_WARNINGS_INFO_DEBUG']"
		[Register ("ERRORS_WARNINGS_INFO_DEBUG")]
		public const int ErrorsWarningsInfoDebug = 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/field[@name='NONE']"
		[Register ("NONE")]
		public const int None = 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/field[@name='LOGGING_LEVEL']"
		[Register ("LOGGING_LEVEL")]
		public static int LoggingLevel {
			get {
				// Each read fetches the current value of the Java field; there is no managed copy,
				// so a change made from Java is visible at once. "LOGGING_LEVEL.I" names the field
				// and its JNI int type.
				int __ret = _members.StaticFields.GetInt32Value ("LOGGING_LEVEL.I");
				return __ret;
			}
			set {
				// The value is written into the Java field with no range check on the managed
				// side. For example, setting it to QLog.ErrorsOnly stores 1, and setting it to 7
				// stores 7 as well.
				_members.StaticFields.SetValue ("LOGGING_LEVEL.I", value);
			}
		}

		/// <summary>
		/// One table shared by all static members here; field and method IDs are cached under the
		/// "name.signature" keys below.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/scottyab/rootbeer/util/QLog", typeof (QLog));

		/// <summary>
		/// JNI handle of the Java class, taken from the shared table on each access.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared static table for instance-level binding lookups.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This property and ThresholdType report this class's Java class and managed type to the
		/// binding base class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so managed code outside this assembly cannot create one; it only wraps an
		/// existing Java reference, owned as transfer says.
		/// </summary>
		internal QLog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/method[@name='isDLoggable' and count(parameter)=0]"
		public static unsafe bool IsDLoggable {
			[Register ("isDLoggable", "()Z", "GetIsDLoggableHandler")]
			get {
				// A fresh JNI static call on every get, with no cached result; the answer is
				// decided entirely by the Java method.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isDLoggable.()Z", null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/method[@name='isELoggable' and count(parameter)=0]"
		public static unsafe bool IsELoggable {
			[Register ("isELoggable", "()Z", "GetIsELoggableHandler")]
			get {
				// Same pattern as IsDLoggable: one static boolean call on each read.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isELoggable.()Z", null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/method[@name='isILoggable' and count(parameter)=0]"
		public static unsafe bool IsILoggable {
			[Register ("isILoggable", "()Z", "GetIsILoggableHandler")]
			get {
				// Calls Java on each read, so a change to LoggingLevel between two reads can give
				// different results.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isILoggable.()Z", null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/method[@name='isVLoggable' and count(parameter)=0]"
		public static unsafe bool IsVLoggable {
			[Register ("isVLoggable", "()Z", "GetIsVLoggableHandler")]
			get {
				// Static, argument-less boolean call; null stands for the empty argument list.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isVLoggable.()Z", null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/method[@name='isWLoggable' and count(parameter)=0]"
		public static unsafe bool IsWLoggable {
			[Register ("isWLoggable", "()Z", "GetIsWLoggableHandler")]
			get {
				// Returns the Java boolean unchanged, with one JNI call per read.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isWLoggable.()Z", null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/method[@name='d' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("d", "(Ljava/lang/Object;)V", "")]
		public static unsafe void D (global::Java.Lang.Object obj)
		{
			// One stack slot for the message object, valid only during this call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null obj becomes IntPtr.Zero, which Java receives as a null reference; otherwise
			// the wrapper's JNI handle is passed.
			__args [0] = new JniArgumentValue ((object) obj == null ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
			_members.StaticMethods.InvokeVoidMethod ("d.(Ljava/lang/Object;)V", __args);
			// Keeps obj and its handle alive until the Java call has returned.
			GC.KeepAlive (obj);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/method[@name='e' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("e", "(Ljava/lang/Object;)V", "")]
		public static unsafe void E (global::Java.Lang.Object obj)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Same null-to-zero-handle mapping as in D, so a null message reaches Java as null.
			__args [0] = new JniArgumentValue ((object) obj == null ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
			_members.StaticMethods.InvokeVoidMethod ("e.(Ljava/lang/Object;)V", __args);
			// Prevents collection of obj while Java may still use its handle.
			GC.KeepAlive (obj);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/method[@name='e' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.Throwable']]"
		[Register ("e", "(Ljava/lang/Object;Ljava/lang/Throwable;)V", "")]
		public static unsafe void E (global::Java.Lang.Object obj, global::Java.Lang.Throwable cause)
		{
			// Two slots whose order must match the JNI signature: the message object first, then
			// the Throwable.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((object) obj == null ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
			// A null cause is also passed as a null Java reference; a non-null one passes its
			// handle.
			__args [1] = new JniArgumentValue ((object) cause == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) cause).Handle);
			_members.StaticMethods.InvokeVoidMethod ("e.(Ljava/lang/Object;Ljava/lang/Throwable;)V", __args);
			// Both arguments are kept alive until the Java call has finished.
			GC.KeepAlive (obj);
			GC.KeepAlive (cause);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/method[@name='handleException' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[Register ("handleException", "(Ljava/lang/Exception;)V", "")]
		public static unsafe void HandleException (global::Java.Lang.Exception e)
		{
			// The Java signature takes java.lang.Exception, so only that managed wrapper type is
			// accepted here.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null e is passed to Java as null, and handling it is left to the Java method.
			__args [0] = new JniArgumentValue ((object) e == null ? IntPtr.Zero : ((global::Java.Lang.Exception) e).Handle);
			_members.StaticMethods.InvokeVoidMethod ("handleException.(Ljava/lang/Exception;)V", __args);
			// Keeps e alive past the call so its handle stays valid while Java uses it.
			GC.KeepAlive (e);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/method[@name='i' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("i", "(Ljava/lang/Object;)V", "")]
		public static unsafe void I (global::Java.Lang.Object obj)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Maps a null obj to a zero handle, like the other single-argument log methods.
			__args [0] = new JniArgumentValue ((object) obj == null ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
			_members.StaticMethods.InvokeVoidMethod ("i.(Ljava/lang/Object;)V", __args);
			GC.KeepAlive (obj);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/method[@name='v' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("v", "(Ljava/lang/Object;)V", "")]
		public static unsafe void V (global::Java.Lang.Object obj)
		{
			// Builds the one-slot argument buffer for the Java static method v.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((object) obj == null ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
			_members.StaticMethods.InvokeVoidMethod ("v.(Ljava/lang/Object;)V", __args);
			GC.KeepAlive (obj);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/method[@name='w' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("w", "(Ljava/lang/Object;)V", "")]
		public static unsafe void W (global::Java.Lang.Object obj)
		{
			// Builds the one-slot argument buffer for the single-argument overload of w.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((object) obj == null ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
			_members.StaticMethods.InvokeVoidMethod ("w.(Ljava/lang/Object;)V", __args);
			GC.KeepAlive (obj);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer.util']/class[@name='QLog']/method[@name='w' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.Throwable']]"
		[Register ("w", "(Ljava/lang/Object;Ljava/lang/Throwable;)V", "")]
		public static unsafe void W (global::Java.Lang.Object obj, global::Java.Lang.Throwable cause)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((object) obj == null ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
			__args [1] = new JniArgumentValue ((object) cause == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) cause).Handle);
			// Matches the two-argument "w" overload by its full signature, so it is not mixed up
			// with the one-argument form above.
			_members.StaticMethods.InvokeVoidMethod ("w.(Ljava/lang/Object;Ljava/lang/Throwable;)V", __args);
			GC.KeepAlive (obj);
			GC.KeepAlive (cause);
		}
	}
}
