/*
 * Wraps the Java class com/scottyab/rootbeer/RootBeerNative so managed code can create it and call
 * its three instance methods. Each public method packs its arguments into JNI argument slots and
 * invokes the Java method named by a "name.signature" key through the shared _members table. The
 * static n_ methods carry calls the other way, from Java into the managed virtual method, so a
 * managed override runs. The Get…Handler methods lazily build and cache the delegates for those n_
 * methods and are named in the third argument of each method's Register attribute.
 */
using System;
using Android.Runtime;
using Java.Interop;

// Metadata.xml XPath class reference: path="/api/package[@name='com.scottyab.rootbeer']/class[@name='RootBeerNative']"
namespace Com.Scottyab.Rootbeer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.scottyab.rootbeer']/class[@name='RootBeerNative']"
	[global::Android.Runtime.Register ("com/scottyab/rootbeer/RootBeerNative", DoNotGenerateAcw=true)]
	public class RootBeerNative : global::Java.Lang.Object
	{
		/// <summary>
		/// One table per class, shared by every instance; it holds the Java class reference and
		/// caches the member IDs looked up by the "name.signature" strings used below.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/scottyab/rootbeer/RootBeerNative", typeof (RootBeerNative));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared table on every access.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the static table, so every instance dispatches through the same cached lookups.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the binding base class which Java class and managed
		/// type mark this class's level in a subclass chain.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer decides whether this wrapper takes
		/// over the JNI reference or leaves it with the caller.
		/// </summary>
		protected RootBeerNative (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.scottyab.rootbeer']/class[@name='RootBeerNative']/constructor"
		[Register (".ctor", "()V", "")]
		public unsafe RootBeerNative () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached, so a second one is not
			// created.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// Passing GetType() lets a managed subclass get an instance of its own Java type
			// rather than this base class.
			var __ret = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The wrapper takes ownership of the local reference here, before the Java "()V"
			// constructor is finished below.
			SetHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction; it runs after SetHandle so the instance is already bound to
			// its Java object.
			JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Holds the delegate built by GetCheckForRoot_arrayLjava_lang_Object_Handler; it stays
		/// null until the handler is first requested.
		/// </summary>
		static Delegate cb_checkForRoot_arrayLjava_lang_Object_;
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer']/class[@name='RootBeerNative']/method[@name='checkForRoot' and count(parameter)=1 and parameter[1][@type='java.lang.Object[]']]"
		[Register ("checkForRoot", "([Ljava/lang/Object;)I", "GetCheckForRoot_arrayLjava_lang_Object_Handler")]
		public virtual unsafe int CheckForRoot (Java.Lang.Object[] p0)
		{
			// native_p0 is a JNI local reference to a new Java Object[] holding the same elements
			// as p0.
			IntPtr native_p0 = JNIEnv.NewArray<Java.Lang.Object> (p0);
			// One stack slot for the single argument; it lives only for this call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_p0);
			int __result;
			try {
				// A virtual call, so a Java subclass override of checkForRoot is the one that
				// runs.
				__result = JniPeerMembers.InstanceMethods.InvokeVirtualInt32Method ("checkForRoot.([Ljava/lang/Object;)I", this, __args);
			} finally {
				// In the finally block, changes the Java side made to the array elements are
				// copied back into p0 and the local reference is freed, whether the call returned
				// or threw; both steps are skipped when p0 is null. For example, if Java sets
				// element 0 to another object, p0[0] refers to it after return.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			// Keeps p0 reachable until the call and the copy-back are done.
			GC.KeepAlive (p0);
			return __result;
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate only once; later calls return the cached one.
		/// </summary>
		static Delegate GetCheckForRoot_arrayLjava_lang_Object_Handler ()
		{
			if (cb_checkForRoot_arrayLjava_lang_Object_ == null)
				cb_checkForRoot_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, Int32>) n_CheckForRoot_arrayLjava_lang_Object_);
			return cb_checkForRoot_arrayLjava_lang_Object_;
		}

		/// <summary>
		/// Entry point for calls from Java: it finds the managed peer for the Java this, converts
		/// the Java array to a managed array, and calls the virtual CheckForRoot so a managed
		/// override runs.
		/// </summary>
		static Int32 n_CheckForRoot_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Scottyab.Rootbeer.RootBeerNative __this = global::Java.Lang.Object.GetObject<global::Com.Scottyab.Rootbeer.RootBeerNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object[] p0 = (global::Java.Lang.Object[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
			int __ret = __this.CheckForRoot (p0);
			// Copies element changes made by the managed code back into the Java array, so the
			// Java caller sees them.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for n_SetLogDebugMessages_Z; null until first requested.
		/// </summary>
		static Delegate cb_setLogDebugMessages_Z;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer']/class[@name='RootBeerNative']/method[@name='setLogDebugMessages' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setLogDebugMessages", "(Z)I", "GetSetLogDebugMessages_ZHandler")]
		public virtual unsafe int SetLogDebugMessages (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool travels as a single JNI boolean argument.
			__args [0] = new JniArgumentValue (p0);
			// The Java method's int result is returned unchanged.
			var __rm = JniPeerMembers.InstanceMethods.InvokeVirtualInt32Method ("setLogDebugMessages.(Z)I", this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first use and returns the cached one afterwards.
		/// </summary>
		static Delegate GetSetLogDebugMessages_ZHandler ()
		{
			if (cb_setLogDebugMessages_Z == null)
				cb_setLogDebugMessages_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int>) n_SetLogDebugMessages_Z);
			return cb_setLogDebugMessages_Z;
		}

		/// <summary>
		/// Entry point from Java: it resolves the managed peer and forwards the flag to its virtual
		/// SetLogDebugMessages.
		/// </summary>
		static Int32 n_SetLogDebugMessages_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Scottyab.Rootbeer.RootBeerNative __this = global::Java.Lang.Object.GetObject<global::Com.Scottyab.Rootbeer.RootBeerNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SetLogDebugMessages (p0);
		}
#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for n_WasNativeLibraryLoaded; null until first requested.
		/// </summary>
		static Delegate cb_wasNativeLibraryLoaded;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.scottyab.rootbeer']/class[@name='RootBeerNative']/method[@name='wasNativeLibraryLoaded' and count(parameter)=0]"
		[Register ("wasNativeLibraryLoaded", "()Z", "GetWasNativeLibraryLoadedHandler")]
		public virtual unsafe bool WasNativeLibraryLoaded ()
		{
			// No arguments, so null is passed instead of an argument buffer; the Java boolean is
			// returned unchanged.
			var __rm = JniPeerMembers.InstanceMethods.InvokeVirtualBooleanMethod ("wasNativeLibraryLoaded.()Z", this, null);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first request and reuses it afterwards.
		/// </summary>
		static Delegate GetWasNativeLibraryLoadedHandler ()
		{
			if (cb_wasNativeLibraryLoaded == null)
				cb_wasNativeLibraryLoaded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_WasNativeLibraryLoaded);
			return cb_wasNativeLibraryLoaded;
		}

		/// <summary>
		/// Entry point from Java: it resolves the managed peer and returns the result of its
		/// virtual WasNativeLibraryLoaded.
		/// </summary>
		static bool n_WasNativeLibraryLoaded (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Scottyab.Rootbeer.RootBeerNative __this = global::Java.Lang.Object.GetObject<global::Com.Scottyab.Rootbeer.RootBeerNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.WasNativeLibraryLoaded ();
		}
#pragma warning restore 0169
	}
}
