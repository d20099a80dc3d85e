/*
 * Renders SVG sources into platform bitmaps. The non-generic base holds the assembly with embedded
 * images, a density scale computed once by a subclass and cached for the process, and a parser
 * that splits an SVG font into one standalone SVG per glyph. The generic class keeps a resource
 * name or inline XML with optional render size, aspect flag and padding; GetBitmap picks the
 * source, has the subclass load it and report its canvas size, sizes a new bitmap and calls Draw
 * with the computed scales.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace NorvoNo {
    public abstract class SvgLoader {
        /// <summary>
        /// Static in the non-generic base, so the first loader of any subclass computes it and
        /// every later loader reuses that value.
        /// </summary>
        private static float? densityScaleHolder;

        private static Lazy<Assembly> lazyAssembly = new Lazy<Assembly>(() => typeof(SvgLoader).GetTypeInfo().Assembly);

        /// <summary>
        /// Returns the assembly that contains the loader and its embedded SVG resources.
        /// </summary>
        protected static Assembly Assembly {
            get {
                return lazyAssembly.Value;
            }
        }

        protected float DensityScale {
            get {
                if (!densityScaleHolder.HasValue) {
                    densityScaleHolder = GetDensityScale();
                }
                return densityScaleHolder.Value;
            }
        }

        protected abstract float GetDensityScale();

        /// <summary>
        /// Returns null unless an svg element contains a font with a font-face whose units-per-em
        /// and ascent parse as decimals, plus at least one glyph; malformed XML makes
        /// XDocument.Parse throw rather than return null.
        /// </summary>
        public static Dictionary<string, string> BuildIconsDictionary(string iconsXml) {
            var doc = XDocument.Parse(iconsXml);
            if (doc == null)
                return null;

            var svgElement = doc.Descendants().FirstOrDefault(x => x.Name.LocalName == "svg");
            if (svgElement == null)
                return null;

            var fontElement = svgElement.Descendants().FirstOrDefault(x => x.Name.LocalName == "font");
            if (fontElement == null)
                return null;

            var fontFaceElement = fontElement.Descendants().FirstOrDefault(x => x.Name.LocalName == "font-face");
            if (fontFaceElement == null)
                return null;

            var unitsPerEmAttrib = fontFaceElement.Attribute("units-per-em");
            var ascentAttrib = fontFaceElement.Attribute("ascent");
            decimal unitsPerEm;
            decimal ascent;
            if (!decimal.TryParse(unitsPerEmAttrib?.Value, out unitsPerEm) ||
                !decimal.TryParse(ascentAttrib?.Value, out ascent)) {
                return null;
            }

            var glyphs = fontElement.Descendants().Where(x => x.Name.LocalName == "glyph");
            if (glyphs != null && glyphs.Any()) {
                return GlyphElementsToIconsDictionary(glyphs, unitsPerEm, ascent);
            }

            return null;
        }

        /// <summary>
        /// Glyphs without a name or path data are skipped; a repeated glyph-name makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        private static Dictionary<string, string> GlyphElementsToIconsDictionary(IEnumerable<XElement> glyphs, decimal unitsPerEm, decimal ascent) {
            var icons = new Dictionary<string, string>();

            foreach (var glyph in glyphs) {
                var nameAttrib = glyph.Attribute("glyph-name");
                var pathAttrib = glyph.Attribute("d");
                if (string.IsNullOrWhiteSpace(nameAttrib?.Value))
                    continue;
                if (string.IsNullOrWhiteSpace(pathAttrib?.Value))
                    continue;

                var name = nameAttrib.Value;
                var path = pathAttrib.Value;
                // Font glyphs are y-up from the baseline; the transform maps y to ascent minus y,
                // so with ascent 850 a point at 850 lands at the top (0) and the baseline at 850,
                // inside a square viewBox of units-per-em.
                var viewBox = $"0 0 {unitsPerEm} {unitsPerEm}";
                var svg = $"<svg viewBox=\"{viewBox}\" xmlns=\"http://www.w3.org/2000/svg\">" +
                          $"<path transform=\"scale(1.0, -1.0) translate(0, -{ascent})\" fill=\"white\" d=\"{path}\" />" +
                          $"</svg>";

                icons.Add(name, svg);
            }

            return icons;
        }
    }

    public abstract class SvgLoader<TSvg, TBitmap> : SvgLoader {
        private string svgName;

        public SvgLoader(string svgName, SizeF? renderSize = null, bool retainAspectRatio = false, SizeF? padding = null)
            : this(svgName, null, renderSize, retainAspectRatio, padding) {
        }

        /// <summary>
        /// Inline XML makes GetBitmap render it instead of an embedded resource; a render size of
        /// exactly 0 by 0 is rejected, while null means the canvas's natural size.
        /// </summary>
        public SvgLoader(string svgName, string svgXml, SizeF? renderSize = null, bool retainAspectRatio = false, SizeF? padding = null) {
            if (renderSize != null && renderSize == SizeF.Empty) {
                throw new ArgumentException("Render size cannot be empty", nameof(renderSize));
            }

            this.SvgName = svgName;
            this.SvgXml = svgXml;
            this.RenderSize = renderSize;
            this.RetainAspectRatio = retainAspectRatio;
            this.Padding = padding;
        }

        /// <summary>
        /// The name of the Svg minus the .svg extension.
        /// </summary>
        protected string SvgName
        {
            get
            {
                return svgName;
            }
            set
            {
                // Removes every ".svg" or ".SVG", not only a trailing one, so "a.svg.svg" becomes
                // "a"; mixed case such as ".Svg" is kept.
                svgName = value?.Replace(".svg", "").Replace(".SVG", "");
            }
        }

        protected string SvgXml { get; private set; }
        protected SizeF? RenderSize { get; private set; }
        protected bool RetainAspectRatio { get; private set; }
        protected SizeF? Padding { get; private set; }

        /// <summary>
        /// Absent sizes are written as 0 and SvgXml is not part of the key, so two loaders with the
        /// same name and options but different inline XML produce the same key.
        /// </summary>
        protected string CacheKey {
            get {
                return $"{svgName}-{RenderSize?.Width ?? 0}-{RenderSize?.Height ?? 0}-{RetainAspectRatio}-{Padding?.Width ?? 0}-{Padding?.Height ?? 0}";
            }
        }

        protected TBitmap GetBitmap() {
            Stream stream = null;
            try {
                // Get SVG source stream
                if (string.IsNullOrEmpty(this.SvgXml)) {
                    stream = SvgLoader.Assembly.GetManifestResourceStream($"NorvoNo.SVG.Images.{svgName}.svg");
                    if (stream == null) {
                        // Provide an empty SVG to get a valid transparent PNG that's the correct size
                        stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(@"<svg xmlns=""http://www.w3.org/2000/svg""></svg>"));
                    }
                }
                else {
                    stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(this.SvgXml));
                }
                TSvg svg;

                // Load SVG, discover its size
                float canvasWidth;
                float canvasHeight;
                // The returned disposable is released when drawing ends; the source stream is
                // disposed separately in the finally block.
                using (var iconSvg = LoadSvg(stream, out svg, out canvasWidth, out canvasHeight)) {
                    // Set draw/render size
                    TBitmap createdImage;
                    // Without a render size the canvas is scaled by density, e.g. a 24 by 24
                    // canvas at density 2 gives a 48 by 48 bitmap drawn at scale 2.
                    if (RenderSize == null) {
                        int width = (int)(canvasWidth * this.DensityScale);
                        int height = (int)(canvasHeight * this.DensityScale);

                        createdImage = GetNewBitmap(width, height);
                        Draw(svg, createdImage, this.DensityScale, this.DensityScale);
                    }
                    else {
                        int width;
                        int height;
                        if (!RetainAspectRatio) {
                            width = (int)RenderSize.Value.Width;
                            height = (int)RenderSize.Value.Height;
                        }
                        else if (canvasWidth > canvasHeight) {
                            float scaleFactor = canvasHeight / canvasWidth;
                            width = (int)RenderSize.Value.Width;
                            height = (int)(RenderSize.Value.Width * scaleFactor);
                        }
                        else {
                            float scaleFactor = canvasWidth / canvasHeight;
                            height = (int)RenderSize.Value.Height;
                            width = (int)(RenderSize.Value.Height * scaleFactor);
                        }

                        int realWidth = (int)(width * this.DensityScale);
                        int realHeight = (int)(height * this.DensityScale);

                        createdImage = GetNewBitmap(realWidth, realHeight);
                        // Padding shrinks the drawn content, not the bitmap: width 40, padding 8,
                        // canvas 100 and density 2 give xscale 2 × 32/100 = 0.64, so content spans
                        // 64 of the 80 pixels.
                        float xscale = (float)(this.DensityScale * ((width - (Padding?.Width ?? 0)) / canvasWidth));
                        float yscale = (float)(this.DensityScale * ((height - (Padding?.Height ?? 0)) / canvasHeight));
                        Draw(svg, createdImage, xscale, yscale);
                    }

                    return createdImage;
                }
            }
            finally {
                stream?.Dispose();
            }
        }

        /// <summary>
        /// Must report the canvas size in SVG units; with a render size GetBitmap divides by it, so
        /// a zero dimension gives an infinite or NaN scale.
        /// </summary>
        protected abstract IDisposable LoadSvg(Stream stream, out TSvg svg, out float canvasWidth, out float canvasHeight);
        protected abstract TBitmap GetNewBitmap(int width, int height);
        /// <summary>
        /// Scales map SVG units to bitmap pixels and already include density.
        /// </summary>
        protected abstract void Draw(TSvg svg, TBitmap bitmap, float xScale, float yScale);
    }
}
