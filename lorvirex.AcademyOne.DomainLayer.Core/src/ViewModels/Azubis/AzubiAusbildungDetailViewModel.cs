/*
 * Holds one training entry of an apprentice for editing, with a required type and a period that
 * VonBisText renders as a single display string.
 */
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis;

public class AzubiAusbildungDetailViewModel
{
    public int? AusbildungId { get; set; }

    public int AzubiId { get; set; }

    /// <summary>
    /// AubArt is nullable, so a type that was never chosen stays null and fails this check instead
    /// of defaulting to 0.
    /// </summary>
    [Required(ErrorMessage = "Bitte geben Sie die Art der Ausbildung an.")]
    public int? AubArt { get; set; }

    public string? AusbildungText { get; set; }

    public DateTime? Von { get; set; }

    public DateTime? Bis { get; set; }

    public string? VonBisText
    {
        get
        {
            var von = Von.HasValue ? Von.Value.ToString("dd.MM.yy") : string.Empty;

            // An unset Von yields an empty string even when Bis is set, and an unset Bis reads as
            // ongoing.
            if (!string.IsNullOrEmpty(von))
            {
                if (Bis.HasValue)
                {
                    von += $" - {Bis.Value:dd.MM.yy}";
                }
                else
                {
                    von += " - heute";
                }
            }

            return von;
        }
    }
}
