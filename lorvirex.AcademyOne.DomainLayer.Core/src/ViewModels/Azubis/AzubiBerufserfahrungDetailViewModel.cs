/*
 * Holds one work-experience entry of an apprentice: sector, activity, job type id and a period.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis;

public class AzubiBerufserfahrungDetailViewModel
{
    public int? BerufserfahrungId { get; set; }

    public int AzubiId { get; set; }

    public string? Branche { get; set; }

    public string? Taetigkeit { get; set; }

    public DateTime? Von { get; set; }

    public DateTime? Bis { get; set; }

    public int? JobArtId { get; set; }

    /// <summary>
    /// Uses the same rule as the training detail. No Von gives an empty string, and no Bis gives
    /// "dd.MM.yy - heute". The dots are literal, so the culture does not change the output.
    /// </summary>
    public string? VonBisText
    {
        get
        {
            var von = Von.HasValue ? Von.Value.ToString("dd.MM.yy") : string.Empty;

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
