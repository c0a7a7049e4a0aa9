namespace velrolor.Kacheln
{
	public partial class Kacheln
	{
		/// <summary>
		/// Functions a tile can start; the host maps each to its menu command (Global.AddMenuID).
		/// The numbers are stored in the tile XML, so members are only ever appended.
		/// </summary>
		public enum KachelMenuID
		{
			Buchen,
			Stapelbuchen,
			Stornieren,
			Belegkontierung,
			Buchungsjournal,
			Kontenblatt,
			Summen_und_Saldenliste,
			OpListe,
			Mahnwesen,
			Zahlungsverkehr,
			GuV1,
			GuV2,
			GuV3,
			Bilanz1,
			Bilanz2,
			Bilanz3,
			BWA1,
			BWA2,
			BWA3,
			BWA4,
			BWA5,
			BWA6,
			UStVa,
			OPKarteiDebitoren,
			OPKarteiKreditoren,
			Umsatzsteuerverprobung,
			Buchungsliste,
			Mandantenverwaltung,
			Firmenstammdaten,
			Grundeinstellungen,
			KORE,
			ANBU,
			EBilanz
		}
	}

	/// <summary>
	/// Tile images (Global.GetImageByID). 18 is no member: the default tiles use it for the
	/// question-mark image.
	/// </summary>
	public enum KachelImageID
	{
		Buchen,
		Stapelbuchen,
		Stornieren,
		Belegkontierung,
		Buchungsjournal,
		Kontenblatt,
		Mahnwesen,
		Zahlungsverkehr,
		GuV,
		Bilanz,
		UStVa,
		Buchungsliste,
		Mandantenverwaltung,
		Firmenstammdaten,
		Grundeinstellungen,
		KORE,
		ANBU,
		EBilanz,
		Report = 19,
		Dialog
	}
}
