/*
 * Lets C# code create and call the Java H265TrackImpl class and its nested LookAhead,
 * NalUnitHeader and PARSE_STATE types through JNI, with each C# object holding a handle to its
 * Java peer. Each wrapper finds its Java class through class_ref and stores constructor, field and
 * virtual-call IDs in static fields on first use; the non-virtual path looks its ID up on each
 * call instead. Calls from C# go through JNIEnv, with a virtual call for the exact wrapper type
 * and a non-virtual call for a managed subclass. Calls from Java into managed overrides come in
 * through the static n_ methods, which the Get...Handler methods named in each Register attribute
 * give to the runtime.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;
using Com.Googlecode.Mp4parser;
using Com.Googlecode.Mp4parser.Authoring;
using Java.Nio;
using Java.Util;


namespace Com.Googlecode.Mp4parser.Authoring.Tracks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/tracks/H265TrackImpl", DoNotGenerateAcw=true)]
	public class H265TrackImpl : global::Java.Lang.Object {
	

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='AUD_NUT']"
		[Register ("AUD_NUT")]
		public const int AudNut = (int) 35;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='PPS_NUT']"
		[Register ("PPS_NUT")]
		public const int PpsNut = (int) 34;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='PREFIX_SEI_NUT']"
		[Register ("PREFIX_SEI_NUT")]
		public const int PrefixSeiNut = (int) 39;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='RSV_NVCL41']"
		[Register ("RSV_NVCL41")]
		public const int RsvNvcl41 = (int) 41;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='RSV_NVCL42']"
		[Register ("RSV_NVCL42")]
		public const int RsvNvcl42 = (int) 42;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='RSV_NVCL43']"
		[Register ("RSV_NVCL43")]
		public const int RsvNvcl43 = (int) 43;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='RSV_NVCL44']"
		[Register ("RSV_NVCL44")]
		public const int RsvNvcl44 = (int) 44;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='SPS_NUT']"
		[Register ("SPS_NUT")]
		public const int SpsNut = (int) 33;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='UNSPEC48']"
		[Register ("UNSPEC48")]
		public const int Unspec48 = (int) 48;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='UNSPEC49']"
		[Register ("UNSPEC49")]
		public const int Unspec49 = (int) 49;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='UNSPEC50']"
		[Register ("UNSPEC50")]
		public const int Unspec50 = (int) 50;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='UNSPEC51']"
		[Register ("UNSPEC51")]
		public const int Unspec51 = (int) 51;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='UNSPEC52']"
		[Register ("UNSPEC52")]
		public const int Unspec52 = (int) 52;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='UNSPEC53']"
		[Register ("UNSPEC53")]
		public const int Unspec53 = (int) 53;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='UNSPEC54']"
		[Register ("UNSPEC54")]
		public const int Unspec54 = (int) 54;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='UNSPEC55']"
		[Register ("UNSPEC55")]
		public const int Unspec55 = (int) 55;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/field[@name='VPS_NUT']"
		[Register ("VPS_NUT")]
		public const int VpsNut = (int) 32;
		/// <summary>
		/// Hides the base class field so this wrapper keeps its own cached class reference; it
		/// starts as zero and is filled by the first class_ref read.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// JNIEnv.FindClass looks the class up only while java_class_handle is zero and
				// stores the result there, so every later read returns the cached reference
				// without another JNI lookup.
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/H265TrackImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together mark the Java class this wrapper binds; the
		/// method wrappers below compare GetType() with ThresholdType to choose between a virtual
		/// and a non-virtual JNI call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (H265TrackImpl); }
		}

		/// <summary>
		/// Wraps an already existing Java object without creating a new one; transfer tells whether
		/// the wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected H265TrackImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the one-argument Java constructor, looked up on the first construction of
		/// an exact H265TrackImpl and reused afterwards.
		/// </summary>
		static IntPtr id_ctor_Lcom_googlecode_mp4parser_DataSource_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/constructor[@name='H265TrackImpl' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.DataSource']]"
		[Register (".ctor", "(Lcom/googlecode/mp4parser/DataSource;)V", "")]
		public unsafe H265TrackImpl (global::Com.Googlecode.Mp4parser.DataSource p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already bound to this object, so creating a
			// second Java object must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass the Java peer must be an instance of the subclass's own
				// Java class, so creation goes by GetType() and the constructor signature rather
				// than by the cached ID for this class.
				if (GetType () != typeof (H265TrackImpl)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/googlecode/mp4parser/DataSource;)V", new JValue (p0)),
							JniHandleOwnership.TransferLocalRef);
					// FinishCreateInstance runs the Java constructor with the same DataSource
					// argument on the object that StartCreateInstance allocated; the two steps
					// must pair, and the return keeps the exact-type path below from running a
					// second time.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/googlecode/mp4parser/DataSource;)V", new JValue (p0));
					return;
				}

				// Exact type: the cached constructor ID is filled on first use, then the same
				// allocate-then-construct pair runs against class_ref.
				if (id_ctor_Lcom_googlecode_mp4parser_DataSource_ == IntPtr.Zero)
					id_ctor_Lcom_googlecode_mp4parser_DataSource_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/googlecode/mp4parser/DataSource;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_googlecode_mp4parser_DataSource_, new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_googlecode_mp4parser_DataSource_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the Java-to-managed path of createSample; it is built once from
		/// n_CreateSample_Ljava_util_List_ and then reused.
		/// </summary>
		static Delegate cb_createSample_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the third argument of the Register attribute on CreateSample; the runtime calls
		/// it by that name when a managed subclass overrides CreateSample, so renaming it breaks
		/// the link from Java.
		/// </summary>
		static Delegate GetCreateSample_Ljava_util_List_Handler ()
		{
			if (cb_createSample_Ljava_util_List_ == null)
				cb_createSample_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateSample_Ljava_util_List_);
			return cb_createSample_Ljava_util_List_;
		}

		/// <summary>
		/// Entry point when Java calls createSample on an object whose managed type overrides it:
		/// the Java this and list are wrapped without taking over their references, since those
		/// belong to the JNI call, then the virtual CreateSample runs so the override is reached.
		/// </summary>
		static IntPtr n_CreateSample_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Java.Nio.ByteBuffer> p0 = global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			// The sample goes back to Java as a new local reference, which the JNI caller owns
			// from here on.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateSample (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the virtual call path, filled on first use; the non-virtual path below
		/// looks its ID up on each call.
		/// </summary>
		static IntPtr id_createSample_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/method[@name='createSample' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.nio.ByteBuffer&gt;']]"
		[Register ("createSample", "(Ljava/util/List;)Lcom/googlecode/mp4parser/authoring/Sample;", "GetCreateSample_Ljava_util_List_Handler")]
		public virtual unsafe global::Com.Googlecode.Mp4parser.Authoring.ISample CreateSample (global::System.Collections.Generic.IList<Java.Nio.ByteBuffer> p0)
		{
			if (id_createSample_Ljava_util_List_ == IntPtr.Zero)
				id_createSample_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "createSample", "(Ljava/util/List;)Lcom/googlecode/mp4parser/authoring/Sample;");
			// The managed list is turned into a Java list reference for the call; the finally
			// block releases it whether the call returns or throws.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.ToLocalJniHandle (p0);
			try {
				// Like GetFrameRate, a managed subclass gets a non-virtual call, so a managed
				// override that calls base reaches the Java code and not itself.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ISample> (JNIEnv.CallObjectMethod  (Handle, id_createSample_Ljava_util_List_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ISample> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createSample", "(Ljava/util/List;)Lcom/googlecode/mp4parser/authoring/Sample;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Freeing the reference here keeps repeated CreateSample calls from piling up JNI
				// local references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into a managed override of getFrameRate, created once by
		/// the handler below.
		/// </summary>
		static Delegate cb_getFrameRate_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		/// <summary>
		/// Reached only through the handler name in GetFrameRate's Register attribute, so that name
		/// and this method must stay in step.
		/// </summary>
		static Delegate GetGetFrameRate_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getFrameRate_Ljava_nio_ByteBuffer_ == null)
				cb_getFrameRate_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetFrameRate_Ljava_nio_ByteBuffer_);
			return cb_getFrameRate_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Wraps the Java this and ByteBuffer without taking ownership of their references, then
		/// dispatches to the virtual GetFrameRate; the int result passes back to Java unchanged.
		/// </summary>
		static int n_GetFrameRate_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetFrameRate (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the virtual call, filled on the first GetFrameRate call.
		/// </summary>
		static IntPtr id_getFrameRate_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/method[@name='getFrameRate' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("getFrameRate", "(Ljava/nio/ByteBuffer;)I", "GetGetFrameRate_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe int GetFrameRate (global::Java.Nio.ByteBuffer p0)
		{
			if (id_getFrameRate_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_getFrameRate_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "getFrameRate", "(Ljava/nio/ByteBuffer;)I");
			try {
				// An exact H265TrackImpl makes an ordinary virtual call; a managed subclass calls
				// the Java method non-virtually on ThresholdClass, so a managed override that
				// calls base runs the Java code instead of being dispatched back into itself.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getFrameRate_Ljava_nio_ByteBuffer_, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFrameRate", "(Ljava/nio/ByteBuffer;)I"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the Java-to-managed path of getNalUnitHeader.
		/// </summary>
		static Delegate cb_getNalUnitHeader_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetGetNalUnitHeader_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getNalUnitHeader_Ljava_nio_ByteBuffer_ == null)
				cb_getNalUnitHeader_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetNalUnitHeader_Ljava_nio_ByteBuffer_);
			return cb_getNalUnitHeader_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Wraps both arguments without taking their references, calls the virtual
		/// GetNalUnitHeader, and returns the header to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetNalUnitHeader_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetNalUnitHeader (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the virtual call path of getNalUnitHeader, filled on first use.
		/// </summary>
		static IntPtr id_getNalUnitHeader_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/method[@name='getNalUnitHeader' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("getNalUnitHeader", "(Ljava/nio/ByteBuffer;)Lcom/googlecode/mp4parser/authoring/tracks/H265TrackImpl$NalUnitHeader;", "GetGetNalUnitHeader_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.NalUnitHeader GetNalUnitHeader (global::Java.Nio.ByteBuffer p0)
		{
			if (id_getNalUnitHeader_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_getNalUnitHeader_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "getNalUnitHeader", "(Ljava/nio/ByteBuffer;)Lcom/googlecode/mp4parser/authoring/tracks/H265TrackImpl$NalUnitHeader;");
			try {
				// A managed subclass gets a non-virtual call, and the returned local
				// reference is taken over by the wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.NalUnitHeader> (JNIEnv.CallObjectMethod  (Handle, id_getNalUnitHeader_Ljava_nio_ByteBuffer_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.NalUnitHeader> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNalUnitHeader", "(Ljava/nio/ByteBuffer;)Lcom/googlecode/mp4parser/authoring/tracks/H265TrackImpl$NalUnitHeader;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static method ID for main; a static call has no virtual or non-virtual choice, so it
		/// always goes to class_ref.
		/// </summary>
		static IntPtr id_main_arrayLjava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl']/method[@name='main' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[Register ("main", "([Ljava/lang/String;)V", "")]
		public static unsafe void Main (string[] p0)
		{
			if (id_main_arrayLjava_lang_String_ == IntPtr.Zero)
				id_main_arrayLjava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "main", "([Ljava/lang/String;)V");
			// The managed string array is copied into a new Java String array for the call.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JNIEnv.CallStaticVoidMethod (class_ref, id_main_arrayLjava_lang_String_, new JValue (native_p0));
			} finally {
				// When an array was given, elements the Java main wrote into its copy are copied
				// back into p0 before the local reference is freed, so the caller sees those
				// changes.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl.LookAhead']"
		[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/tracks/H265TrackImpl$LookAhead", DoNotGenerateAcw=true)]
		public class LookAhead : global::Java.Lang.Object {

			/// <summary>
			/// Own cached class reference for the nested Java class, filled by the first class_ref
			/// read.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/H265TrackImpl$LookAhead", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used with ThresholdType by Nal and FillBuffer to choose a virtual or non-virtual JNI
			/// call.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (H265TrackImpl.LookAhead); }
			}

			/// <summary>
			/// With only this protected constructor, C# code cannot create a new Java LookAhead
			/// through this class; it wraps Java objects that already exist.
			/// </summary>
			protected LookAhead (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached delegate for Java calls of getNal on a managed subclass that overrides Nal.
			/// </summary>
			static Delegate cb_getNal;
#pragma warning disable 0169
			static Delegate GetGetNalHandler ()
			{
				if (cb_getNal == null)
					cb_getNal = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNal);
				return cb_getNal;
			}

			/// <summary>
			/// Wraps the Java this without taking its reference and returns the Nal property's
			/// buffer to Java as a new local reference.
			/// </summary>
			static IntPtr n_GetNal (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.LookAhead __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.LookAhead> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Nal);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for getNal on the virtual path, filled on the first read of Nal.
			/// </summary>
			static IntPtr id_getNal;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl.LookAhead']/method[@name='getNal' and count(parameter)=0"
			public virtual unsafe global::Java.Nio.ByteBuffer Nal {
				// The Register attribute sits on the get accessor because the Java getter getNal
				// is exposed as the C# property Nal.
				[Register ("getNal", "()Ljava/nio/ByteBuffer;", "GetGetNalHandler")]
				get {
					if (id_getNal == IntPtr.Zero)
						id_getNal = JNIEnv.GetMethodID (class_ref, "getNal", "()Ljava/nio/ByteBuffer;");
					try {
						// Each read calls into Java and wraps the returned buffer with
						// TransferLocalRef, so the wrapper owns that reference; a managed subclass
						// gets the non-virtual call.
						if (GetType () == ThresholdType)
							return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallObjectMethod  (Handle, id_getNal), JniHandleOwnership.TransferLocalRef);
						else
							return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNal", "()Ljava/nio/ByteBuffer;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Cached delegate for Java calls of fillBuffer on a managed override.
			/// </summary>
			static Delegate cb_fillBuffer;
#pragma warning disable 0169
			static Delegate GetFillBufferHandler ()
			{
				if (cb_fillBuffer == null)
					cb_fillBuffer = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_FillBuffer);
				return cb_fillBuffer;
			}

			/// <summary>
			/// Wraps the Java this without owning its reference and runs the virtual FillBuffer, so
			/// a managed override is reached.
			/// </summary>
			static void n_FillBuffer (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.LookAhead __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.LookAhead> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.FillBuffer ();
			}
#pragma warning restore 0169

			/// <summary>
			/// ID for the virtual call to fillBuffer, filled on first use.
			/// </summary>
			static IntPtr id_fillBuffer;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl.LookAhead']/method[@name='fillBuffer' and count(parameter)=0"
			[Register ("fillBuffer", "()V", "GetFillBufferHandler")]
			public virtual unsafe void FillBuffer ()
			{
				if (id_fillBuffer == IntPtr.Zero)
					id_fillBuffer = JNIEnv.GetMethodID (class_ref, "fillBuffer", "()V");
				try {
					// Void call with no arguments; the virtual or non-virtual choice follows the
					// same rule as the outer class's methods.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_fillBuffer);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fillBuffer", "()V"));
				} finally {
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl.NalUnitHeader']"
		[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/tracks/H265TrackImpl$NalUnitHeader", DoNotGenerateAcw=true)]
		public class NalUnitHeader : global::Java.Lang.Object {

			/// <summary>
			/// Own cached class reference for the nested header class, separate from the outer
			/// class's.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/H265TrackImpl$NalUnitHeader", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (H265TrackImpl.NalUnitHeader); }
			}

			/// <summary>
			/// Wraps an existing Java NalUnitHeader, such as the one GetNalUnitHeader returns.
			/// </summary>
			protected NalUnitHeader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// ID of the no-argument Java constructor, cached on the first construction of an exact
			/// NalUnitHeader.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl.NalUnitHeader']/constructor[@name='H265TrackImpl.NalUnitHeader' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe NalUnitHeader ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java peer is already bound to this object.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass creates its peer through its own Java class by type and
					// signature; the exact type uses the cached constructor ID on class_ref below.
					if (GetType () != typeof (H265TrackImpl.NalUnitHeader)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl.PARSE_STATE']"
		[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/tracks/H265TrackImpl$PARSE_STATE", DoNotGenerateAcw=true)]
		public sealed class PARSE_STATE : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl.PARSE_STATE']/field[@name='AUD_SEI_SLICE']"
			[Register ("AUD_SEI_SLICE")]
			public static global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.PARSE_STATE AudSeiSlice {
				// Each read fetches the static enum constant from Java and wraps the returned
				// reference with TransferLocalRef; only the field ID is kept between reads.
				get {
					if (AUD_SEI_SLICE_jfieldId == IntPtr.Zero)
						AUD_SEI_SLICE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AUD_SEI_SLICE", "Lcom/googlecode/mp4parser/authoring/tracks/H265TrackImpl$PARSE_STATE;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AUD_SEI_SLICE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.PARSE_STATE> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for AUD_SEI_SLICE, looked up on the first read of AudSeiSlice.
			/// </summary>
			static IntPtr AUD_SEI_SLICE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl.PARSE_STATE']/field[@name='SEI_SLICE']"
			[Register ("SEI_SLICE")]
			public static global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.PARSE_STATE SeiSlice {
				// Same pattern as AudSeiSlice, for the SEI_SLICE constant.
				get {
					if (SEI_SLICE_jfieldId == IntPtr.Zero)
						SEI_SLICE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SEI_SLICE", "Lcom/googlecode/mp4parser/authoring/tracks/H265TrackImpl$PARSE_STATE;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SEI_SLICE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.PARSE_STATE> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr SEI_SLICE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl.PARSE_STATE']/field[@name='SLICE_OES_EOB']"
			[Register ("SLICE_OES_EOB")]
			public static global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.PARSE_STATE SliceOesEob {
				// Same pattern as AudSeiSlice, for the SLICE_OES_EOB constant.
				get {
					if (SLICE_OES_EOB_jfieldId == IntPtr.Zero)
						SLICE_OES_EOB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SLICE_OES_EOB", "Lcom/googlecode/mp4parser/authoring/tracks/H265TrackImpl$PARSE_STATE;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SLICE_OES_EOB_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.PARSE_STATE> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr SLICE_OES_EOB_jfieldId;
			/// <summary>
			/// Own cached class reference for the Java enum, hiding the base field so it is not
			/// shared with other wrappers.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/tracks/H265TrackImpl$PARSE_STATE", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (H265TrackImpl.PARSE_STATE); }
			}

			/// <summary>
			/// Internal, so code outside this assembly cannot make new enum wrappers; instances
			/// come from the static properties or from Values.
			/// </summary>
			internal PARSE_STATE (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_valueOf_Ljava_lang_String_;
			/// <summary>
			/// Method ID of the Java enum's static values method, filled on the first Values call.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.tracks']/class[@name='H265TrackImpl.PARSE_STATE']/method[@name='values' and count(parameter)=0"
			[Register ("values", "()[Lcom/googlecode/mp4parser/authoring/tracks/H265TrackImpl$PARSE_STATE;", "")]
			public static unsafe global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.PARSE_STATE[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/googlecode/mp4parser/authoring/tracks/H265TrackImpl$PARSE_STATE;");
				try {
					// values returns a new Java array; GetArray takes over that local reference
					// and builds a managed array holding one wrapper per Java element.
					return (global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.PARSE_STATE[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Googlecode.Mp4parser.Authoring.Tracks.H265TrackImpl.PARSE_STATE));
				} finally {
				}
			}

		}

	}
}
