using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using System.Net.Http;
using System.Net.Http.Json;
using System.Security.Cryptography.X509Certificates;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi
{
    public partial class TeilnehmerHttpClient : ITeilnehmerHttpClient
    {
    }
}
