/*
 * Exposes a Java root-detection class to .NET code through JNI, so each Java method becomes a
 * public virtual managed member. Every managed member looks up its Java method through the shared
 * static _members table, keyed by a "name.(signature)" string, and invokes it on this object's
 * Java handle. Each member also has a static n_ callback and a Get...Handler factory, which the
 * runtime uses when a managed subclass overrides the member, so Java calls on such an object reach
 * the override. The cached delegate fields are the only other shared state. An instance must be
 * built through the Context constructor or wrapped from an existing handle before any member is
 * called.
 */
using System;
using Java.Interop;
using Android.Runtime;
using Android.Content;

namespace Com.Scottyab.Rootbeer {
  /// <summary>
  /// Binds this managed type to the Java class of that name. DoNotGenerateAcw marks the Java class
  /// as already existing, so the build does not produce a Java wrapper class for it.
  /// </summary>
  [Register ("com/scottyab/rootbeer/RootBeer", DoNotGenerateAcw = true)]
  public class RootBeer : Java.Lang.Object {
    /// <summary>
    /// Caches the Java class reference and method IDs for this type. Every constructor and method
    /// call below goes through it, using the exact "name.signature" string that follows the
    /// method's Register attribute.
    /// </summary>
    internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/scottyab/rootbeer/RootBeer", typeof (RootBeer));

    /// <summary>
    /// Each of these delegate fields stays null until its Get...Handler first runs, and then keeps
    /// the delegate it builds. Holding the delegate in a static field keeps it alive for as long as
    /// Java may call through it.
    /// </summary>
    static Delegate cb_isRooted;
    static Delegate cb_isRootedWithoutBusyBoxCheck;
    static Delegate cb_canLoadNativeLibrary;
    static Delegate cb_checkForBinary_Ljava_lang_String_;
    static Delegate cb_checkForBusyBoxBinary;
    static Delegate cb_checkForDangerousProps;
    static Delegate cb_checkForMagiskBinary;
    static Delegate cb_checkForNativeLibraryReadAccess;
    static Delegate cb_checkForRWPaths;
    static Delegate cb_checkForRootNative;
    static Delegate cb_checkForSuBinary;
    static Delegate cb_checkSuExists;
    static Delegate cb_detectPotentiallyDangerousApps;
    static Delegate cb_detectPotentiallyDangerousApps_arrayLjava_lang_String_;
    static Delegate cb_detectRootCloakingApps;
    static Delegate cb_detectRootCloakingApps_arrayLjava_lang_String_;
    static Delegate cb_detectRootManagementApps;
    static Delegate cb_detectRootManagementApps_arrayLjava_lang_String_;
    static Delegate cb_detectTestKeys;
    static Delegate cb_setLogging_Z;

    /// <summary>
    /// Raw JNI handle of the Java class, read from the same _members entry as ThresholdClass.
    /// </summary>
    internal static IntPtr class_ref {
      get { return _members.JniPeerType.PeerReference.Handle; }
    }

    /// <summary>
    /// Exposes the shared member table so base-class code resolves methods against this Java class.
    /// </summary>
    public override JniPeerMembers JniPeerMembers {
      get { return _members; }
    }

    /// <summary>
    /// ThresholdClass and ThresholdType both point at this Java class and this managed type, which
    /// the base object uses when deciding how to dispatch calls.
    /// </summary>
    protected override IntPtr ThresholdClass {
      get { return _members.JniPeerType.PeerReference.Handle; }
    }

    protected override Type ThresholdType {
      get { return _members.ManagedPeerType; }
    }

    /// <summary>
    /// Used when the runtime wraps a Java object that already exists. The transfer value says
    /// whether this wrapper takes ownership of javaReference or leaves the caller's reference
    /// alone.
    /// </summary>
    protected RootBeer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    /// <summary>
    /// Creates a new Java RootBeer for the given Android Context. The base call passes IntPtr.Zero,
    /// so no Java object exists until the body below runs.
    /// </summary>
    [Register (".ctor", "(Landroid/content/Context;)V", "")]
    public unsafe RootBeer (Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // The same signature string has to be passed to both creation steps so that they agree on
      // which Java constructor is used.
      const string signature = "(Landroid/content/Context;)V";
      // A non-zero Handle here means a Java object is already attached to this wrapper, so
      // building a second one would orphan it.
      if (Handle != IntPtr.Zero)
        return;

      // A one-slot argument buffer on the stack. It lives only for the duration of this
      // constructor.
      JniArgumentValue* args = stackalloc JniArgumentValue [1];
      // A null context is passed to Java as a null reference rather than raising an exception
      // here.
      args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
      // Passing GetType() rather than typeof(RootBeer) lets a managed subclass be matched to its
      // own Java-side type.
      var instance = _members.InstanceMethods.StartCreateInstance (signature, GetType (), args);
      // The handle is attached between the two steps, so the Java object is already bound to this
      // wrapper when FinishCreateInstance runs. TransferLocalRef hands the new local reference
      // over to this object.
      SetHandle (instance.Handle, JniHandleOwnership.TransferLocalRef);
      // Completes construction with the same arguments, for example by running the Java
      // constructor when the first step only allocated the object.
      _members.InstanceMethods.FinishCreateInstance (signature, this, args);
      // Keeps context reachable until this point, so its handle, already copied into args, is not
      // released while Java still uses it.
      GC.KeepAlive (context);
    }

    /// <summary>
    /// Named in the Register attribute on IsRooted. The runtime calls it when registering a Java
    /// subclass that overrides isRooted, and the delegate is created only once.
    /// </summary>
    static Delegate GetIsRootedHandler ()
    {
      // The cast picks the JNI shape (env, this) -> boolean. Later calls return the cached
      // delegate without building a new one.
      if (cb_isRooted == null)
        cb_isRooted = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRooted);
      return cb_isRooted;
    }

    /// <summary>
    /// Entry point from Java into managed code for isRooted on a subclassed object.
    /// </summary>
    static bool n_IsRooted (IntPtr jnienv, IntPtr native__this)
    {
      // Finds the managed wrapper for the Java this. DoNotTransfer is used because the reference
      // belongs to the current JNI call and must not be freed by the wrapper.
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // Reads the virtual property, so a managed override runs instead of re-entering Java.
      return self.IsRooted;
    }

    /// <summary>
    /// Maps to the Java isRooted(). Null is passed as the argument list because the method takes no
    /// parameters.
    /// </summary>
    public virtual unsafe bool IsRooted {
      [Register ("isRooted", "()Z", "GetIsRootedHandler")]
      get { return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isRooted.()Z", this, null); }
    }

    static Delegate GetIsRootedWithoutBusyBoxCheckHandler ()
    {
      if (cb_isRootedWithoutBusyBoxCheck == null)
        cb_isRootedWithoutBusyBoxCheck = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRootedWithoutBusyBoxCheck);
      return cb_isRootedWithoutBusyBoxCheck;
    }

    static bool n_IsRootedWithoutBusyBoxCheck (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.IsRootedWithoutBusyBoxCheck;
    }

    /// <summary>
    /// Same pattern as IsRooted, bound to isRootedWithoutBusyBoxCheck. The Java method chooses
    /// which checks run; this wrapper only forwards the boolean result.
    /// </summary>
    public virtual unsafe bool IsRootedWithoutBusyBoxCheck {
      [Register ("isRootedWithoutBusyBoxCheck", "()Z", "GetIsRootedWithoutBusyBoxCheckHandler")]
      get { return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isRootedWithoutBusyBoxCheck.()Z", this, null); }
    }

    /// <summary>
    /// Handler factory for canLoadNativeLibrary, using the same lazy-cache pattern as the other
    /// handlers.
    /// </summary>
    static Delegate GetCanLoadNativeLibraryHandler ()
    {
      if (cb_canLoadNativeLibrary == null)
        cb_canLoadNativeLibrary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CanLoadNativeLibrary);
      return cb_canLoadNativeLibrary;
    }

    static bool n_CanLoadNativeLibrary (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.CanLoadNativeLibrary ();
    }

    /// <summary>
    /// A plain forward to the Java method of the same name. Its result depends only on the Java
    /// side.
    /// </summary>
    [Register ("canLoadNativeLibrary", "()Z", "GetCanLoadNativeLibraryHandler")]
    public virtual unsafe bool CanLoadNativeLibrary ()
    {
      return _members.InstanceMethods.InvokeVirtualBooleanMethod ("canLoadNativeLibrary.()Z", this, null);
    }

    /// <summary>
    /// Its delegate takes one extra IntPtr, the jstring file name, so the Func has three IntPtr
    /// parameters.
    /// </summary>
    static Delegate GetCheckForBinary_Ljava_lang_String_Handler ()
    {
      if (cb_checkForBinary_Ljava_lang_String_ == null)
        cb_checkForBinary_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_CheckForBinary_Ljava_lang_String_);
      return cb_checkForBinary_Ljava_lang_String_;
    }

    /// <summary>
    /// Callback used when Java calls checkForBinary on a subclassed object. It converts the
    /// argument to a .NET string before invoking the override.
    /// </summary>
    static bool n_CheckForBinary_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filename)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // Reads the Java string without taking ownership, because the reference belongs to the Java
      // caller's frame.
      var filename = JNIEnv.GetString (native_filename, JniHandleOwnership.DoNotTransfer);
      return self.CheckForBinary (filename);
    }

    /// <summary>
    /// Passes filename to the Java checkForBinary(String). The managed string is first copied into
    /// a new Java string.
    /// </summary>
    [Register ("checkForBinary", "(Ljava/lang/String;)Z", "GetCheckForBinary_Ljava_lang_String_Handler")]
    public virtual unsafe bool CheckForBinary (string filename)
    {
      // NewString creates a local JNI reference that this method owns and must release.
      IntPtr native_filename = JNIEnv.NewString (filename);
      // The try/finally releases the Java string even if the Java method throws. Otherwise each
      // failed call would leave one local reference behind until the thread returns to Java.
      try {
        JniArgumentValue* args = stackalloc JniArgumentValue [1];
        args [0] = new JniArgumentValue (native_filename);
        return _members.InstanceMethods.InvokeVirtualBooleanMethod ("checkForBinary.(Ljava/lang/String;)Z", this, args);
      } finally {
        // Deleting the reference after the call is safe because Java has already finished reading
        // the argument.
        JNIEnv.DeleteLocalRef (native_filename);
      }
    }

    /// <summary>
    /// Handler factory for checkForBusyBoxBinary. The following handlers and no-argument members
    /// all repeat the IsRooted pattern, with only the Java method name changed.
    /// </summary>
    static Delegate GetCheckForBusyBoxBinaryHandler ()
    {
      if (cb_checkForBusyBoxBinary == null)
        cb_checkForBusyBoxBinary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CheckForBusyBoxBinary);
      return cb_checkForBusyBoxBinary;
    }

    static bool n_CheckForBusyBoxBinary (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.CheckForBusyBoxBinary ();
    }

    /// <summary>
    /// Forwards to the Java checkForBusyBoxBinary().
    /// </summary>
    [Register ("checkForBusyBoxBinary", "()Z", "GetCheckForBusyBoxBinaryHandler")]
    public virtual unsafe bool CheckForBusyBoxBinary ()
    {
      return _members.InstanceMethods.InvokeVirtualBooleanMethod ("checkForBusyBoxBinary.()Z", this, null);
    }

    /// <summary>
    /// Handler for checkForDangerousProps.
    /// </summary>
    static Delegate GetCheckForDangerousPropsHandler ()
    {
      if (cb_checkForDangerousProps == null)
        cb_checkForDangerousProps = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CheckForDangerousProps);
      return cb_checkForDangerousProps;
    }

    static bool n_CheckForDangerousProps (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.CheckForDangerousProps ();
    }

    /// <summary>
    /// Forwards to the Java checkForDangerousProps().
    /// </summary>
    [Register ("checkForDangerousProps", "()Z", "GetCheckForDangerousPropsHandler")]
    public virtual unsafe bool CheckForDangerousProps ()
    {
      return _members.InstanceMethods.InvokeVirtualBooleanMethod ("checkForDangerousProps.()Z", this, null);
    }

    /// <summary>
    /// Handler for checkForMagiskBinary.
    /// </summary>
    static Delegate GetCheckForMagiskBinaryHandler ()
    {
      if (cb_checkForMagiskBinary == null)
        cb_checkForMagiskBinary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CheckForMagiskBinary);
      return cb_checkForMagiskBinary;
    }

    static bool n_CheckForMagiskBinary (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.CheckForMagiskBinary ();
    }

    /// <summary>
    /// Forwards to the Java checkForMagiskBinary().
    /// </summary>
    [Register ("checkForMagiskBinary", "()Z", "GetCheckForMagiskBinaryHandler")]
    public virtual unsafe bool CheckForMagiskBinary ()
    {
      return _members.InstanceMethods.InvokeVirtualBooleanMethod ("checkForMagiskBinary.()Z", this, null);
    }

    /// <summary>
    /// Handler for checkForNativeLibraryReadAccess.
    /// </summary>
    static Delegate GetCheckForNativeLibraryReadAccessHandler ()
    {
      if (cb_checkForNativeLibraryReadAccess == null)
        cb_checkForNativeLibraryReadAccess = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CheckForNativeLibraryReadAccess);
      return cb_checkForNativeLibraryReadAccess;
    }

    static bool n_CheckForNativeLibraryReadAccess (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.CheckForNativeLibraryReadAccess ();
    }

    /// <summary>
    /// Forwards to the Java checkForNativeLibraryReadAccess().
    /// </summary>
    [Register ("checkForNativeLibraryReadAccess", "()Z", "GetCheckForNativeLibraryReadAccessHandler")]
    public virtual unsafe bool CheckForNativeLibraryReadAccess ()
    {
      return _members.InstanceMethods.InvokeVirtualBooleanMethod ("checkForNativeLibraryReadAccess.()Z", this, null);
    }

    /// <summary>
    /// Handler for checkForRWPaths.
    /// </summary>
    static Delegate GetCheckForRWPathsHandler ()
    {
      if (cb_checkForRWPaths == null)
        cb_checkForRWPaths = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CheckForRWPaths);
      return cb_checkForRWPaths;
    }

    static bool n_CheckForRWPaths (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.CheckForRWPaths ();
    }

    /// <summary>
    /// Forwards to the Java checkForRWPaths().
    /// </summary>
    [Register ("checkForRWPaths", "()Z", "GetCheckForRWPathsHandler")]
    public virtual unsafe bool CheckForRWPaths ()
    {
      return _members.InstanceMethods.InvokeVirtualBooleanMethod ("checkForRWPaths.()Z", this, null);
    }

    /// <summary>
    /// Handler for checkForRootNative.
    /// </summary>
    static Delegate GetCheckForRootNativeHandler ()
    {
      if (cb_checkForRootNative == null)
        cb_checkForRootNative = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CheckForRootNative);
      return cb_checkForRootNative;
    }

    static bool n_CheckForRootNative (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.CheckForRootNative ();
    }

    /// <summary>
    /// Forwards to the Java checkForRootNative().
    /// </summary>
    [Register ("checkForRootNative", "()Z", "GetCheckForRootNativeHandler")]
    public virtual unsafe bool CheckForRootNative ()
    {
      return _members.InstanceMethods.InvokeVirtualBooleanMethod ("checkForRootNative.()Z", this, null);
    }

    /// <summary>
    /// Handler for checkForSuBinary.
    /// </summary>
    static Delegate GetCheckForSuBinaryHandler ()
    {
      if (cb_checkForSuBinary == null)
        cb_checkForSuBinary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CheckForSuBinary);
      return cb_checkForSuBinary;
    }

    static bool n_CheckForSuBinary (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.CheckForSuBinary ();
    }

    /// <summary>
    /// Forwards to the Java checkForSuBinary().
    /// </summary>
    [Register ("checkForSuBinary", "()Z", "GetCheckForSuBinaryHandler")]
    public virtual unsafe bool CheckForSuBinary ()
    {
      return _members.InstanceMethods.InvokeVirtualBooleanMethod ("checkForSuBinary.()Z", this, null);
    }

    /// <summary>
    /// Handler for checkSuExists.
    /// </summary>
    static Delegate GetCheckSuExistsHandler ()
    {
      if (cb_checkSuExists == null)
        cb_checkSuExists = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CheckSuExists);
      return cb_checkSuExists;
    }

    static bool n_CheckSuExists (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.CheckSuExists ();
    }

    /// <summary>
    /// Forwards to the Java checkSuExists().
    /// </summary>
    [Register ("checkSuExists", "()Z", "GetCheckSuExistsHandler")]
    public virtual unsafe bool CheckSuExists ()
    {
      return _members.InstanceMethods.InvokeVirtualBooleanMethod ("checkSuExists.()Z", this, null);
    }

    /// <summary>
    /// Handler for the no-argument detectPotentiallyDangerousApps. The string[] overload has its
    /// own handler and delegate field.
    /// </summary>
    static Delegate GetDetectPotentiallyDangerousAppsHandler ()
    {
      if (cb_detectPotentiallyDangerousApps == null)
        cb_detectPotentiallyDangerousApps = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_DetectPotentiallyDangerousApps);
      return cb_detectPotentiallyDangerousApps;
    }

    static bool n_DetectPotentiallyDangerousApps (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.DetectPotentiallyDangerousApps ();
    }

    /// <summary>
    /// Calls the no-argument Java overload. The signature string "()Z" is what separates it from
    /// the array overload.
    /// </summary>
    [Register ("detectPotentiallyDangerousApps", "()Z", "GetDetectPotentiallyDangerousAppsHandler")]
    public virtual unsafe bool DetectPotentiallyDangerousApps ()
    {
      return _members.InstanceMethods.InvokeVirtualBooleanMethod ("detectPotentiallyDangerousApps.()Z", this, null);
    }

    /// <summary>
    /// Delegate for the array overload. Its third IntPtr is the Java String[] reference.
    /// </summary>
    static Delegate GetDetectPotentiallyDangerousApps_arrayLjava_lang_String_Handler ()
    {
      if (cb_detectPotentiallyDangerousApps_arrayLjava_lang_String_ == null)
        cb_detectPotentiallyDangerousApps_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_DetectPotentiallyDangerousApps_arrayLjava_lang_String_);
      return cb_detectPotentiallyDangerousApps_arrayLjava_lang_String_;
    }

    /// <summary>
    /// Callback used when Java calls the array overload on a subclassed object. The array is copied
    /// into managed memory, passed to the override, and copied back afterwards.
    /// </summary>
    static bool n_DetectPotentiallyDangerousApps_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_additionalDangerousApps)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // Builds a managed string[] copy of the Java array without taking ownership of the Java
      // reference.
      var additionalDangerousApps = (string[]) JNIEnv.GetArray (native_additionalDangerousApps, JniHandleOwnership.DoNotTransfer, typeof (string));
      bool result = self.DetectPotentiallyDangerousApps (additionalDangerousApps);
      // Writes the managed elements back into the Java array, so changes made by the override are
      // seen by the Java caller. A null Java array stays null and is skipped.
      if (additionalDangerousApps != null)
        JNIEnv.CopyArray (additionalDangerousApps, native_additionalDangerousApps);
      return result;
    }

    /// <summary>
    /// Passes the extra package names to the Java detectPotentiallyDangerousApps(String[]).
    /// </summary>
    [Register ("detectPotentiallyDangerousApps", "([Ljava/lang/String;)Z", "GetDetectPotentiallyDangerousApps_arrayLjava_lang_String_Handler")]
    public virtual unsafe bool DetectPotentiallyDangerousApps (string[] additionalDangerousApps)
    {
      // Copies the managed array into a new Java String[] that this method holds as a local
      // reference.
      IntPtr native_additionalDangerousApps = JNIEnv.NewArray (additionalDangerousApps);
      bool result;
      try {
        JniArgumentValue* args = stackalloc JniArgumentValue [1];
        args [0] = new JniArgumentValue (native_additionalDangerousApps);
        result = _members.InstanceMethods.InvokeVirtualBooleanMethod ("detectPotentiallyDangerousApps.([Ljava/lang/String;)Z", this, args);
      } finally {
        // Both the copy-back and the release run only for a non-null array. They sit in finally,
        // so they also run when the Java call throws.
        if (additionalDangerousApps != null) {
          // Copies the Java array back into the caller's array, so changes made on the Java side
          // become visible. For example, if the caller passes {"a","b"} and Java overwrites
          // element 0 with "x", the caller then holds {"x","b"}.
          JNIEnv.CopyArray (native_additionalDangerousApps, additionalDangerousApps);
          JNIEnv.DeleteLocalRef (native_additionalDangerousApps);
        }
      }
      // Keeps the managed array reachable until after the copy-back has finished.
      GC.KeepAlive (additionalDangerousApps);
      return result;
    }

    /// <summary>
    /// The root-cloaking pair follows the same pattern as the potentially-dangerous-apps pair.
    /// </summary>
    static Delegate GetDetectRootCloakingAppsHandler ()
    {
      if (cb_detectRootCloakingApps == null)
        cb_detectRootCloakingApps = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_DetectRootCloakingApps);
      return cb_detectRootCloakingApps;
    }

    static bool n_DetectRootCloakingApps (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.DetectRootCloakingApps ();
    }

    [Register ("detectRootCloakingApps", "()Z", "GetDetectRootCloakingAppsHandler")]
    public virtual unsafe bool DetectRootCloakingApps ()
    {
      return _members.InstanceMethods.InvokeVirtualBooleanMethod ("detectRootCloakingApps.()Z", this, null);
    }

    static Delegate GetDetectRootCloakingApps_arrayLjava_lang_String_Handler ()
    {
      if (cb_detectRootCloakingApps_arrayLjava_lang_String_ == null)
        cb_detectRootCloakingApps_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_DetectRootCloakingApps_arrayLjava_lang_String_);
      return cb_detectRootCloakingApps_arrayLjava_lang_String_;
    }

    /// <summary>
    /// Array callback for detectRootCloakingApps. It copies in, calls the override, and copies back
    /// only when the array is non-null.
    /// </summary>
    static bool n_DetectRootCloakingApps_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_additionalRootCloakingApps)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      var additionalRootCloakingApps = (string[]) JNIEnv.GetArray (native_additionalRootCloakingApps, JniHandleOwnership.DoNotTransfer, typeof (string));
      bool result = self.DetectRootCloakingApps (additionalRootCloakingApps);
      if (additionalRootCloakingApps != null)
        JNIEnv.CopyArray (additionalRootCloakingApps, native_additionalRootCloakingApps);
      return result;
    }

    /// <summary>
    /// Copies the array in both directions around the Java call, exactly as
    /// DetectPotentiallyDangerousApps(string[]) does.
    /// </summary>
    [Register ("detectRootCloakingApps", "([Ljava/lang/String;)Z", "GetDetectRootCloakingApps_arrayLjava_lang_String_Handler")]
    public virtual unsafe bool DetectRootCloakingApps (string[] additionalRootCloakingApps)
    {
      IntPtr native_additionalRootCloakingApps = JNIEnv.NewArray (additionalRootCloakingApps);
      bool result;
      try {
        JniArgumentValue* args = stackalloc JniArgumentValue [1];
        args [0] = new JniArgumentValue (native_additionalRootCloakingApps);
        result = _members.InstanceMethods.InvokeVirtualBooleanMethod ("detectRootCloakingApps.([Ljava/lang/String;)Z", this, args);
      } finally {
        if (additionalRootCloakingApps != null) {
          JNIEnv.CopyArray (native_additionalRootCloakingApps, additionalRootCloakingApps);
          JNIEnv.DeleteLocalRef (native_additionalRootCloakingApps);
        }
      }
      GC.KeepAlive (additionalRootCloakingApps);
      return result;
    }

    /// <summary>
    /// The root-management pair repeats the same no-argument and array pattern.
    /// </summary>
    static Delegate GetDetectRootManagementAppsHandler ()
    {
      if (cb_detectRootManagementApps == null)
        cb_detectRootManagementApps = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_DetectRootManagementApps);
      return cb_detectRootManagementApps;
    }

    static bool n_DetectRootManagementApps (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.DetectRootManagementApps ();
    }

    [Register ("detectRootManagementApps", "()Z", "GetDetectRootManagementAppsHandler")]
    public virtual unsafe bool DetectRootManagementApps ()
    {
      return _members.InstanceMethods.InvokeVirtualBooleanMethod ("detectRootManagementApps.()Z", this, null);
    }

    static Delegate GetDetectRootManagementApps_arrayLjava_lang_String_Handler ()
    {
      if (cb_detectRootManagementApps_arrayLjava_lang_String_ == null)
        cb_detectRootManagementApps_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_DetectRootManagementApps_arrayLjava_lang_String_);
      return cb_detectRootManagementApps_arrayLjava_lang_String_;
    }

    /// <summary>
    /// Array callback for detectRootManagementApps, using the same copy-in and copy-back as the
    /// other array callbacks.
    /// </summary>
    static bool n_DetectRootManagementApps_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_additionalRootManagementApps)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      var additionalRootManagementApps = (string[]) JNIEnv.GetArray (native_additionalRootManagementApps, JniHandleOwnership.DoNotTransfer, typeof (string));
      bool result = self.DetectRootManagementApps (additionalRootManagementApps);
      if (additionalRootManagementApps != null)
        JNIEnv.CopyArray (additionalRootManagementApps, native_additionalRootManagementApps);
      return result;
    }

    /// <summary>
    /// Marshals the array to Java, calls detectRootManagementApps(String[]), then copies back and
    /// releases a non-null array.
    /// </summary>
    [Register ("detectRootManagementApps", "([Ljava/lang/String;)Z", "GetDetectRootManagementApps_arrayLjava_lang_String_Handler")]
    public virtual unsafe bool DetectRootManagementApps (string[] additionalRootManagementApps)
    {
      IntPtr native_additionalRootManagementApps = JNIEnv.NewArray (additionalRootManagementApps);
      bool result;
      try {
        JniArgumentValue* args = stackalloc JniArgumentValue [1];
        args [0] = new JniArgumentValue (native_additionalRootManagementApps);
        result = _members.InstanceMethods.InvokeVirtualBooleanMethod ("detectRootManagementApps.([Ljava/lang/String;)Z", this, args);
      } finally {
        if (additionalRootManagementApps != null) {
          JNIEnv.CopyArray (native_additionalRootManagementApps, additionalRootManagementApps);
          JNIEnv.DeleteLocalRef (native_additionalRootManagementApps);
        }
      }
      GC.KeepAlive (additionalRootManagementApps);
      return result;
    }

    /// <summary>
    /// Handler for detectTestKeys.
    /// </summary>
    static Delegate GetDetectTestKeysHandler ()
    {
      if (cb_detectTestKeys == null)
        cb_detectTestKeys = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_DetectTestKeys);
      return cb_detectTestKeys;
    }

    static bool n_DetectTestKeys (IntPtr jnienv, IntPtr native__this)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return self.DetectTestKeys ();
    }

    /// <summary>
    /// Forwards to the Java detectTestKeys().
    /// </summary>
    [Register ("detectTestKeys", "()Z", "GetDetectTestKeysHandler")]
    public virtual unsafe bool DetectTestKeys ()
    {
      return _members.InstanceMethods.InvokeVirtualBooleanMethod ("detectTestKeys.()Z", this, null);
    }

    /// <summary>
    /// Handler for setLogging. It is the only handler here for a void method.
    /// </summary>
    static Delegate GetSetLogging_ZHandler ()
    {
      // Uses Action instead of Func because the Java method returns void, and the bool is the JNI
      // jboolean argument.
      if (cb_setLogging_Z == null)
        cb_setLogging_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetLogging_Z);
      return cb_setLogging_Z;
    }

    /// <summary>
    /// Forwards Java's setLogging call to the managed override on the wrapped object.
    /// </summary>
    static void n_SetLogging_Z (IntPtr jnienv, IntPtr native__this, bool logging)
    {
      var self = GetObject<RootBeer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      self.SetLogging (logging);
    }

    /// <summary>
    /// Passes the flag to the Java setLogging(boolean). Nothing is returned, so any effect stays on
    /// the Java object.
    /// </summary>
    [Register ("setLogging", "(Z)V", "GetSetLogging_ZHandler")]
    public virtual unsafe void SetLogging (bool logging)
    {
      JniArgumentValue* args = stackalloc JniArgumentValue [1];
      // The bool is packed into a single JNI argument slot as a jboolean.
      args [0] = new JniArgumentValue (logging);
      // Uses the void invoke variant because setLogging returns nothing.
      _members.InstanceMethods.InvokeVirtualVoidMethod ("setLogging.(Z)V", this, args);
    }
  }
}
