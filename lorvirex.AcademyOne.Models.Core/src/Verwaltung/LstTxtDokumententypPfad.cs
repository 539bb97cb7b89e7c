/*
 * Path lookup shared by document types; LstTxtDokumententyp lists the types whose Pfad refers here
 * and starts empty.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstTxtDokumententypPfad
{
    public LstTxtDokumententypPfad()
    {
        LstTxtDokumententyp = new HashSet<LstTxtDokumententyp>();
    }

    public int Id { get; set; }

    public string Pfad { get; set; }

    public virtual ICollection<LstTxtDokumententyp> LstTxtDokumententyp { get; set; }
}
