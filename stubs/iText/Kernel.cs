// Stand-in for the iText 7 API used by src/Service/ToPdf.cs, handing on to MigraDocCore.
// Kernel part: colours, fonts (a TTF handed to PdfSharpCore through an IFontResolver), the
// writer and document that carry the output path, and the text rendering mode constant.
using PdfSharpCore.Fonts;
using System;
using System.Collections.Generic;
using System.IO;

namespace iText.Kernel.Colors
{
    public abstract class Color
    {
    }

    public class DeviceGray : Color
    {
        public static readonly DeviceGray BLACK = new DeviceGray();
    }
}

namespace iText.Kernel.Font
{
    /// <summary>A font family known to the font resolver, optionally bold.</summary>
    public class PdfFont
    {
        internal readonly string Family;
        internal readonly bool Bold;

        internal PdfFont(string family, bool bold)
        {
            Family = family;
            Bold = bold;
        }
    }

    public class PdfFontFactory
    {
        /// <summary>Loads a TrueType file; PdfSharpCore always embeds it, Unicode-encoded.</summary>
        public static PdfFont CreateFont(string fontProgram, string encoding, bool embedded)
        {
            return new PdfFont(FontFiles.Load(fontProgram), false);
        }

        /// <summary>
        /// A standard font name. No standard font files exist here, so it is drawn with the first
        /// loaded TTF; a "-Bold" name draws it bold.
        /// </summary>
        public static PdfFont CreateFont(string fontProgram)
        {
            return new PdfFont(fontProgram, fontProgram.EndsWith("-Bold", StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Hands the loaded TTF files to PdfSharpCore. PdfSharpCore draws no simulated bold, so bold
    /// text takes the bold file beside the regular one when there is one (Arial.ttf: Arialbd.ttf,
    /// LiberationSans-Regular.ttf: LiberationSans-Bold.ttf), else the regular face.
    /// </summary>
    internal class FontFiles : IFontResolver
    {
        private static readonly FontFiles instance = new FontFiles();
        private readonly Dictionary<string, byte[]> faces = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private string first;

        internal static string Load(string path)
        {
            string family = Path.GetFileNameWithoutExtension(path);
            lock (instance)
            {
                if (!instance.faces.ContainsKey(family))
                {
                    instance.faces[family] = File.ReadAllBytes(path);
                    foreach (string bold in new[] { family.Replace("Regular", "Bold"), family + "bd" })
                    {
                        string file = Path.Combine(Path.GetDirectoryName(path), bold + Path.GetExtension(path));
                        if (bold != family && File.Exists(file) && !instance.faces.ContainsKey(family + "|b"))
                        {
                            instance.faces[family + "|b"] = File.ReadAllBytes(file);
                        }
                    }
                }
                if (instance.first == null)
                {
                    instance.first = family;
                    GlobalFontSettings.FontResolver = instance;
                }
            }
            return family;
        }

        internal static string Default
        {
            get
            {
                if (instance.first == null)
                {
                    throw new InvalidOperationException("No font file was loaded with PdfFontFactory.CreateFont(path, ...).");
                }
                return instance.first;
            }
        }

        public string DefaultFontName
        {
            get { return Default; }
        }

        public byte[] GetFont(string faceName)
        {
            lock (this)
            {
                return faces[faceName];
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            lock (this)
            {
                string family = faces.ContainsKey(familyName) ? familyName : first;
                return new FontResolverInfo(isBold && faces.ContainsKey(family + "|b") ? family + "|b" : family);
            }
        }
    }
}

namespace iText.Kernel.Pdf
{
    public class PdfWriter
    {
        internal readonly string Path;

        public PdfWriter(string filename)
        {
            Path = filename;
        }
    }

    public class PdfDocument
    {
        internal readonly PdfWriter Writer;

        public PdfDocument(PdfWriter writer)
        {
            Writer = writer;
        }
    }
}

namespace iText.Kernel.Pdf.Canvas
{
    public class PdfCanvasConstants
    {
        public sealed class TextRenderingMode
        {
            public const int FILL_STROKE = 2;
        }
    }
}
