namespace lorvirex.AcademyOne.Models.Core.Enums
{
	/// <summary>
	/// Each value's summary lists the key columns a document of that type is bound by.
	/// </summary>
	public enum StudiumDokumentTyp
	{
		/// <summary>
		/// PK: [KursID]
		/// </summary>
		Kursbezogen = 1,

		/// <summary>
		/// PK: [KursID], [ModulID]
		/// </summary>
		Modulbezogen = 2,

		/// <summary>
		/// PK: [KursID], [ModulID], [BildungsID]
		/// </summary>
		Teilnehmerbezogen = 3,
	}
}
