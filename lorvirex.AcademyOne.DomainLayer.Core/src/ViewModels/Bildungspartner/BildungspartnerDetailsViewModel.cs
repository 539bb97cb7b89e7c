/*
 * Holds an education partner's editable contact data, with Anrede stored as a numeric id rather
 * than as text.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner;

public class BildungspartnerDetailsViewModel
{
    public string? Firma { get; set; }
    public int? Anrede { get; set; }
    public string? Vorname { get; set; }
    public string? Nachname { get; set; }
    public string? Strasse { get; set; }
    public string? Plz { get; set; }
    public string? Ort { get; set; }

    public string? Email { get; set; }

    public string? Telefon { get; set; }
}
