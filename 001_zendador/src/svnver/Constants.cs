namespace svnver 
{
	/// <remarks>
	/// Important:
	/// This source file is generated from a template and 
	/// any changes to it will be overwritten 
	/// the next time the template is run. 
	/// </remarks>
	class Constants 
	{
		public Constants()
		{
		}

		/// <summary>
		/// True if mixed
		/// </summary>
		public const string Modifications = "0";
		
		/// <summary>
		/// Values are strings, so compare them as text and not as numbers.
		/// </summary>
		public const string UnversionedItems = "0";
		/// <summary>
		/// The tracking build number 
		/// </summary>
		public const long Revision = 5834L;

		/// <summary>
		/// Must stay equal to Revision written as text.
		/// </summary>
		public const string RevisionString = "5834";

		public const string TimeRevison = "2024.12.16 09:17:47";

		public const string Url = "https://svn.vendor.example/svn/EuroFibu/branches/EF2025";

		/// <summary>
		/// The value used for the file version in the "ProductVersion" 
		/// string resource and the FileVersionInfo block. This value 
		/// is not allowed to have a non-numeric versoin number (like an "a" 
		/// indicating an alpha release). 
		/// </summary>
		public const string ProductVersion = "18.0.0.0";

		/// <summary>
		/// The string format of the version number used to 
		/// generate about dialog text for the application. It 
		/// should apply major, minor, stage and revision levels 
		/// </summary>
		public const string ProductVersionString = "2025 (rev 5834.0)";

		/// <summary>
		/// Kept as text so it can go straight into version and about strings.
		/// </summary>
		public const string CopyrightYear = "2025";

		/// <summary>
		/// The value used for the file version in the “ProductVersion” 
		/// string resource and the FileVersionInfo block. This value 
		/// is not allowed to have a non-numeric version number (like an "a" 
		/// indicating an alpha release). 
		/// </summary>
		public const string InternalFileVersion = "180";
	}
}
