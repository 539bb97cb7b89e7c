/*
 * LernModus runs 1 to 3 with no zero member, while UebenModus runs 0 to 2, so its default is
 * Unbeantwortet.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey
{
    public enum LernModus
    {
        Üben = 1,
        Quiz = 2,
        Ergebnisse = 3
    }

    public enum UebenModus
    {
        Unbeantwortet = 0,
        FalschBeantwortet = 1,
        Alle = 2
    }
}
