using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.MitarbeiterTrainer
{
    public partial class MitarbeiterTrainerManager
    {
        private readonly HttpClient http;

        /// <summary>
        /// The HttpClient is stored as given; its BaseAddress points at the web API.
        /// </summary>
        public MitarbeiterTrainerManager(HttpClient httpClient)
        {
            http = httpClient;
        }

        /// <summary>
        /// Sends one participant of a group booking to the web API, which creates it. True when the
        /// API accepts it.
        /// </summary>
        private async Task<bool> CreateTeilnehmerGRP(string ort, string email, string url, string kursKey, string teilnehmername, string hashKey, string vertriebsverantwortlicher, string zugriffKurs, int anzahlTeilnehmer, uint kursNr, string bez)
        {
            var teilnehmer = new
            {
                Ort = ort,
                Email = email,
                Url = url,
                KursKey = kursKey,
                Teilnehmername = teilnehmername,
                HashKey = hashKey,
                Vertriebsverantwortlicher = vertriebsverantwortlicher,
                ZugriffKurs = zugriffKurs,
                AnzahlTeilnehmer = anzahlTeilnehmer,
                KursNr = kursNr,
                Bez = bez
            };

            using var response = await http.PostAsJsonAsync("api/mitarbeitertrainer/createteilnehmergrp", teilnehmer);
            return response.IsSuccessStatusCode;
        }
    }
}
