/*
 * Passes a date range and an id to a freshly built query object and returns its awaited view model
 * unchanged.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
public partial class TeilnehmerHochschulstatistik
{
    public async Task<HochschulstatistikTeilnehmerInfoViewModel> GetHochschulstatistikTeilnehmerInfo(DateOnly beginn, DateOnly ende, int baId, CancellationToken token)
    {
        // A new query is created on each call, so nothing is kept between calls.
        var result = await new GetHochschulstatistikTeilnehmerInfoQuery(beginn, ende, baId).ExecuteAsync(token);
        return result;
    }
}
