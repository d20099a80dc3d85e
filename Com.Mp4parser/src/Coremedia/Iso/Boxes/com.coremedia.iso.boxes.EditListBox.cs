/*
 * Exposes a Java edit-list box and its nested Entry records to C# through JNI, so managed code can
 * read and replace the entry list and each entry's segment duration, media time and media rate.
 * Each managed getter or setter looks up a Java method ID on first use, caches it, and then calls
 * into the wrapped Java object. In the other direction, a registered Java method is tied to a
 * static n_ callback through a delegate created on demand. That callback finds the managed peer
 * for the Java this-reference and forwards to the matching managed member. Class references,
 * method IDs and delegates live in static fields shared by all instances.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso.Boxes {
  [global::Android.Runtime.Register ("com/coremedia/iso/boxes/EditListBox", DoNotGenerateAcw=true)]
  public partial class EditListBox : global::Com.Googlecode.Mp4parser.AbstractFullBox {
    /// <summary>
    /// Wraps a Java object that already exists; the transfer value tells the base class whether it
    /// takes over the incoming reference or leaves it with the caller.
    /// </summary>
    protected EditListBox (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
    /// <summary>
    /// Cache for the Java class reference, filled by JNIEnv.FindClass the first time class_ref is
    /// read and reused after that.
    /// </summary>
    internal static IntPtr java_class_handle;

    /// <summary>
    /// Passes java_class_handle by ref, so the class lookup runs only while the cache is still
    /// IntPtr.Zero.
    /// </summary>
    internal static IntPtr class_ref {
      get {
        return JNIEnv.FindClass ("com/coremedia/iso/boxes/EditListBox", ref java_class_handle);
      }
    }

    /// <summary>
    /// Cached JNI method ID of the Java no-argument constructor, used only when the runtime type is
    /// exactly EditListBox.
    /// </summary>
    static IntPtr id_ctor;
    [Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
    public EditListBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // A non-zero Handle means a Java object is already attached to this instance, so creating a
      // second one is skipped.
      if (Handle != IntPtr.Zero)
        return;

      try {
        // For a managed subclass, the instance is created from the subclass's own type with the
        // "()V" (no-argument, void) signature, so the Java object matches the subclass and not the
        // plain EditListBox class.
        if (GetType () != typeof (EditListBox)) {
          SetHandle (
              global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
              JniHandleOwnership.TransferLocalRef);
          global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
          return;
        }

        // The constructor ID is looked up once and reused; with TransferLocalRef, SetHandle takes
        // ownership of the local reference returned by StartCreateInstance.
        if (id_ctor == IntPtr.Zero)
          id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
        SetHandle (
            global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
            JniHandleOwnership.TransferLocalRef);
        JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
      } finally {
      }
    }

    /// <summary>
    /// Used together with ThresholdType by every member below: when GetType() differs from
    /// ThresholdType, calls go nonvirtually to this Java class.
    /// </summary>
    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    /// <summary>
    /// Members compare this with GetType(): an exact match allows an ordinary virtual JNI call,
    /// while a subclass gets the nonvirtual path.
    /// </summary>
    protected override global::System.Type ThresholdType {
      get { return typeof (EditListBox); }
    }

    /// <summary>
    /// Delegate for the Java getContentSize entry point, built on first request and then reused.
    /// </summary>
    static Delegate cb_getContentSize;
#pragma warning disable 0169
    /// <summary>
    /// Named in the Register attribute on ContentSize, so the runtime can call it to get the
    /// callback that links the Java method to n_GetContentSize.
    /// </summary>
    static Delegate GetGetContentSizeHandler ()
    {
      if (cb_getContentSize == null)
        cb_getContentSize = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, long>) n_GetContentSize);
      return cb_getContentSize;
    }

    /// <summary>
    /// Entry point from Java: jnienv is the JNI environment pointer and native__this the Java
    /// object whose managed peer should answer.
    /// </summary>
    static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
    {
      // DoNotTransfer resolves the peer without taking ownership of native__this, which belongs to
      // the JNI caller.
      global::Com.Coremedia.Iso.Boxes.EditListBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.EditListBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return __this.ContentSize;
    }
#pragma warning restore 0169

    static IntPtr id_getContentSize;
#pragma warning disable 0169
    /// <summary>
    /// Size of the box content as a Java long ("()J" means no arguments, returning long).
    /// </summary>
    protected override long ContentSize {
      [global::Android.Runtime.Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
      get {
        // Method ID cached on first read; the nonvirtual branch below looks its ID up again on
        // every call.
        if (id_getContentSize == IntPtr.Zero)
          id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
        try {

          // CallNonvirtualLongMethod runs the implementation defined on ThresholdClass and ignores
          // Java overrides, so a managed subclass reading this property reaches the Java base
          // implementation instead of being routed back to its own override.
          if (GetType () == ThresholdType)
            return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
          else
            return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
        } finally {
        }
      }
    }
#pragma warning restore 0169

    /// <summary>
    /// Cached delegate for the Java getEntries callback, created on first use by
    /// GetGetEntriesHandler.
    /// </summary>
    static Delegate cb_getEntries;
#pragma warning disable 0169
    static Delegate GetGetEntriesHandler ()
    {
      if (cb_getEntries == null)
        cb_getEntries = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetEntries);
      return cb_getEntries;
    }

    /// <summary>
    /// Serves a Java call to getEntries by reading the managed peer's Entries and returning the
    /// list as a new local JNI reference.
    /// </summary>
    static IntPtr n_GetEntries (IntPtr jnienv, IntPtr native__this)
    {
      global::Com.Coremedia.Iso.Boxes.EditListBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.EditListBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // ToLocalJniHandle turns the managed IList into a Java list reference that JNI can hand back
      // to the Java caller.
      return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry>.ToLocalJniHandle (__this.Entries);
    }
#pragma warning restore 0169

    /// <summary>
    /// Cached delegate for the Java setEntries callback, which takes one java.util.List argument.
    /// </summary>
    static Delegate cb_setEntries_Ljava_util_List_;
#pragma warning disable 0169
    static Delegate GetSetEntries_Ljava_util_List_Handler ()
    {
      if (cb_setEntries_Ljava_util_List_ == null)
        cb_setEntries_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetEntries_Ljava_util_List_);
      return cb_setEntries_Ljava_util_List_;
    }

    /// <summary>
    /// native_p0 is the Java list passed to setEntries; it is wrapped as an IList of Entry and
    /// assigned to the peer's Entries.
    /// </summary>
    static void n_SetEntries_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      global::Com.Coremedia.Iso.Boxes.EditListBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.EditListBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // DoNotTransfer leaves the caller's reference alone; the wrapper reads the Java list and
      // does not copy it first.
      global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry> p0 = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
      __this.Entries = p0;
    }
#pragma warning restore 0169

    static IntPtr id_getEntries;
    static IntPtr id_setEntries_Ljava_util_List_;
    /// <summary>
    /// Gets or sets the box's entries as a Java-backed list; "()Ljava/util/List;" means no
    /// arguments and a java.util.List result.
    /// </summary>
    public virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry> Entries {
      [Register ("getEntries", "()Ljava/util/List;", "GetGetEntriesHandler")]
      get {
        if (id_getEntries == IntPtr.Zero)
          id_getEntries = JNIEnv.GetMethodID (class_ref, "getEntries", "()Ljava/util/List;");
        try {

          // FromJniHandle with TransferLocalRef takes over the local reference returned by the
          // call and wraps it as an IList of Entry.
          if (GetType () == ThresholdType)
            return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getEntries), JniHandleOwnership.TransferLocalRef);
          else
            return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEntries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
        } finally {
        }
      }
    	// The signature "(Ljava/util/List;)V" means one java.util.List parameter and a void
    	// result.
    	[Register ("setEntries", "(Ljava/util/List;)V", "GetSetEntriesHandler")]
    	set {
    		if (id_setEntries_Ljava_util_List_ == IntPtr.Zero)
    			id_setEntries_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setEntries", "(Ljava/util/List;)V");
    		// The managed list is turned into a Java list reference before the call, because JNI
    		// can only pass references.
    		IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry>.ToLocalJniHandle (value);
    		// Same dispatch rule as the getter: a virtual call for an exact EditListBox, and a
    		// nonvirtual call on ThresholdClass for subclasses.
    		if (GetType () == ThresholdType)
    			JNIEnv.CallVoidMethod (Handle, id_setEntries_Ljava_util_List_, new JValue (native_value));
    		else
    			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEntries", "(Ljava/util/List;)V"), new JValue (native_value));
    	}
    }

    /// <summary>
    /// Cached delegate that links the Java _parseDetails(ByteBuffer) method to
    /// n__parseDetails_Ljava_nio_ByteBuffer_.
    /// </summary>
    static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
    static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
    {
      if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
        cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
      return cb__parseDetails_Ljava_nio_ByteBuffer_;
    }

    /// <summary>
    /// Receives a Java ByteBuffer and forwards it to the managed peer's _parseDetails.
    /// </summary>
    static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      global::Com.Coremedia.Iso.Boxes.EditListBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.EditListBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // The buffer reference is wrapped as a Java.Nio.ByteBuffer without taking ownership, so it
      // stays valid for the Java caller.
      global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
      __this._parseDetails (p0);
    }
#pragma warning restore 0169

    /// <summary>
    /// Cached delegate for the Java getContent(ByteBuffer) callback on the outer box.
    /// </summary>
    static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
    static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
    {
      if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
        cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
      return cb_getContent_Ljava_nio_ByteBuffer_;
    }

    /// <summary>
    /// Forwards a Java getContent call with its ByteBuffer argument to the managed peer's
    /// GetContent.
    /// </summary>
    static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      global::Com.Coremedia.Iso.Boxes.EditListBox __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.EditListBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
      __this.GetContent (p0);
    }
#pragma warning restore 0169

    /// <summary>
    /// Method ID slots for _parseDetails and getContent on the outer class.
    /// </summary>
    static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
    static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
  
    [global::Android.Runtime.Register ("com/coremedia/iso/boxes/EditListBox$Entry", DoNotGenerateAcw=true)]
    public partial class Entry : global::Java.Lang.Object {
      /// <summary>
      /// Wraps an existing Java EditListBox$Entry object; Entry derives directly from
      /// Java.Lang.Object rather than from a box type.
      /// </summary>
      protected Entry (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
      internal static IntPtr java_class_handle;

      /// <summary>
      /// Looks up and caches the nested Java class EditListBox$Entry the same way the outer
      /// class_ref does.
      /// </summary>
      internal static IntPtr class_ref {
        get {
          return JNIEnv.FindClass ("com/coremedia/iso/boxes/EditListBox$Entry", ref java_class_handle);
        }
      }

      /// <summary>
      /// Constructor method ID slots for the two Java Entry constructors, one taking (EditListBox,
      /// ByteBuffer) and one taking (EditListBox, long, long, double).
      /// </summary>
      static IntPtr id_ctor_Lcom_coremedia_iso_boxes_EditListBox_Ljava_nio_ByteBuffer_;
      static IntPtr id_ctor_Lcom_coremedia_iso_boxes_EditListBox_JJD;
      /// <summary>
      /// Entry uses the same threshold comparison as the outer class to choose between virtual and
      /// nonvirtual JNI calls.
      /// </summary>
      protected override IntPtr ThresholdClass {
        get { return class_ref; }
      }

      protected override global::System.Type ThresholdType {
        get { return typeof (EditListBox.Entry); }
      }

      /// <summary>
      /// Cached delegate for the Java getMediaRate callback, returning a double.
      /// </summary>
      static Delegate cb_getMediaRate;
#pragma warning disable 0169
      static Delegate GetGetMediaRateHandler ()
      {
        if (cb_getMediaRate == null)
          cb_getMediaRate = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, double>) n_GetMediaRate);
        return cb_getMediaRate;
      }

      /// <summary>
      /// Returns the managed peer's MediaRate to a Java caller, so a managed subclass override of
      /// the property answers Java calls.
      /// </summary>
      static double n_GetMediaRate (IntPtr jnienv, IntPtr native__this)
      {
        global::Com.Coremedia.Iso.Boxes.EditListBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        return __this.MediaRate;
      }
#pragma warning restore 0169

      static Delegate cb_setMediaRate_D;
#pragma warning disable 0169
      static Delegate GetSetMediaRate_DHandler ()
      {
        if (cb_setMediaRate_D == null)
          cb_setMediaRate_D = JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, double>) n_SetMediaRate_D);
        return cb_setMediaRate_D;
      }

      /// <summary>
      /// Receives the new rate from Java as a double and assigns it to the managed peer's
      /// MediaRate.
      /// </summary>
      static void n_SetMediaRate_D (IntPtr jnienv, IntPtr native__this, double p0)
      {
        global::Com.Coremedia.Iso.Boxes.EditListBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        __this.MediaRate = p0;
      }
#pragma warning restore 0169

      static IntPtr id_getMediaRate;
      static IntPtr id_setMediaRate_D;
      /// <summary>
      /// Media rate stored as a Java double: "()D" reads it, and "(D)V" takes a double and returns
      /// nothing.
      /// </summary>
      public virtual unsafe double MediaRate {
        [Register ("getMediaRate", "()D", "GetGetMediaRateHandler")]
        get {
          if (id_getMediaRate == IntPtr.Zero)
            id_getMediaRate = JNIEnv.GetMethodID (class_ref, "getMediaRate", "()D");
          try {

            // Exact Entry instances use CallDoubleMethod; subclasses call the Entry implementation
            // nonvirtually, with a fresh method ID lookup on each call.
            if (GetType () == ThresholdType)
              return JNIEnv.CallDoubleMethod  (Handle, id_getMediaRate);
            else
              return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMediaRate", "()D"));
          } finally {
          }
        }
      	// Setter signature "(D)V": one double in, void out.
      	[Register ("setMediaRate", "(D)V", "GetSetMediaRateHandler")]
      	set {
      		if (id_setMediaRate_D == IntPtr.Zero)
      			id_setMediaRate_D = JNIEnv.GetMethodID (class_ref, "setMediaRate", "(D)V");
      		// The value goes through a JValue, the JNI argument union, so the double keeps its
      		// full precision across the call.
      		if (GetType () == ThresholdType)
      			JNIEnv.CallVoidMethod (Handle, id_setMediaRate_D, new JValue (value));
      		else
      			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMediaRate", "(D)V"), new JValue (value));
      	}
      }

      /// <summary>
      /// Cached delegate for the Java getMediaTime callback, which returns a long ("()J").
      /// </summary>
      static Delegate cb_getMediaTime;
#pragma warning disable 0169
      static Delegate GetGetMediaTimeHandler ()
      {
        if (cb_getMediaTime == null)
          cb_getMediaTime = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, long>) n_GetMediaTime);
        return cb_getMediaTime;
      }

      static long n_GetMediaTime (IntPtr jnienv, IntPtr native__this)
      {
        global::Com.Coremedia.Iso.Boxes.EditListBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        return __this.MediaTime;
      }
#pragma warning restore 0169

      static Delegate cb_setMediaTime_J;
#pragma warning disable 0169
      static Delegate GetSetMediaTime_JHandler ()
      {
        if (cb_setMediaTime_J == null)
          cb_setMediaTime_J = JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, long>) n_SetMediaTime_J);
        return cb_setMediaTime_J;
      }

      static void n_SetMediaTime_J (IntPtr jnienv, IntPtr native__this, long p0)
      {
        global::Com.Coremedia.Iso.Boxes.EditListBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        __this.MediaTime = p0;
      }
#pragma warning restore 0169

      static IntPtr id_getMediaTime;
      static IntPtr id_setMediaTime_J;
      /// <summary>
      /// Media time held as a Java long; its getter and setter follow the same caching and dispatch
      /// steps as MediaRate, with "J" in place of "D".
      /// </summary>
      public virtual unsafe long MediaTime {
        [Register ("getMediaTime", "()J", "GetGetMediaTimeHandler")]
        get {
          if (id_getMediaTime == IntPtr.Zero)
            id_getMediaTime = JNIEnv.GetMethodID (class_ref, "getMediaTime", "()J");
          try {

            if (GetType () == ThresholdType)
              return JNIEnv.CallLongMethod  (Handle, id_getMediaTime);
            else
              return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMediaTime", "()J"));
          } finally {
          }
        }
      	[Register ("setMediaTime", "(J)V", "GetSetMediaTimeHandler")]
      	set {
      		if (id_setMediaTime_J == IntPtr.Zero)
      			id_setMediaTime_J = JNIEnv.GetMethodID (class_ref, "setMediaTime", "(J)V");
      		if (GetType () == ThresholdType)
      			JNIEnv.CallVoidMethod (Handle, id_setMediaTime_J, new JValue (value));
      		else
      			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMediaTime", "(J)V"), new JValue (value));
      	}
      }

      /// <summary>
      /// Cached delegate for the Java getSegmentDuration callback, which returns a long.
      /// </summary>
      static Delegate cb_getSegmentDuration;
#pragma warning disable 0169
      static Delegate GetGetSegmentDurationHandler ()
      {
        if (cb_getSegmentDuration == null)
          cb_getSegmentDuration = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, long>) n_GetSegmentDuration);
        return cb_getSegmentDuration;
      }

      static long n_GetSegmentDuration (IntPtr jnienv, IntPtr native__this)
      {
        global::Com.Coremedia.Iso.Boxes.EditListBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        return __this.SegmentDuration;
      }
#pragma warning restore 0169

      static Delegate cb_setSegmentDuration_J;
#pragma warning disable 0169
      static Delegate GetSetSegmentDuration_JHandler ()
      {
        if (cb_setSegmentDuration_J == null)
          cb_setSegmentDuration_J = JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, long>) n_SetSegmentDuration_J);
        return cb_setSegmentDuration_J;
      }

      static void n_SetSegmentDuration_J (IntPtr jnienv, IntPtr native__this, long p0)
      {
        global::Com.Coremedia.Iso.Boxes.EditListBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        __this.SegmentDuration = p0;
      }
#pragma warning restore 0169

      static IntPtr id_getSegmentDuration;
      static IntPtr id_setSegmentDuration_J;
      /// <summary>
      /// Segment duration as a Java long, read with "()J" and written with "(J)V" through the same
      /// virtual or nonvirtual dispatch.
      /// </summary>
      public virtual unsafe long SegmentDuration {
        [Register ("getSegmentDuration", "()J", "GetGetSegmentDurationHandler")]
        get {
          if (id_getSegmentDuration == IntPtr.Zero)
            id_getSegmentDuration = JNIEnv.GetMethodID (class_ref, "getSegmentDuration", "()J");
          try {

            if (GetType () == ThresholdType)
              return JNIEnv.CallLongMethod  (Handle, id_getSegmentDuration);
            else
              return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSegmentDuration", "()J"));
          } finally {
          }
        }
      	[Register ("setSegmentDuration", "(J)V", "GetSetSegmentDurationHandler")]
      	set {
      		if (id_setSegmentDuration_J == IntPtr.Zero)
      			id_setSegmentDuration_J = JNIEnv.GetMethodID (class_ref, "setSegmentDuration", "(J)V");
      		if (GetType () == ThresholdType)
      			JNIEnv.CallVoidMethod (Handle, id_setSegmentDuration_J, new JValue (value));
      		else
      			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSegmentDuration", "(J)V"), new JValue (value));
      	}
      }

      /// <summary>
      /// Cached delegate that links Entry's Java getContent(ByteBuffer) to
      /// n_GetContent_Ljava_nio_ByteBuffer_.
      /// </summary>
      static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
      static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
      {
        if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
          cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
        return cb_getContent_Ljava_nio_ByteBuffer_;
      }

      /// <summary>
      /// Forwards a Java getContent call on an Entry, together with its buffer, to the managed
      /// peer.
      /// </summary>
      static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
      {
        global::Com.Coremedia.Iso.Boxes.EditListBox.Entry __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.EditListBox.Entry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
        __this.GetContent (p0);
      }

      /// <summary>
      /// Calls the Java getContent with the given ByteBuffer; "(Ljava/nio/ByteBuffer;)V" means one
      /// buffer argument and no result.
      /// </summary>
      [Register ("getContent", "(Ljava/nio/ByteBuffer;)V", "GetGetContent_Ljava_nio_ByteBuffer_Handler")]
      public virtual unsafe void GetContent (global::Java.Nio.ByteBuffer p0)
      {
      	if (id_getContent_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
      		id_getContent_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "getContent", "(Ljava/nio/ByteBuffer;)V");
      	// p0 is passed as a JValue holding its Java reference; subclasses reach Entry's own
      	// getContent through the nonvirtual call.
      	if (GetType () == ThresholdType)
      		JNIEnv.CallVoidMethod (Handle, id_getContent_Ljava_nio_ByteBuffer_, new JValue (p0));
      	else
      		JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContent", "(Ljava/nio/ByteBuffer;)V"), new JValue (p0));
      }
#pragma warning restore 0169

      /// <summary>
      /// Method ID cache for Entry.getContent, filled by GetContent on its first call.
      /// </summary>
      static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
    }
  }
}
