/*
 * Exposes a Java track class and its nested namespace-context class to C# through JNI. Each public
 * member caches a method ID, calls into Java and converts the returned local reference into a
 * managed string, array, list or peer object. Each static n_ method does the reverse: when Java
 * calls one of these methods on an object whose managed type overrides it, the runtime enters
 * through the delegate returned by the matching Get...Handler. That delegate looks up the managed
 * peer, runs the managed member and converts the result back into a JNI handle. All caches are
 * static fields that are filled lazily on first use and shared by every instance.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Coremedia.Iso.Boxes;
using Com.Googlecode.Mp4parser.Authoring;
using Java.IO;
using Java.Interop;
using Java.Lang;
using Java.Util;

namespace Com.Googlecode.Mp4parser.Authoring.Tracks
{
    [Register("com/googlecode/mp4parser/authoring/tracks/SMPTETTTrackImpl", DoNotGenerateAcw = true)]
    public partial class SMPTETTTrackImpl : AbstractTrack
    {
        /// <summary>
        /// The Register attribute ties this constant to the Java field SMPTE_TT_NAMESPACE, so both
        /// sides use the same namespace string.
        /// </summary>
        [Register("SMPTE_TT_NAMESPACE")]
        public const string SmpteTtNamespace = "http://www.smpte-ra.org/schemas/2052-1/2010/smpte-tt";

        /// <summary>
        /// Filled by JNIEnv.FindClass on first use of class_ref. Later lookups reuse it instead of
        /// searching for the class again.
        /// </summary>
        internal static IntPtr java_class_handle;

        static IntPtr id_ctor_arrayLjava_io_File_;

        /// <summary>
        /// Used by the runtime to wrap an existing Java object. The transfer argument says whether
        /// this wrapper now owns the incoming reference and must release it.
        /// </summary>
        protected SMPTETTTrackImpl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Every method-ID lookup in the outer class resolves against this handle, so the Java
        /// class is found once and then reused.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/googlecode/mp4parser/authoring/tracks/SMPTETTTrackImpl", ref java_class_handle); }
        }

        /// <summary>
        /// Names the Java class whose own implementation runs when a managed subclass calls a
        /// member non-virtually.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>
        /// Each member compares GetType() against this type to decide whether the object is an
        /// instance of this exact wrapper or of a managed subclass.
        /// </summary>
        protected override Type ThresholdType
        {
            get { return typeof(SMPTETTTrackImpl); }
        }
        /// <summary>
        /// Holds the delegate built by GetGetHandlerHandler so it is created only once and stays
        /// referenced for as long as Java may call it.
        /// </summary>
        static Delegate cb_getHandler;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on Handler names this method as its connector. The returned
        /// delegate becomes the native body of getHandler for Java subclasses that are backed by
        /// managed code.
        /// </summary>
        static Delegate GetGetHandlerHandler()
        {
            if (cb_getHandler == null)
                cb_getHandler = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetHandler);
            return cb_getHandler;
        }

        /// <summary>
        /// Java owns the incoming this reference, so DoNotTransfer is used and the lookup does not
        /// release it. The managed Handler string is turned into a new Java string that is returned
        /// to the caller.
        /// </summary>
        static IntPtr n_GetHandler(IntPtr jnienv, IntPtr native__this)
        {
            var __this = GetObject<SMPTETTTrackImpl>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.Handler);
        }
#pragma warning restore 0169

        /// <summary>
        /// JNI method ID for getHandler with signature ()Ljava/lang/String;, resolved on the first
        /// call and reused after that.
        /// </summary>
        static IntPtr id_getHandler;
        public override unsafe string Handler
        {
            [Register("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler")]
            get
            {
                if (id_getHandler == IntPtr.Zero)
                    id_getHandler = JNIEnv.GetMethodID(class_ref, "getHandler", "()Ljava/lang/String;");
                try
                {

                    // For an exact instance, a normal virtual call is enough. For a managed
                    // subclass, a virtual call would land on the Java override, which comes back
                    // into managed code and reaches this getter again, without end. The
                    // non-virtual call against ThresholdClass runs the Java implementation
                    // directly to avoid that loop.
                    if (GetType() == ThresholdType)
                        return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getHandler), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getHandler", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        static Delegate cb_getSampleDescriptionBox;
#pragma warning disable 0169
        static Delegate GetGetSampleDescriptionBoxHandler()
        {
            if (cb_getSampleDescriptionBox == null)
                cb_getSampleDescriptionBox = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDescriptionBox);
            return cb_getSampleDescriptionBox;
        }

        static IntPtr n_GetSampleDescriptionBox(IntPtr jnienv, IntPtr native__this)
        {
            var __this = GetObject<SMPTETTTrackImpl>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The cast lets ToLocalJniHandle hand Java a local reference to the Java object behind
            // the managed SampleDescriptionBox.
            return JNIEnv.ToLocalJniHandle((Java.Lang.Object)__this.SampleDescriptionBox);
        }
#pragma warning restore 0169

        static IntPtr id_getSampleDescriptionBox;
        public override unsafe SampleDescriptionBox SampleDescriptionBox
        {
            [Register("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler")]
            get
            {
                if (id_getSampleDescriptionBox == IntPtr.Zero)
                    id_getSampleDescriptionBox = JNIEnv.GetMethodID(class_ref, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;");
                try
                {

                    // TransferLocalRef gives the local reference returned by Java to the wrapper,
                    // which releases it once the managed peer exists.
                    if (GetType() == ThresholdType)
                        return global::Java.Lang.Object.GetObject<SampleDescriptionBox>(JNIEnv.CallObjectMethod(Handle, id_getSampleDescriptionBox), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Java.Lang.Object.GetObject<SampleDescriptionBox>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;")), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        static Delegate cb_getSamples;
#pragma warning disable 0169
        static Delegate GetGetSamplesHandler()
        {
            if (cb_getSamples == null)
                cb_getSamples = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetSamples);
            return cb_getSamples;
        }

        static IntPtr n_GetSamples(IntPtr jnienv, IntPtr native__this)
        {
            var __this = GetObject<SMPTETTTrackImpl>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JavaList<ISample>.ToLocalJniHandle turns the managed sample list into a Java list
            // handle, matching the ()Ljava/util/List; return type Java expects.
            return JavaList<ISample>.ToLocalJniHandle(__this.Samples);
        }
#pragma warning restore 0169

        static IntPtr id_getSamples;
        public override unsafe global::System.Collections.Generic.IList<ISample> Samples
        {
            [Register("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler")]
            get
            {
                if (id_getSamples == IntPtr.Zero)
                    id_getSamples = JNIEnv.GetMethodID(class_ref, "getSamples", "()Ljava/util/List;");
                try
                {

                    // JavaList<ISample>.FromJniHandle exposes the returned java.util.List as an
                    // IList<ISample>, taking over the local reference because of TransferLocalRef.
                    if (GetType() == ThresholdType)
                        return JavaList<ISample>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getSamples), JniHandleOwnership.TransferLocalRef);
                    else
                        return JavaList<ISample>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getSamples", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        static Delegate cb_getTrackMetaData;
#pragma warning disable 0169
        static Delegate GetGetTrackMetaDataHandler()
        {
            if (cb_getTrackMetaData == null)
                cb_getTrackMetaData = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackMetaData);
            return cb_getTrackMetaData;
        }

        static IntPtr n_GetTrackMetaData(IntPtr jnienv, IntPtr native__this)
        {
            var __this = GetObject<SMPTETTTrackImpl>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Same pattern as the sample description box: the managed metadata object is cast to
            // its Java peer so a local handle can be returned.
            return JNIEnv.ToLocalJniHandle((Java.Lang.Object)__this.TrackMetaData);
        }
#pragma warning restore 0169

        static IntPtr id_getTrackMetaData;
        public override unsafe TrackMetaData TrackMetaData
        {
            [Register("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler")]
            get
            {
                if (id_getTrackMetaData == IntPtr.Zero)
                    id_getTrackMetaData = JNIEnv.GetMethodID(class_ref, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;");
                try
                {

                    // The signature string must match the Java method's declared return type
                    // exactly, or GetMethodID cannot find the method.
                    if (GetType() == ThresholdType)
                        return global::Java.Lang.Object.GetObject<TrackMetaData>(JNIEnv.CallObjectMethod(Handle, id_getTrackMetaData), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Java.Lang.Object.GetObject<TrackMetaData>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;")), JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        static Delegate cb_close;
#pragma warning disable 0169
        static Delegate GetCloseHandler()
        {
            if (cb_close == null)
                cb_close = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_Close);
            return cb_close;
        }

        /// <summary>
        /// Runs the managed Close, which may be an override in a subclass, when Java calls close on
        /// a managed-backed instance.
        /// </summary>
        static void n_Close(IntPtr jnienv, IntPtr native__this)
        {
            var __this = GetObject<SMPTETTTrackImpl>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Close();
        }
#pragma warning restore 0169

        static IntPtr id_close;

        [Register("close", "()V", "GetCloseHandler")]
        public override void Close()
        {
            if (id_close == IntPtr.Zero)
                id_close = JNIEnv.GetMethodID(class_ref, "close", "()V");
            try
            {

                // Same exact-type test as the getters; a void JNI call is used because close has
                // signature ()V and returns nothing.
                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_close);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "close", "()V"));
            }
            finally
            {
            }
        }

        static IntPtr id_earliestTimestamp_Lorg_w3c_dom_Document_;
        static IntPtr id_getLanguage_Lorg_w3c_dom_Document_;
        static Delegate cb_getSampleDurations;
#pragma warning disable 0169
        static Delegate GetGetSampleDurationsHandler()
        {
            if (cb_getSampleDurations == null)
                cb_getSampleDurations = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleDurations);
            return cb_getSampleDurations;
        }

        static IntPtr n_GetSampleDurations(IntPtr jnienv, IntPtr native__this)
        {
            var __this = GetObject<SMPTETTTrackImpl>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JNIEnv.NewArray copies the managed long[] into a new Java long array for the ()[J
            // return.
            return JNIEnv.NewArray(__this.GetSampleDurations());
        }
#pragma warning restore 0169

        static IntPtr id_getSampleDurations;

        [Register("getSampleDurations", "()[J", "GetGetSampleDurationsHandler")]
        public override unsafe long[] GetSampleDurations()
        {
            // In the signature ()[J, [J is the JNI notation for a Java long array. It has to match
            // the Java declaration for the lookup to succeed.
            if (id_getSampleDurations == IntPtr.Zero)
                id_getSampleDurations = JNIEnv.GetMethodID(class_ref, "getSampleDurations", "()[J");
            try
            {

                // JNIEnv.GetArray reads the returned Java array as elements of type long and
                // produces a managed long[]. The returned reference is released via
                // TransferLocalRef.
                if (GetType() == ThresholdType)
                    return (long[]) JNIEnv.GetArray(JNIEnv.CallObjectMethod(Handle, id_getSampleDurations), JniHandleOwnership.TransferLocalRef, typeof (long));
                else
                    return (long[]) JNIEnv.GetArray(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getSampleDurations", "()[J")), JniHandleOwnership.TransferLocalRef, typeof (long));
            }
            finally
            {
            }
        }

        static IntPtr id_latestTimestamp_Lorg_w3c_dom_Document_;
        [Register ("com/googlecode/mp4parser/authoring/tracks/SMPTETTTrackImpl$TextTrackNamespaceContext", DoNotGenerateAcw=true)]
        public partial class TextTrackNamespaceContext : Java.Lang.Object, Javax.Xml.Namespace.INamespaceContext {
	
			/// <summary>
			/// The nested class keeps its own class handle, separate from the outer one, because it
			/// binds a different Java class.
			/// </summary>
			internal static IntPtr java_class_handle;

			protected TextTrackNamespaceContext (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			/// <summary>
			/// The $ in the name is the JNI notation for a nested Java class inside
			/// SMPTETTTrackImpl.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/SMPTETTTrackImpl$TextTrackNamespaceContext", ref java_class_handle);
				}
			}

			/// <summary>
			/// Plays the same role as in the outer class, but points at the nested Java class for
			/// non-virtual calls.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (TextTrackNamespaceContext); }
			}

			/// <summary>
			/// Each of the three namespace-context methods has its own cached delegate, connector,
			/// callback and method ID, following the same lazy pattern.
			/// </summary>
			static Delegate cb_getNamespaceURI_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGetNamespaceURI_Ljava_lang_String_Handler ()
			{
				if (cb_getNamespaceURI_Ljava_lang_String_ == null)
					cb_getNamespaceURI_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetNamespaceURI_Ljava_lang_String_);
				return cb_getNamespaceURI_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for Java's getNamespaceURI on a managed-backed instance. The string
			/// argument is read with DoNotTransfer because the Java caller still owns that
			/// reference.
			/// </summary>
			static IntPtr n_GetNamespaceURI_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				TextTrackNamespaceContext __this = global::Java.Lang.Object.GetObject<TextTrackNamespaceContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.NewString (__this.GetNamespaceURI (p0));
				return __ret;
			}

#pragma warning restore 0169

			static IntPtr id_getNamespaceURI_Ljava_lang_String_;

			static Delegate cb_getPrefix_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGetPrefix_Ljava_lang_String_Handler ()
			{
				if (cb_getPrefix_Ljava_lang_String_ == null)
					cb_getPrefix_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetPrefix_Ljava_lang_String_);
				return cb_getPrefix_Ljava_lang_String_;
			}

			static IntPtr n_GetPrefix_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				TextTrackNamespaceContext __this = global::Java.Lang.Object.GetObject<TextTrackNamespaceContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The managed prefix result becomes a new Java string; Java receives this local
				// reference as the return value.
				IntPtr __ret = JNIEnv.NewString (__this.GetPrefix (p0));
				return __ret;
			}

#pragma warning restore 0169

			static IntPtr id_getPrefix_Ljava_lang_String_;

			static Delegate cb_getPrefixes_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGetPrefixes_Ljava_lang_String_Handler ()
			{
				if (cb_getPrefixes_Ljava_lang_String_ == null)
					cb_getPrefixes_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetPrefixes_Ljava_lang_String_);
				return cb_getPrefixes_Ljava_lang_String_;
			}

			static IntPtr n_GetPrefixes_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				TextTrackNamespaceContext __this = global::Java.Lang.Object.GetObject<TextTrackNamespaceContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The cast to IJavaObject lets ToLocalJniHandle return a reference to the Java
				// iterator behind the managed IIterator.
				IntPtr __ret = JNIEnv.ToLocalJniHandle ((IJavaObject) __this.GetPrefixes (p0));
				return __ret;
			}

#pragma warning restore 0169

			static IntPtr id_getPrefixes_Ljava_lang_String_;

			[Register ("getNamespaceURI", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetNamespaceURI_Ljava_lang_String_Handler")]
			public virtual unsafe string GetNamespaceURI (string p0)
			{
				if (id_getNamespaceURI_Ljava_lang_String_ == IntPtr.Zero)
					id_getNamespaceURI_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getNamespaceURI", "(Ljava/lang/String;)Ljava/lang/String;");
				// NewString creates a local reference for the argument. It has to stay valid until
				// the Java call finishes, which is why it is released only in the finally block.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getNamespaceURI_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNamespaceURI", "(Ljava/lang/String;)Ljava/lang/String;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the argument's local reference whether the call returns or throws,
					// so repeated calls do not use up the JNI local reference table.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[Register ("getPrefix", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetPrefix_Ljava_lang_String_Handler")]
			public virtual unsafe string GetPrefix (string p0)
			{
				if (id_getPrefix_Ljava_lang_String_ == IntPtr.Zero)
					id_getPrefix_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getPrefix", "(Ljava/lang/String;)Ljava/lang/String;");
				// Same argument handling as GetNamespaceURI: the string is created as a local
				// reference, passed as a JValue and released in finally.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getPrefix_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPrefix", "(Ljava/lang/String;)Ljava/lang/String;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[Register ("getPrefixes", "(Ljava/lang/String;)Ljava/util/Iterator;", "GetGetPrefixes_Ljava_lang_String_Handler")]
			public virtual unsafe global::Java.Util.IIterator GetPrefixes (string p0)
			{
				if (id_getPrefixes_Ljava_lang_String_ == IntPtr.Zero)
					id_getPrefixes_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getPrefixes", "(Ljava/lang/String;)Ljava/util/Iterator;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// The returned java.util.Iterator is wrapped as a managed IIterator, and the
					// wrapper takes ownership of the local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Util.IIterator> (JNIEnv.CallObjectMethod (Handle, id_getPrefixes_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Util.IIterator> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPrefixes", "(Ljava/lang/String;)Ljava/util/Iterator;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the argument string created before the call, on both the normal and
					// the exception path.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			}
    }
}
