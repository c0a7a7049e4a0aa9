/*
 * Bundles one header with a growing list of posting lines; lines are added through AddPostingLine,
 * which returns the new empty line to fill, and are read by index below NoOfPostingLines.
 */
using System.Collections.Generic;

namespace SolleMex.Schema {
    public class cPostingRecord {
        public cPostingHeader PostingHeader { get; set; }

        private List<cPostingLine> postingLines = new List<cPostingLine>();
        public int NoOfPostingLines {
            get {
                return postingLines.Count;
            }
        }

        public cPostingRecord() {
            postingLines = new List<cPostingLine>();
            PostingHeader = new cPostingHeader();
        }

        public cPostingLine AddPostingLine() {
            cPostingLine newPostingRecord = new cPostingLine();
            postingLines.Add(newPostingRecord);
            return postingLines[NoOfPostingLines - 1];
        }

        /// <summary>
        /// An index outside 0 to NoOfPostingLines minus 1 throws ArgumentOutOfRangeException.
        /// </summary>
        public cPostingLine GetPostingLine(int index) {
            return postingLines[index];
        }
    }
}
