/*
 * Describes a Java track as read-only properties and two array-returning methods, so callers can
 * get its samples, timing tables, boxes and metadata without touching JNI. ITrack extends
 * ICloseable and IDisposable, so a track can be closed through Java's close and disposed on the
 * managed side.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring
{
	/// <summary>
	/// Binds to the Java interface com/googlecode/mp4parser/authoring/Track (a Closeable); Java
	/// objects returned as Track are wrapped by ITrackInvoker.
	/// </summary>
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/Track", "", "Com.Googlecode.Mp4parser.Authoring.ITrackInvoker")]
	public partial interface ITrack : global::Java.IO.ICloseable, global::Android.Runtime.IJavaObject, IDisposable
	{
		/// <summary>
		/// Java getters without setters become get-only properties; each handler named here lives
		/// in ITrackInvoker in the mp4parser assembly.
		/// </summary>
		IList<global::Com.Coremedia.Iso.Boxes.CompositionTimeToSample.Entry> CompositionTimeEntries {
			[Register ("getCompositionTimeEntries", "()Ljava/util/List;", "GetGetCompositionTimeEntriesHandler:Com.Googlecode.Mp4parser.Authoring.ITrackInvoker, mp4parser")] get;
		}

		long Duration {
			[Register ("getDuration", "()J", "GetGetDurationHandler:Com.Googlecode.Mp4parser.Authoring.ITrackInvoker, mp4parser")] get;
		}

		IList<global::Com.Googlecode.Mp4parser.Authoring.Edit> Edits {
			[Register ("getEdits", "()Ljava/util/List;", "GetGetEditsHandler:Com.Googlecode.Mp4parser.Authoring.ITrackInvoker, mp4parser")] get;
		}

		string Handler {
			[Register ("getHandler", "()Ljava/lang/String;", "GetGetHandlerHandler:Com.Googlecode.Mp4parser.Authoring.ITrackInvoker, mp4parser")] get;
		}

		string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Googlecode.Mp4parser.Authoring.ITrackInvoker, mp4parser")] get;
		}

		IList<global::Com.Coremedia.Iso.Boxes.SampleDependencyTypeBox.Entry> SampleDependencies {
			[Register ("getSampleDependencies", "()Ljava/util/List;", "GetGetSampleDependenciesHandler:Com.Googlecode.Mp4parser.Authoring.ITrackInvoker, mp4parser")] get;
		}

		/// <summary>
		/// Typed as the SampleDescriptionBox binding, so the result also offers that class's own
		/// Flags and Version.
		/// </summary>
		global::Com.Coremedia.Iso.Boxes.SampleDescriptionBox SampleDescriptionBox {
			[Register ("getSampleDescriptionBox", "()Lcom/coremedia/iso/boxes/SampleDescriptionBox;", "GetGetSampleDescriptionBoxHandler:Com.Googlecode.Mp4parser.Authoring.ITrackInvoker, mp4parser")] get;
		}

		/// <summary>
		/// Comes from a java.util.Map whose keys are GroupEntry objects and whose values are Java
		/// long arrays.
		/// </summary>
		IDictionary<global::Com.Googlecode.Mp4parser.Boxes.Mp4.Samplegrouping.GroupEntry, long[]> SampleGroups {
			[Register ("getSampleGroups", "()Ljava/util/Map;", "GetGetSampleGroupsHandler:Com.Googlecode.Mp4parser.Authoring.ITrackInvoker, mp4parser")] get;
		}

		/// <summary>
		/// Returned from a java.util.List and exposed as an IList of ISample.
		/// </summary>
		IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> Samples {
			[Register ("getSamples", "()Ljava/util/List;", "GetGetSamplesHandler:Com.Googlecode.Mp4parser.Authoring.ITrackInvoker, mp4parser")] get;
		}

		global::Com.Coremedia.Iso.Boxes.SubSampleInformationBox SubsampleInformationBox {
			[Register ("getSubsampleInformationBox", "()Lcom/coremedia/iso/boxes/SubSampleInformationBox;", "GetGetSubsampleInformationBoxHandler:Com.Googlecode.Mp4parser.Authoring.ITrackInvoker, mp4parser")] get;
		}

		global::Com.Googlecode.Mp4parser.Authoring.TrackMetaData TrackMetaData {
			[Register ("getTrackMetaData", "()Lcom/googlecode/mp4parser/authoring/TrackMetaData;", "GetGetTrackMetaDataHandler:Com.Googlecode.Mp4parser.Authoring.ITrackInvoker, mp4parser")] get;
		}

		/// <summary>
		/// Kept as methods rather than properties, as in Java; "()[J" returns a Java long array,
		/// surfaced as long[].
		/// </summary>
		[Register ("getSampleDurations", "()[J", "GetGetSampleDurationsHandler:Com.Googlecode.Mp4parser.Authoring.ITrackInvoker, mp4parser")]
		long[] GetSampleDurations ();

		[Register ("getSyncSamples", "()[J", "GetGetSyncSamplesHandler:Com.Googlecode.Mp4parser.Authoring.ITrackInvoker, mp4parser")]
		long[] GetSyncSamples ();
	}
}
