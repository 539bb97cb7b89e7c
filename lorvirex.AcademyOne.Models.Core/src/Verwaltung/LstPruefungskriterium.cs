/*
 * Exam criterion lookup holding a criterion name and description, plus the
 * TemplatePruefungskriterium rows that use it; the collection starts empty in the constructor.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstPruefungskriterium
{
    public LstPruefungskriterium()
    {
        TemplatePruefungskriterium = new HashSet<TemplatePruefungskriterium>();
    }

    public int Id { get; set; }

    public string Kriterium { get; set; }

    public string Beschreibung { get; set; }

    public virtual ICollection<TemplatePruefungskriterium> TemplatePruefungskriterium { get; set; }
}
