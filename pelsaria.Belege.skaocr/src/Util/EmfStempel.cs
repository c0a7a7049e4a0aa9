/*
 * Builds the stamp picture in memory and writes it as an enhanced metafile. Each line of text is
 * turned into flattened glyph outlines, split into closed figures and measured as one block. The
 * block is then moved into a box near the top right of the page. Records follow in a fixed order:
 * header, null pen, the box in the stamp colour, a white inner box, outer glyph outlines in
 * colour, holes in white, brush deletion and end of file. The header's byte size and record count
 * are patched in once everything else is written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;

namespace pelsaria.Belege.skaocr.Util
{
    /// <summary>
    /// Writes the booking stamp as an enhanced metafile the size of the page, for skaproc's stamp
    /// job: a framed white box at the top right with the lines of text in it. The file is written
    /// record by record (Mono's System.Drawing can play metafiles but not record them); the text
    /// goes in as filled glyph outlines, their holes filled white.
    /// </summary>
    public static class EmfStempel
    {
        /// <summary>
        /// Page points (1/72 in) become pixels by 96/72, e.g. a width of 595 pt gives 793 px.
        /// </summary>
        private const float Dpi = 96f;
        private const int EMR_HEADER = 1, EMR_POLYPOLYGON16 = 91, EMR_EOF = 14, EMR_SELECTOBJECT = 37, EMR_CREATEBRUSHINDIRECT = 39, EMR_DELETEOBJECT = 40;
        /// <summary>
        /// Stock-object index (high bit set) of the null pen, so shapes are filled without an
        /// outline.
        /// </summary>
        private const uint NULL_PEN = 0x80000008;

        /// <param name="seite">The page size in points.</param>
        public static void Schreibe(string datei, SizeF seite, IList<string> zeilen, Color farbe)
        {
            int breite = (int)Math.Round(seite.Width * Dpi / 72f), hoehe = (int)Math.Round(seite.Height * Dpi / 72f);
            List<PointF[]> glyphen = new List<PointF[]>();
            using (FontFamily family = new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif))
            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
            {
                float y = 0;
                foreach (string zeile in zeilen)
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        // Em size 14 in the path's units, which are later written as pixels; each
                        // line lies 20 below the previous one.
                        path.AddString(zeile, family, (int)FontStyle.Bold, 14f, new PointF(0, y), format);
                        // Curves become straight segments, so each figure is a plain polygon.
                        path.Flatten();
                        glyphen.AddRange(Figuren(path));
                    }
                    y += 20f;
                }
            }
            // With no glyphs the measure is 1 by 1, so an empty stamp still gets a small framed
            // box.
            RectangleF text = glyphen.Count > 0 ? Grenzen(glyphen.SelectMany(p => p)) : new RectangleF(0, 0, 1, 1);
            // box 10 px inside text, 20 px from the top right corner
            RectangleF box = new RectangleF(breite - 20 - text.Width - 20, 20, text.Width + 20, text.Height + 20);
            // The glyph bounds need not start at 0, so the shift uses text.X and text.Y. For
            // example, on a page 793 px wide with text 200 wide, the box starts at x 553, is 220
            // wide, and the text starts at 563.
            float dx = box.X + 10 - text.X, dy = box.Y + 10 - text.Y;
            glyphen = glyphen.Select(p => p.Select(q => new PointF(q.X + dx, q.Y + dy)).ToArray()).ToList();
            // Outer outlines run the other way round from their holes; the largest figure shows
            // which way is outer.
            int aussen = glyphen.Count > 0 ? Math.Sign(glyphen.Select(Flaeche).OrderByDescending(Math.Abs).First()) : 1;

            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                // Counts every record, header included, for the header's record count.
                int records = 0;
                Header(w, breite, hoehe);
                records++;
                // The null pen is selected first, so neither the boxes nor the glyphs get a drawn
                // outline.
                Record(w, EMR_SELECTOBJECT, ref records, unchecked((int)NULL_PEN));
                // The frame is the box filled in the stamp colour with a white rectangle 2 px
                // smaller on each side laid over it.
                Brush(w, 1, farbe, ref records);
                Polygone(w, new List<PointF[]> { Rechteck(box) }, ref records);
                Brush(w, 2, Color.White, ref records);
                Polygone(w, new List<PointF[]> { Rechteck(RectangleF.Inflate(box, -2, -2)) }, ref records);
                // Colour brush again for the outer outlines; the holes then go over them in white.
                Record(w, EMR_SELECTOBJECT, ref records, 1);
                Polygone(w, glyphen.Where(p => Math.Sign(Flaeche(p)) == aussen).ToList(), ref records);
                Record(w, EMR_SELECTOBJECT, ref records, 2);
                Polygone(w, glyphen.Where(p => Math.Sign(Flaeche(p)) != aussen).ToList(), ref records);
                Record(w, EMR_DELETEOBJECT, ref records, 1);
                Record(w, EMR_DELETEOBJECT, ref records, 2);
                // EOF record: no palette entries, palette offset 16, and its own size 20 as the
                // last field.
                Record(w, EMR_EOF, ref records, 0, 16, 20);
                w.Flush();
                // Offset 48 is the header's byte-count field, followed by the record count; both
                // were 0 until now.
                ms.Position = 48;
                w.Write((int)ms.Length);
                w.Write(records);
                File.WriteAllBytes(datei, ms.ToArray());
            }
        }

        /// <summary>
        /// Cuts the path at each point of type Start; the loop runs to Length so the last figure is
        /// emitted as well.
        /// </summary>
        private static IEnumerable<PointF[]> Figuren(GraphicsPath path)
        {
            if (path.PointCount == 0)
            {
                yield break;
            }
            PointF[] punkte = path.PathPoints;
            byte[] typen = path.PathTypes;
            int start = 0;
            for (int i = 1; i <= punkte.Length; i++)
            {
                if (i == punkte.Length || (typen[i] & (byte)PathPointType.PathTypeMask) == (byte)PathPointType.Start)
                {
                    yield return punkte.Skip(start).Take(i - start).ToArray();
                    start = i;
                }
            }
        }

        /// <summary>
        /// Shoelace formula; the sign gives the direction. Square (0,0),(1,0),(1,1),(0,1) gives +1,
        /// clockwise on screen since y points down.
        /// </summary>
        private static float Flaeche(PointF[] p)
        {
            float a = 0;
            for (int i = 0; i < p.Length; i++)
            {
                PointF b = p[(i + 1) % p.Length];
                a += p[i].X * b.Y - b.X * p[i].Y;
            }
            return a / 2;
        }

        private static RectangleF Grenzen(IEnumerable<PointF> punkte)
        {
            float l = punkte.Min(p => p.X), t = punkte.Min(p => p.Y);
            return RectangleF.FromLTRB(l, t, punkte.Max(p => p.X), punkte.Max(p => p.Y));
        }

        private static PointF[] Rechteck(RectangleF r)
        {
            return new PointF[] { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
        }

        /// <summary>
        /// 32-bit fields: type, size 8 plus 4 per value, then the values, e.g. one value gives size
        /// 12.
        /// </summary>
        private static void Record(BinaryWriter w, int type, ref int records, params int[] werte)
        {
            w.Write(type);
            w.Write(8 + 4 * werte.Length);
            foreach (int v in werte)
            {
                w.Write(v);
            }
            records++;
        }

        /// <summary>
        /// A solid brush (COLORREF 0x00BBGGRR) in the handle table, selected at once.
        /// </summary>
        private static void Brush(BinaryWriter w, int handle, Color farbe, ref int records)
        {
            // Fields: handle, style 0 (solid), colour, hatch 0.
            Record(w, EMR_CREATEBRUSHINDIRECT, ref records, handle, 0, farbe.R | (farbe.G << 8) | (farbe.B << 16), 0);
            Record(w, EMR_SELECTOBJECT, ref records, handle);
        }

        private static void Polygone(BinaryWriter w, List<PointF[]> polygone, ref int records)
        {
            // An empty group writes no record at all.
            if (polygone.Count == 0)
            {
                return;
            }
            int punkte = polygone.Sum(p => p.Length);
            Rectangle bounds = Rectangle.Round(Grenzen(polygone.SelectMany(p => p)));
            w.Write(EMR_POLYPOLYGON16);
            // Type and size 8, bounds 16, counts 8, 4 per figure length and 4 per point of two
            // 16-bit coordinates, e.g. one rectangle gives 52.
            w.Write(8 + 16 + 8 + 4 * polygone.Count + 4 * punkte);
            w.Write(bounds.Left);
            w.Write(bounds.Top);
            w.Write(bounds.Right);
            w.Write(bounds.Bottom);
            w.Write(polygone.Count);
            w.Write(punkte);
            foreach (PointF[] p in polygone)
            {
                w.Write(p.Length);
            }
            foreach (PointF q in polygone.SelectMany(p => p))
            {
                // Rounded to 16 bits, so coordinates must stay within ±32767 px.
                w.Write((short)Math.Round(q.X));
                w.Write((short)Math.Round(q.Y));
            }
            records++;
        }

        /// <summary>
        /// ENHMETAHEADER: bounds in device pixels, frame in 0.01 mm, a reference device of
        /// 96 dpi; size and record count are filled in at the end.
        /// </summary>
        private static void Header(BinaryWriter w, int breite, int hoehe)
        {
            // Page size in millimetres, e.g. 793 px gives round(209.8) = 210.
            int mmX = (int)Math.Round(breite * 25.4f / Dpi), mmY = (int)Math.Round(hoehe * 25.4f / Dpi);
            w.Write(EMR_HEADER);
            w.Write(88);
            // The bounds are inclusive, hence the -1.
            w.Write(0); w.Write(0); w.Write(breite - 1); w.Write(hoehe - 1);
            w.Write(0); w.Write(0); w.Write(mmX * 100); w.Write(mmY * 100);
            // The " EMF" signature, then version 0x10000.
            w.Write(0x464D4520);
            w.Write(0x10000);
            // Byte size and record count stay 0 until Schreibe patches them.
            w.Write(0);
            w.Write(0);
            // Three handle slots: slot 0 is reserved, and the two brushes take 1 and 2.
            w.Write((short)3);
            w.Write((short)0);
            w.Write(0); w.Write(0); w.Write(0);
            // Device size in pixels and in millimetres; together they give the 96 dpi reference
            // device.
            w.Write(breite); w.Write(hoehe);
            w.Write(mmX); w.Write(mmY);
        }
    }
}
