/*
 * Loads every stored quiz answer of a participant in a course from the survey database and copies
 * each row field by field into a FragenViewModel. No library or attempt filter is applied, so all
 * answers of all attempts come back in the order the database returns them. With no rows the
 * result is an empty list.
 */
using Ical.Net;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Interessent.Model;
using lorvirex.AcademyOne.NSurvey.Model;
using Microsoft.EntityFrameworkCore;
using System;
using MyAccount = lorvirex.AcademyOne.Teilnehmer.Model.Account;
using Veranstaltungs = lorvirex.AcademyOne.Veranstaltungen.Model.Models.Lehreinheiten.Veranstaltung;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerService
    {
        public async Task<List<FragenViewModel>> TeilnehmerQuizFragen(TeilnehmerQuizFragenViewModel studidandkurskey)
        {

            var contextfactory = nSurveyContextFactory.CreateDbContext();
            List<FragenViewModel> fragenViewModelList = new List<FragenViewModel>();


            // The using block disposes the context once the list is returned. Tracking is switched
            // off because the rows are only read.
            using (A1NSurveyContext _dbNS = contextfactory)
            {

                _dbNS.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;


                // Projecting to an anonymous type first limits the query to the five columns the
                // view model needs.
                var alleFragen = await _dbNS.vts_tbVoterAnswers
                                            .Where(s => s.STUDID == studidandkurskey.StudId && s.KURSKEY == studidandkurskey.KursKey)
                                            .Select(s => new
                                            {
                                                FRAGE = s.Frage,
                                                ANTWORT = s.Antwort,
                                                COMMENT = s.Comment,
                                                POINTS = s.Points,
                                                RICHTIG_YN = s.IsTrue
                                            })
                                            .ToListAsync();


                foreach (var fragen in alleFragen)
                {
                    FragenViewModel fragenVM = new FragenViewModel();
                    fragenVM.FRAGE = fragen.FRAGE;
                    fragenVM.ANTWORT = fragen.ANTWORT;
                    fragenVM.COMMENT = fragen.COMMENT;
                    fragenVM.POINTS = fragen.POINTS;
                    fragenVM.RICHTIG_YN = fragen.RICHTIG_YN;

                    fragenViewModelList.Add(fragenVM);
                }


                return fragenViewModelList;


            }
        }
    }
}
