/*
 * Explicit values 1 to 7; 0 is undefined, so default(PruefungsKriteriumID) matches no criterion.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
    public enum PruefungsKriteriumID
    {
        Mindestnote = 1,
        ZahlungKomplett = 2,
        LeistungBestanden = 3,
        MindestNoteLeistung = 4,
        SeminarTeilnahme = 5,
        WebinarTeilnahme = 6,
        ModulMindestNote = 7
    }
}
