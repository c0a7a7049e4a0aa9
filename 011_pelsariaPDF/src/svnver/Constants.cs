namespace svnver
{
    internal class Constants
    {
		public const string Modifications = "0";
		public const string UnversionedItems = "0";
		/// <summary>
		/// Revision and RevisionString hold the same revision, so change both together.
		/// </summary>
		public const long Revision = 5834;
		public const string RevisionString = "5834";
		public const string TimeRevison = "2024.12.16 09:17:47";
		public const string Url = "https://svn.example/svn/EuroFibu/branches/EF2025";
		public const string ProductVersion = "18.0.0.0";
		public const string ProductVersionString = "2025 (rev 5834.0)";
		public const string CopyrightYear = "2025";
		public const string InternalFileVersion = "180";
    }
}
