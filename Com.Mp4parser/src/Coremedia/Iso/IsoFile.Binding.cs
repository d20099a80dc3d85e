/*
 * Wraps the Java Hex and IsoFile classes as managed peers over JNI. IsoFile can be built from a
 * path string, a DataSource, or a DataSource with a BoxParser. Each constructor either attaches to
 * an existing Java object or creates one, using the subclass's Java peer class when the managed
 * type is derived. The MovieBox, Size and GetBox members call the matching Java methods through
 * cached method IDs, and the static n_ callbacks let Java reach overrides in managed subclasses.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Coremedia.Iso;
using Com.Coremedia.Iso.Boxes;
using Java.IO;
using Java.Nio.Channels;

#pragma warning disable 0105

namespace Com.Coremedia.Iso
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso']/class[@name='Hex']"
	[global::Android.Runtime.Register ("com/coremedia/iso/Hex", DoNotGenerateAcw=true)]
	public partial class Hex : global::Java.Lang.Object {


		/// <summary>
		/// Class reference cache that class_ref fills through JNIEnv.FindClass.
		/// </summary>
		internal static   IntPtr java_class_handle;

		protected Hex (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso']/class[@name='Hex']/constructor[@name='Hex' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public Hex ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Follows the same attach-or-create order as the IsoFile constructors below. An
			// existing handle ends construction, a derived type creates its own Java peer class,
			// and the exact type uses id_ctor.
			if (Handle != IntPtr.Zero)
				return;

			try {
				
				if (GetType () != typeof (Hex)) {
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

		/// <summary>
		/// Resolves the Java Hex class and reuses the cached reference on later reads.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/Hex", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Hex); }
		}

		/// <summary>
		/// Stays zero until the first exact-type Hex construction resolves the no-argument
		/// constructor on class_ref.
		/// </summary>
		static IntPtr id_ctor;
		static IntPtr id_decodeHex_Ljava_lang_String_;
		static IntPtr id_encodeHex_arrayB;
		static IntPtr id_encodeHex_arrayBI;
	}
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']"
	[global::Android.Runtime.Register ("com/coremedia/iso/IsoFile", DoNotGenerateAcw=true)]
	public partial class IsoFile : global::Com.Googlecode.Mp4parser.BasicContainer, global::Java.IO.ICloseable {


		/// <summary>
		/// Cached Java IsoFile class, filled on the first read of class_ref.
		/// </summary>
		internal static   IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java IsoFile. New instances come from the string or DataSource
		/// constructors, since no public no-argument constructor is declared here.
		/// </summary>
		protected IsoFile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/IsoFile", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IsoFile); }
		}

		static Delegate cb_getMovieBox;
#pragma warning disable 0169
		static Delegate GetGetMovieBoxHandler ()
		{
			if (cb_getMovieBox == null)
				cb_getMovieBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMovieBox);
			return cb_getMovieBox;
		}

		static IntPtr n_GetMovieBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.IsoFile __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.IsoFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives the Java caller a new local reference to the MovieBox
			// returned by the managed property.
			return JNIEnv.ToLocalJniHandle (__this.MovieBox);
		}
#pragma warning restore 0169

		static IntPtr id_getMovieBox;
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.MovieBox MovieBox {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/method[@name='getMovieBox' and count(parameter)=0]"
			[Register ("getMovieBox", "()Lcom/coremedia/iso/boxes/MovieBox;", "GetGetMovieBoxHandler")]
			get {
				// The ID is resolved once on class_ref and reused.
				if (id_getMovieBox == IntPtr.Zero)
					id_getMovieBox = JNIEnv.GetMethodID (class_ref, "getMovieBox", "()Lcom/coremedia/iso/boxes/MovieBox;");
				try {
					// GetObject with TransferLocalRef wraps the returned Java object in a MovieBox
					// peer and takes over the local reference produced by CallObjectMethod.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieBox> (JNIEnv.CallObjectMethod  (Handle, id_getMovieBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMovieBox", "()Lcom/coremedia/iso/boxes/MovieBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSize;
#pragma warning disable 0169
		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSize);
			return cb_getSize;
		}

		static long n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Coremedia.Iso.IsoFile __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.IsoFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed Size, so a managed override also answers Java's getSize calls.
			return __this.Size;
		}
#pragma warning restore 0169

		static IntPtr id_getSize;
		static IntPtr id_bytesToFourCC_arrayB;
		static IntPtr id_fourCCtoBytes_Ljava_lang_String_;
		public virtual unsafe long Size {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/method[@name='getSize' and count(parameter)=0]"
			[Register ("getSize", "()J", "GetGetSizeHandler")]
			get {
				if (id_getSize == IntPtr.Zero)
					id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()J");
				try {
					// Java's long result maps directly to the managed long; the derived-type path
					// looks up getSize on ThresholdClass on each call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSize", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_getBox_Ljava_nio_channels_WritableByteChannel_;
#pragma warning disable 0169
		static Delegate GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler ()
		{
			if (cb_getBox_Ljava_nio_channels_WritableByteChannel_ == null)
				cb_getBox_Ljava_nio_channels_WritableByteChannel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetBox_Ljava_nio_channels_WritableByteChannel_);
			return cb_getBox_Ljava_nio_channels_WritableByteChannel_;
		}

		static void n_GetBox_Ljava_nio_channels_WritableByteChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.IsoFile __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.IsoFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java channel as the managed IWritableByteChannel interface without taking
			// over the caller's reference, before GetBox runs.
			global::Java.Nio.Channels.IWritableByteChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IWritableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetBox (p0);
		}
#pragma warning restore 0169

		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/constructor[@name='IsoFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public IsoFile (string p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// This is checked before the string is converted, so attaching to an existing Java
			// object creates no Java String.
			if (Handle != IntPtr.Zero)
				return;

			// native_p0 is a local reference to a new Java String copy of p0. It is passed to both
			// creation steps and so must stay alive until both have run.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				
				// The return inside this branch still runs the finally block, so the string
				// reference is released on every path.
				if (GetType () != typeof (IsoFile)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)), 
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
					return;
				}

				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)), 
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				// Deletes the local Java String after the Java constructor has finished, whether
				// creation succeeded, threw, or returned early.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_ctor_Lcom_googlecode_mp4parser_DataSource_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/constructor[@name='IsoFile' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.DataSource']]"
		[Register (".ctor", "(Lcom/googlecode/mp4parser/DataSource;)V", "")]
		public unsafe IsoFile (global::Com.Googlecode.Mp4parser.DataSource p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;


			try {
				// Keeps the constructor signature in one constant for both creation calls of the
				// derived-type path.
				const string __id = "(Lcom/googlecode/mp4parser/DataSource;)V";
				
				if (GetType () != typeof (IsoFile)) {
					// The one-element JValue array lives on the stack, so no managed allocation is
					// needed; JValue(p0) carries the DataSource's Java handle.
					var __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), __id, __args), JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				if (id_ctor_Lcom_googlecode_mp4parser_DataSource_ == IntPtr.Zero)
					id_ctor_Lcom_googlecode_mp4parser_DataSource_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/googlecode/mp4parser/DataSource;)V");
				// A second stack array serves the exact-type path, which first resolves and caches
				// the constructor ID on class_ref.
				var __args1 = stackalloc JValue [1];
				__args1 [0] = new JValue (p0);
				SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_googlecode_mp4parser_DataSource_, __args1), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_googlecode_mp4parser_DataSource_, __args1);
			} finally {
			}
		}

		static IntPtr id_ctor_Lcom_googlecode_mp4parser_DataSource_Lcom_coremedia_iso_BoxParser_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/constructor[@name='IsoFile' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.DataSource'] and parameter[2][@type='com.coremedia.iso.BoxParser']]"
		[Register (".ctor", "(Lcom/googlecode/mp4parser/DataSource;Lcom/coremedia/iso/BoxParser;)V", "")]
		public unsafe IsoFile (global::Com.Googlecode.Mp4parser.DataSource p0, global::Com.Coremedia.Iso.BoxParser p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;


			try {
				const string __id = "(Lcom/googlecode/mp4parser/DataSource;Lcom/coremedia/iso/BoxParser;)V";
				
				// Both arguments go in order, DataSource then BoxParser, matching the two
				// parameters in the signature constant.
				if (GetType () != typeof (IsoFile)) {
					var __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), __id, __args), JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				// As with the other constructors, the ID is resolved on the first exact-type use.
				if (id_ctor_Lcom_googlecode_mp4parser_DataSource_Lcom_coremedia_iso_BoxParser_ == IntPtr.Zero)
					id_ctor_Lcom_googlecode_mp4parser_DataSource_Lcom_coremedia_iso_BoxParser_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/googlecode/mp4parser/DataSource;Lcom/coremedia/iso/BoxParser;)V");
				var __args1 = stackalloc JValue [2];
				__args1 [0] = new JValue (p0);
				__args1 [1] = new JValue (p1);
				SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_googlecode_mp4parser_DataSource_Lcom_coremedia_iso_BoxParser_, __args1), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_googlecode_mp4parser_DataSource_Lcom_coremedia_iso_BoxParser_, __args1);
			} finally {
			}
		}

		/// <summary>
		/// Cached on the first GetBox call and used only for the exact-type virtual call.
		/// </summary>
		static IntPtr id_getBox_Ljava_nio_channels_WritableByteChannel_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/method[@name='getBox' and count(parameter)=1 and parameter[1][@type='java.nio.channels.WritableByteChannel']]"
		[Register ("getBox", "(Ljava/nio/channels/WritableByteChannel;)V", "GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler")]
		public new virtual unsafe void GetBox (global::Java.Nio.Channels.IWritableByteChannel p0)
		{
			// GetBox checks ThresholdType, so a managed subclass calls the Java method
			// nonvirtually and a base call from an override does not recurse.
			if (id_getBox_Ljava_nio_channels_WritableByteChannel_ == IntPtr.Zero)
				id_getBox_Ljava_nio_channels_WritableByteChannel_ = JNIEnv.GetMethodID (class_ref, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V");
			try {
				// The channel's handle is packed as the only JNI argument, and the stack array
				// stays valid through the call that follows.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_getBox_Ljava_nio_channels_WritableByteChannel_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V"), __args);
			} finally {
			}
		}

	}
	
}
