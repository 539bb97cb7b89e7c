namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.DMS;

/// <summary>
/// Request for a generated document: which document type, for which recipient, course and degree
/// programme.
/// </summary>
public class DMSViewModel
{
    /// <summary>
    /// ID des Dokumententyps
    /// </summary>
    public int DokumentenTyp { get; set; }

    public int EmpfaengerTyp { get; set; }

    /// <summary>
    /// Nullable, so a request may leave the origin unset.
    /// </summary>
    public int? Herkunft { get; set; }

    /// <summary>
    /// Student ID
    /// </summary>
    public int Studid { get; set; }

    /// <summary>
    /// Kurs-Key
    /// </summary>
    public string? Kurskey { get; set; }

    /// <summary>
    /// Studiengang-Key
    /// </summary>
    public string? Studgangkey { get; set; }

    /// <summary>
    /// gibt and ob das Dokument auf Geschäftspapier gedruckt werden soll oder nicht
    /// </summary>
    public bool GeschaeftsPapier { get; set; }

    /// <summary>
    /// weitere DokumenteneigenschafteN
    /// </summary>
    public Dictionary<string, object>? SqlParameters { get; set; }
}
