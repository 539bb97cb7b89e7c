/*
 * Lookup row holding only an Id and a table name.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstTxtVerlaufTabelle
{
    public int Id { get; set; }

    public string TabellenName { get; set; }
}
