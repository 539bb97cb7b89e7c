namespace lorvirex.AcademyOne.Models.Core.Enums
{
    /// <summary>
    /// Grading key of a study programme (TemplateStudiengang.Notenschluessel) as the revision reads
    /// it: key 1 converts percentage points to the 0-to-15 school result, key 2 grades in points
    /// where more than 49 passes.
    /// </summary>
    public enum Notenschlüssel
    {
        Punktebewertung = 1,
        IHK = 2
    }
}
