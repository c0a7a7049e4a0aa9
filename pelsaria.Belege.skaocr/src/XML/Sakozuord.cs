using System;
using System.Collections.Generic;

namespace pelsaria.Belege.skaocr.XML
{
    /// <summary>
    /// Where the host keeps the keyword -> ledger account assignments; the dialog loads them
    /// through it and tells it of every change.
    /// </summary>
    public interface ISakoZuordungStorage
    {
        Dictionary<string, string> Load();
        void OnExit();
        void OnOK();
        void OnCancel();
        void OnAdd(string schlagwort, string text);
        void OnDelete(string schlagwort);
    }

    /// <summary>
    /// The keyword -> ledger account assignments (Sachkontozuordnung) in use.
    /// </summary>
    public class Sakozuord
    {
        public static Sakozuord sakozuord = new Sakozuord();

        private Dictionary<string, string> zuordnung = new Dictionary<string, string>();

        public Dictionary<string, string> Zuordnung
        {
            get { return zuordnung; }
        }

        public void Load(ISakoZuordungStorage storage)
        {
            zuordnung = (storage != null) ? storage.Load() : new Dictionary<string, string>();
        }

        /// <summary>
        /// The account of the longest keyword found in the first booking text, else in the second
        /// (both and the keywords evened out by textreplace, case ignored); null if none is found.
        /// </summary>
        public string FindZuordnungskonto(string text1, string text2, ITextReplace textreplace)
        {
            foreach (string text in new string[] { text1, text2 })
            {
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }
                string t = (textreplace != null) ? textreplace.Replace(text) : text;
                string best = null;
                foreach (KeyValuePair<string, string> e in zuordnung)
                {
                    string wort = (textreplace != null) ? textreplace.Replace(e.Key) : e.Key;
                    if (wort.Length > 0 && t.IndexOf(wort, StringComparison.OrdinalIgnoreCase) >= 0 && (best == null || e.Key.Length > best.Length))
                    {
                        best = e.Key;
                    }
                }
                if (best != null)
                {
                    return zuordnung[best];
                }
            }
            return null;
        }
    }
}
