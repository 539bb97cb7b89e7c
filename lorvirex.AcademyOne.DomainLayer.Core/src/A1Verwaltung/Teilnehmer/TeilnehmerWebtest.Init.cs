/*
 * Builds the webtest view model for one participant and voter through a chain of checks, each
 * returning early with only Message set to an ETeilnehmerWebtestMessage name. Once all checks
 * pass, a voter with a stored evaluation gets a fixed summary; any other voter is looked up in the
 * survey database.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerWebtest
{
    public async Task<TeilnehmerWebtestViewModel> Init(
        A1VerwaltungContext context,
        A1NSurveyContext nsurveyContext,
        int studid,
        int voterId
    )
    {
        TeilnehmerWebtestViewModel? viewModel = new();
        // A voterId of 0 stops here before any database query runs.
        if (voterId == 0)
        {
            viewModel.Message = ETeilnehmerWebtestMessage.VoterId_Missing.ToString();
            return viewModel;
        }
        (bool isWudaWebtest, int? lernwegId) =
            await IstSem_TLN_WebtestVorhandenUndZugeordnet(context, studid, voterId);
        if (isWudaWebtest == false)
        {
            viewModel.Message = ETeilnehmerWebtestMessage.NotFound.ToString();
            return viewModel;
        }

        var webtest = await GetVoterInformation(context, nsurveyContext, studid, voterId);

        if (webtest.LernwegId == 0)
        {
            viewModel.Message = ETeilnehmerWebtestMessage.Lernweg_Missing.ToString();
            return viewModel;
        }

        // Uses the lernwegId returned by the assignment check, not the webtest.LernwegId tested
        // above.
        var fragenKategorieItem = await GetChartDaten(context, lernwegId);

        if (EqFragenKategorienVorhanden(fragenKategorieItem) == false)
        {
            viewModel.Message = ETeilnehmerWebtestMessage.Fragekategorien_Missing.ToString();
            return viewModel;
        }

        // A stored evaluation row for this voter yields a fresh model with Fragebogenstatus 1 and
        // no Message, skipping the survey search.
        if (context.TlnWebtestAuswertungen.Any(e => e.VoterId == voterId))
        {
            Console.WriteLine("\nVoter vorhanden");
            viewModel = new TeilnehmerWebtestViewModel
            {
                VoterId = voterId,
                Anrede = webtest.AnredeText,
                Vorname = webtest.Vorname,
                Fragebogenstatus = 1,
                Lernweg = new TeilnehmerWebtestLernwegViewModel(lernwegId)
            };

            return viewModel;
        }

        // Otherwise the whole model comes from the survey context, replacing the empty one.
        viewModel = await SearchVoterFragebögen(nsurveyContext, webtest);

        return viewModel;
    }
}
