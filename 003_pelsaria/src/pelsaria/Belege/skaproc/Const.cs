/*
 * Shared console tags, the page-text format name and numeric viewer command codes.
 */
namespace pelsaria.Belege.skaproc
{
    internal class Const
    {
        public const string s0 = "0";
        public const string s1 = "1";
		public const string sXyhtm = "xyhtm";
		public const int COMPDF_GetTextSetOptions = 272;
        public const int COMPDF_DisableShadeCommand = 2010;
    }
}
