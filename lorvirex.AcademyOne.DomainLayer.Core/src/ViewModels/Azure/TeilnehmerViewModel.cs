/*
 * Holds a participant's contract start, identity and study data, and derives account values from
 * it. UserPrincipalName appends STUDID to a fixed domain suffix. Password prepends a fixed prefix
 * to InitialPassword. Fields marked AutoGenerateField = false are left out of generated UI. The
 * flags are nullable, so that unset differs from false.
 */
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azure;

public class TeilnehmerViewModel
{
    /// <summary>
    /// USER ID aus Azure
    /// </summary>
    public string? UserId { get; set; }

    /// <summary>
    /// {0:d} shows only the date part, in the culture's short date pattern.
    /// </summary>
    [DisplayFormat(DataFormatString = "{0:d}")]
    public DateTime? VertragBeginn { get; set; }

    public int STUDID { get; set; }

    public string? Anrede { get; set; }

    public string? Vorname { get; set; }

    public string? Nachname { get; set; }

    [Display(AutoGenerateField = false)]
    public string? InitialPassword { get; set; }

    public string? Telefon { get; set; }

    public string? Fachbereich { get; set; }

    public string? Studiengang { get; set; }

    public string UserPrincipalName => $"{STUDID}@student.campus.example";

    /// <summary>
    /// Null name parts become empty, so a participant with only a last name gets a leading space.
    /// </summary>
    public string DisplayName => Vorname + " " + Nachname;

    [Display(AutoGenerateField = false)]
    public string Password => "HS1" + InitialPassword;

    [Display(AutoGenerateField = false)]
    public bool BlockCredential { get; set; }

    [Display(AutoGenerateField = false)]
    public bool? ToAdd { get; set; }

    [Display(AutoGenerateField = false)]
    public bool? ToDelete { get; set; }

    [Display(AutoGenerateField = false)]
    public bool? Success { get; set; }
}
