/*
 * Image resource identified by name whose drawable is rendered from stored SVG markup, with an
 * optional render size, aspect-ratio flag and padding. It overrides GetDrawable, so the inherited
 * lazy cache never reads the numeric Id.
 */
using Android.App;
using Android.Graphics.Drawables;
using System.Drawing;

namespace NorvoNo.Shared.Droid
{
	public class SvgImageResourceId : ImageResourceId
	{
		private string svgXml;
		private SizeF? renderSize;
		private bool retainAspectRatio;
		private SizeF? padding;

		public SvgImageResourceId(string svgName, string svgXml, SizeF? renderSize = null, bool retainAspectRatio = false, SizeF? padding = null)
			: base(svgName)
		{
			this.svgXml = svgXml;
			this.renderSize = renderSize;
			this.retainAspectRatio = retainAspectRatio;
			this.padding = padding;
		}

		/// <summary>
		/// Builds a fresh AndroidSvg on every load. The base class caches the result until
		/// ResetCache is called.
		/// </summary>
		protected override Drawable GetDrawable()
		{
			return new AndroidSvg(Name, svgXml, renderSize, retainAspectRatio, padding).ToDrawable();
		}
	}
}
