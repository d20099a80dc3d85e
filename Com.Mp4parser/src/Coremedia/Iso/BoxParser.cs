using Android.Runtime;
using Java.Interop;

namespace Com.Coremedia.Iso {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.coremedia.iso']/interface[@name='BoxParser']"
	[Register ("com/coremedia/iso/BoxParser", "", "Com.Coremedia.Iso.BoxParserInvoker")]
	public interface BoxParser : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/interface[@name='BoxParser']/method[@name='parseBox' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.DataSource'] and parameter[2][@type='com.coremedia.iso.boxes.Container']]"
		[Register ("parseBox", "(Lcom/googlecode/mp4parser/DataSource;Lcom/coremedia/iso/boxes/Container;)Lcom/coremedia/iso/boxes/Box;", "GetParseBox_Lcom_googlecode_mp4parser_DataSource_Lcom_coremedia_iso_boxes_Container_Handler:Com.Coremedia.Iso.BoxParserInvoker, mp4parser")]
		global::Com.Coremedia.Iso.Boxes.Box ParseBox (global::Com.Googlecode.Mp4parser.DataSource p0, global::Com.Coremedia.Iso.Boxes.Container p1);

	}
}
