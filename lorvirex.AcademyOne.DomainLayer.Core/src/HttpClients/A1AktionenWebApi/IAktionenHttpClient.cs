/*
 * Contract for reading Aktionen and writing an InfoTag over HTTP; each call returns the raw
 * HttpResponseMessage together with its typed result, so callers can check the status first.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Aktionen;
using System.Net.Http;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1AktionenWebApi;

public interface IAktionenHttpClient
{
    Task<(HttpResponseMessage, AktionViewModel)> GetAktionenAsync(int idAktion);
    Task<(HttpResponseMessage, List<AktionTerminViewModel>)> GetAktionenOnlineCampusAsync(int fachbereich);

    Task<(HttpResponseMessage, bool)> WriteInfoTagAsync(InfoTagViewModel InfoTag);
}
