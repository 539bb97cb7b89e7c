/*
 * Weekday lookup with full and short names, linked to SeminarOrtBeginn rows; the constructor
 * starts that set empty.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstWochentag
{
    public LstWochentag()
    {
        SeminarOrtBeginn = new HashSet<SeminarOrtBeginn>();
    }

    public int Id { get; set; }

    public string Wochentag { get; set; }

    public string WochentagKurz { get; set; }

    public virtual ICollection<SeminarOrtBeginn> SeminarOrtBeginn { get; set; }
}
