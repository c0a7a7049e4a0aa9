using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace pelsaria.Belege.skaocr.Util
{
    public class SkaprocSeite
    {
        public int Rotation;
        /// <summary>
        /// Width and height of the page as skaproc reports them (points by default).
        /// </summary>
        public SizeF Groesse;
        public string Bild;
        public List<Word> Words = new List<Word>();
    }

    public class SkaprocErgebnis
    {
        public bool OK;
        public string XmlName;
        /// <summary>
        /// The embedded e-invoice XML, null if the PDF carries none.
        /// </summary>
        public string Xml;
        public List<SkaprocSeite> Seiten = new List<SkaprocSeite>();
        public List<string> Fehler = new List<string>();
    }

    /// <summary>
    /// Runs skaproc.exe, the PDF worker, as a child process and reads its "tag value" lines (tag 1
    /// data, tag 0 an error or the closing "0 end"; exit code 1 is success).
    /// </summary>
    public static class Skaproc
    {
        private const int PDF_LOAD = 0;
        private const int PDF_STAMP = 1;

        private static readonly Regex span = new Regex("<span style=\"([^\"]*)\">(.*?)</span>", RegexOptions.Singleline);
        private static readonly Regex maß = new Regex(@"(left|top|width|height):\s*(-?[\d.]+)pt");

        /// <summary>
        /// The path of skaproc.exe; iskaocr.Init puts it in the program folder.
        /// </summary>
        public static string Pfad { get; set; }

        /// <summary>
        /// Load job: page count, e-invoice name and XML (base64, "-1" if none), then per page
        /// rotation, rotated flag, "w;h", positioned text (base64) and the PNG path (base64).
        /// </summary>
        public static SkaprocErgebnis Load(string pdf, int ocrW, int ocrH, string outdir, string outname)
        {
            SkaprocErgebnis result = new SkaprocErgebnis();
            List<string> werte = new List<string>();
            int exitCode = Run(result.Fehler, werte, PDF_LOAD.ToString(), pdf, ocrW.ToString(), ocrH.ToString(), outdir, outname, ".png");
            if (exitCode != 1 || werte.Count < 3)
            {
                return result;
            }
            int seiten = int.Parse(werte[0]);
            result.XmlName = werte[1];
            string xml = FromBase64(werte[2]);
            result.Xml = (xml == "-1") ? null : xml;
            for (int i = 0; i < seiten && 3 + i * 5 + 4 < werte.Count; i++)
            {
                int n = 3 + i * 5;
                SkaprocSeite seite = new SkaprocSeite();
                seite.Rotation = int.Parse(werte[n]);
                string[] wh = werte[n + 2].Split(';');
                seite.Groesse = new SizeF(float.Parse(wh[0], CultureInfo.InvariantCulture), float.Parse(wh[1], CultureInfo.InvariantCulture));
                seite.Words = ParseWords(FromBase64(werte[n + 3]), i);
                seite.Bild = FromBase64(werte[n + 4]);
                result.Seiten.Add(seite);
            }
            result.OK = result.Seiten.Count == seiten;
            return result;
        }

        /// <summary>
        /// Stamp job: puts the EMF under or over one page (0-based) and saves the PDF to savePath.
        /// </summary>
        public static bool Stamp(string pdf, string emf, int page, string savePath, bool under, List<string> fehler)
        {
            List<string> werte = new List<string>();
            return Run(fehler, werte, PDF_STAMP.ToString(), pdf, emf, page.ToString(), savePath, under.ToString()) == 1;
        }

        /// <summary>
        /// The words of skaproc's positioned text ("xyhtm": one span per word with its box in
        /// points).
        /// </summary>
        public static List<Word> ParseWords(string xyhtm, int page)
        {
            List<Word> words = new List<Word>();
            foreach (Match m in span.Matches(xyhtm ?? string.Empty))
            {
                Dictionary<string, float> box = new Dictionary<string, float>();
                foreach (Match v in maß.Matches(m.Groups[1].Value))
                {
                    box[v.Groups[1].Value] = float.Parse(v.Groups[2].Value, CultureInfo.InvariantCulture);
                }
                string text = WebUtility.HtmlDecode(m.Groups[2].Value).Trim();
                if (text.Length > 0 && box.Count == 4)
                {
                    words.Add(new Word { Text = text, Page = page, Rect = new RectangleF(box["left"], box["top"], box["width"], box["height"]) });
                }
            }
            return words;
        }

        private static string FromBase64(string value)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : Encoding.UTF8.GetString(Convert.FromBase64String(value));
        }

        /// <summary>
        /// Collects the values of the tag 1 lines in werte and the texts of the tag 0 lines other
        /// than "end" in fehler (skaproc's error output when it failed without such a line);
        /// returns the exit code (-1 if skaproc could not be started).
        /// </summary>
        private static int Run(List<string> fehler, List<string> werte, params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo(Pfad, string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            try
            {
                List<string> stderr = new List<string>();
                using (Process process = Process.Start(start))
                {
                    process.ErrorDataReceived += (s, e) =>
                    {
                        if (!string.IsNullOrEmpty(e.Data))
                        {
                            lock (stderr)
                            {
                                stderr.Add(e.Data);
                            }
                        }
                    };
                    process.BeginErrorReadLine();
                    string line;
                    while ((line = process.StandardOutput.ReadLine()) != null)
                    {
                        int blank = line.IndexOf(' ');
                        string tag = (blank < 0) ? line : line.Substring(0, blank);
                        string value = (blank < 0) ? string.Empty : line.Substring(blank + 1);
                        if (tag == "1")
                        {
                            werte.Add(value);
                        }
                        else if (tag == "0" && value != "end")
                        {
                            fehler.Add(value);
                        }
                    }
                    process.WaitForExit();
                    if (process.ExitCode != 1 && fehler.Count == 0)
                    {
                        lock (stderr)
                        {
                            fehler.AddRange(stderr);
                        }
                    }
                    return process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                fehler.Add(ex.Message);
                Trace.WriteLine(string.Format("skaproc {0}: {1}", Pfad, ex));
                return -1;
            }
        }
    }
}
