/*
 * Text document type with an optional path row, three nullable flags, a required ProtokollTyp and
 * links to InstitutTxtDokumententyp and TxtDokumente rows.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstTxtDokumententyp
{
    public LstTxtDokumententyp()
    {
        InstitutTxtDokumententyp = new HashSet<InstitutTxtDokumententyp>();
        TxtDokumente = new HashSet<TxtDokumente>();
    }

    public int Id { get; set; }

    public string Dokumententyp { get; set; }

    /// <summary>
    /// Nullable key to LstTxtDokumententypPfad; PfadNavigation holds the row itself.
    /// </summary>
    public int? Pfad { get; set; }

    public bool? ParamRechnungswesen { get; set; }

    public bool? ParamRuhezeit { get; set; }

    public bool? ParamAdressId { get; set; }

    /// <summary>
    /// Non-nullable, so a new instance defaults to 0.
    /// </summary>
    public int ProtokollTyp { get; set; }

    public virtual LstTxtDokumententypPfad PfadNavigation { get; set; }

    public virtual ICollection<InstitutTxtDokumententyp> InstitutTxtDokumententyp { get; set; }

    public virtual ICollection<TxtDokumente> TxtDokumente { get; set; }
}
