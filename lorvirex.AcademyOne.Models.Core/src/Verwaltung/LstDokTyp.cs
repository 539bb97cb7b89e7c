/*
 * Document type lookup, optionally tied to one LstSemTab row through the nullable SeminarTabelle
 * key.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstDokTyp
{
    public int Id { get; set; }

    public string DokTyp { get; set; }

    public int? SeminarTabelle { get; set; }

    public virtual LstSemTab SeminarTabelleNavigation { get; set; }
}
