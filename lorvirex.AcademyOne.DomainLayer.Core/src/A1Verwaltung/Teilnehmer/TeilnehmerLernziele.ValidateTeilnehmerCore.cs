/*
 * Validates one participant in one course against the examination criteria of a study program, and
 * recalculates module grades along the way. It reuses the given result object or builds one, then
 * sets the attendance and module grade flags from the criteria. Next it groups the participant's
 * achievements by learning objective. For each group it adjusts grades, recomputes Endnote and
 * CreditPoints on the participant's module rows, and saves them. Finally it reads the modules back
 * to record missing credit points as failures, then sets the overall minimum grade flag and the
 * last dispatch date. All database work uses the one context created at the start, which is
 * disposed on return.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Modulnotenberechnung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
	public partial class TeilnehmerLernziele
	{
		/// <summary>
		/// Returns the passed-in result with its fields overwritten, or a new one when null is
		/// passed; nurStudienleistungen only narrows the achievements loaded at the start.
		/// </summary>
		public async Task<TeilnehmerValidierungsResultViewModel> ValidateTeilnehmerCore (int studid, string kursKey, string studgangKey, TeilnehmerValidierungsResultViewModel teilnehmerValidierungsResult, bool nurStudienleistungen)
		{
			using var myA1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
			// Queries run with change tracking. The module entities edited below are therefore
			// tracked by this context and written by SaveChanges.
			myA1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.TrackAll;

			// A passed-in result keeps its own PruefungsKriterien, and the criteria for
			// studgangKey are not loaded again.
			if (teilnehmerValidierungsResult == null)
			{
				var pruefungsKriterienViewModel = await GetPruefungsKriterien(studgangKey);

				teilnehmerValidierungsResult = new TeilnehmerValidierungsResultViewModel(pruefungsKriterienViewModel);
			}

			List<TeilnehmerLeistung> teilnehmerLeistungsViewModels = await GetTeilnehmerLeistungenFromStudiumLzAsync(studid, kursKey, nurStudienleistungen);

			// With no criteria, the null-conditional yields null, the comparison is false, and
			// attendance counts as met; a threshold of 0 does the same. With a threshold of 80, an
			// attendance of 75 gives false.
			if (teilnehmerValidierungsResult.PruefungsKriterien?.MindestSeminarTeilnahmeProzent > 0)
			{
				teilnehmerValidierungsResult.Seminarteilnahme = await CalculateVeranstaltungsTeilnahme(studid, kursKey, SeminarFormen.Praesenz) >= teilnehmerValidierungsResult.PruefungsKriterien.MindestSeminarTeilnahmeProzent;
			}
			else
			{

				teilnehmerValidierungsResult.Seminarteilnahme = true;
			}

			if (teilnehmerValidierungsResult.PruefungsKriterien?.MindestWebinarTeilnahmeProzent > 0)
			{
				teilnehmerValidierungsResult.Webinarteilnahme = await CalculateVeranstaltungsTeilnahme(studid, kursKey, SeminarFormen.Digital) >= teilnehmerValidierungsResult.PruefungsKriterien.MindestWebinarTeilnahmeProzent;
			}
			else
			{

				teilnehmerValidierungsResult.Webinarteilnahme = true;
			}

			if (teilnehmerValidierungsResult.PruefungsKriterien?.ModulMindestNote > 0)
			{
				// A missing average counts as 0, so with ModulMindestNote 2.0 a participant
				// without grades gets false.
				teilnehmerValidierungsResult.ModulAbschlussNoteErreicht = (await BerechneAktuelleDurchschnittsnote(studid, kursKey) ?? 0) >= (decimal)teilnehmerValidierungsResult.PruefungsKriterien.ModulMindestNote;
			}
			else
			{

				teilnehmerValidierungsResult.ModulAbschlussNoteErreicht = true;
			}

			// ForEach runs the body synchronously for each group, and nothing inside it is
			// awaited.
			teilnehmerLeistungsViewModels.GroupBy(l => new { l.LZID, l.EndnotenRelevant, l.Erforderlich, l.LernzielformId }).ToList().ForEach(g =>
			{
				{

					// Picks the first module row of this participant that contains the group's
					// learning objective, skipping type 3; the row is tracked, so the edits below
					// are saved.
					var tm = myA1VerwaltungContext.TeilnehmerModules.Include(tm => tm.Modul).ThenInclude(tm => tm.ModulLZs).FirstOrDefault(a => a.STUDID == studid && a.KURSKEY == kursKey && a.Modul.ModulLZs.Any(ml => ml.LZID == g.Key.LZID) && a.ModulTypId != 3);


					if (tm != null)
					{
						// For a required, endnote-relevant group, every pass assigns the same
						// group average to the module. A group that is relevant but not required
						// zeroes each achievement's Endnote instead.
						foreach (var leistung in g.OrderBy(e => e.EndnotenRelevant))
						{

							if (g.Key.EndnotenRelevant == true)
							{
								if (g.Key.Erforderlich > 0)
								{
									tm.Endnote = g.Average(me => me.BestEndnote);

								}
								else
								{
									leistung.Endnote = 0;
								}
							}
							else
							{
								// Takes the highest BestEndnote and truncates it to an integer:
								// for 2.7 and 3.4 the result is 3. The module's Endnote is
								// cleared.
								leistung.Endnote = ((int)g.OrderByDescending(me => me.BestEndnote).First().BestEndnote);
								tm.Endnote = null;
							}

						}

						// AsEnumerable loads this participant's rows of TeilnehmerModules.
						// Each one of type other than 3 or null is recalculated in
						// memory, for every group.
						var gesamtNoten = myA1VerwaltungContext.TeilnehmerModules
							.Where(t => t.STUDID == studid && t.KURSKEY == kursKey)
							.AsEnumerable()
							.Select(tm =>
							{
								// Rows of type 3 or with no type pass through unchanged. Because
								// the query tracks, the other rows are the same instances, and
								// their Endnote set above is overwritten here.
								if (tm.ModulTypId != 3 && tm.ModulTypId != null)
								{
									// One entry per learning objective of the module that is
									// required and has a Notenart 2 achievement by this
									// participant, holding the converted Beurteilung of the
									// participant's first achievement.
									var d = myA1VerwaltungContext.ModulLZs.AsEnumerable()
										.Where(ml => ml.ModulID == tm.ModulID && ml.LZ.Leistungen.Any(l => l.STUDID == studid && l.KURSKEY == kursKey && ml.Erforderlich > 0 && l.Notenart == 2))
										.Select(ml => new
										{
											Value = localizerFactory.GetENGBeurteilungFromValue(ml.LZ.Leistungen.First(l => l.STUDID == studid && l.KURSKEY == kursKey).Beurteilung),
											LernzielformId = ml.LZ.LernzielformId
										});

									// True when one of those learning objectives is a forum.
									var hatForumsMittelwert = myA1VerwaltungContext.ModulLZs.AsEnumerable()
										.Any(ml => ml.ModulID == tm.ModulID && ml.LZ.Leistungen.Any(l => l.STUDID == studid && l.KURSKEY == kursKey && ml.Erforderlich > 0 && l.Notenart == 2)
												&& ml.LZ.LernzielformId == (int)LernzielformTypen.A_Forum);

									// Counts the module's learning objectives that take part in
									// weighting. Forum modules use the Beurteilung and weight
									// thresholds. Other modules count required, endnote-relevant
									// Notenart 2 achievements.
									var gewichtung = myA1VerwaltungContext.ModulLZs.AsEnumerable()
										.Count(ml => ml.ModulID == tm.ModulID && ml.LZ.Leistungen.Any(l => l.STUDID == studid && l.KURSKEY == kursKey &&
											(hatForumsMittelwert
											? (ml.Erforderlich > 0
												&& ((l.Notenart == 2 && (localizerFactory.GetENGBeurteilungFromValue(l.Beurteilung) < AkademieOnlineModul.Constants.VERRECHNUNG_SCHWELLE || ml.LZ.Gewichtung >= AkademieOnlineModul.Constants.GEWICHTUNG_SCHWELLE))
													|| (l.Notenart == 1 && localizerFactory.GetENGBeurteilungFromValue(l.Beurteilung) >= AkademieOnlineModul.Constants.VERRECHNUNG_SCHWELLE && ml.LZ.Gewichtung >= AkademieOnlineModul.Constants.GEWICHTUNG_SCHWELLE)))
											: (ml.Erforderlich > 0 && l.EndnotenRelevant && l.Notenart == 2))
										));

									// Averages the entries and rounds to one decimal; in an
									// endnote-relevant group of a forum module, forum entries
									// count as 0. Values 2.0, 3.0 and a forum give 5/3, which
									// rounds to 1.7. With no entries the result is 0.
									var endnote = d.Any()
										? (float)Math.Round(
											d.Select(de =>
												{
													if (g.Key.EndnotenRelevant == true
																&& de.LernzielformId == (int)LernzielformTypen.A_Forum
																&& hatForumsMittelwert)
													{
														return 0;
													}

													return (float)de.Value;
												}
											).Average(), 1)
										: 0;

									// Each value is divided by gewichtung when its achievement
									// meets the thresholds and 1 otherwise, then rounded to one
									// decimal away from zero and summed.
									var gesamtnote = myA1VerwaltungContext.ModulLZs.AsEnumerable()
										.Where(ml => ml.ModulID == tm.ModulID && ml.LZ.Leistungen.Any(l => l.STUDID == studid && l.KURSKEY == kursKey && ml.Erforderlich > 0 && l.Notenart == 2))
										.Select(ml => new
										{
											Value =
											(hatForumsMittelwert
												&& g.Key.EndnotenRelevant == true
												&& ml.LZ.LernzielformId == (int)LernzielformTypen.A_Forum)
												? 0
												: (float)localizerFactory.GetENGBeurteilungFromValue(ml.LZ.Leistungen.First(l => l.STUDID == studid && l.KURSKEY == kursKey).Beurteilung)
												/ ((ml.Erforderlich > 0 && (ml.LZ.Leistungen.Where(l => l.STUDID == studid && l.KURSKEY == kursKey).First().Notenart == 2
														&& localizerFactory.GetENGBeurteilungFromValue(ml.LZ.Leistungen.Where(l => l.STUDID == studid && l.KURSKEY == kursKey).First().Beurteilung) >= AkademieOnlineModul.Constants.VERRECHNUNG_SCHWELLE
														|| (ml.LZ.Leistungen.Where(l => l.STUDID == studid && l.KURSKEY == kursKey).First().Notenart == 1
																&& localizerFactory.GetENGBeurteilungFromValue(ml.LZ.Leistungen.Where(l => l.STUDID == studid && l.KURSKEY == kursKey).First().Beurteilung) >= AkademieOnlineModul.Constants.VERRECHNUNG_SCHWELLE))
																&& ml.LZ.Gewichtung >= AkademieOnlineModul.Constants.GEWICHTUNG_SCHWELLE) ? gewichtung : 1)
										})
										.Sum(a => Math.Round(a.Value, 1, MidpointRounding.AwayFromZero));

									// A sum of 0 becomes 1.
									gesamtnote = gesamtnote == 0 ? 1 : gesamtnote;

									// Divides again by gewichtung. With gewichtung 2 and values
									// 3.0 and 2.0, the sum is 1.5 + 1.0 = 2.5, and 2.5 / 2 = 1.25
									// becomes 1.3.
									gesamtnote = gewichtung != 0
										? (float)Math.Round((double)gesamtnote / gewichtung, 1, MidpointRounding.AwayFromZero)
										: gesamtnote;

									tm.CreditPoints = gesamtnote;
									tm.Endnote = endnote;
								}

								return tm;

							}).ToList();


						// The inner intersection does not refer to the row tm. The check holds
						// when an open module without CreditPoints exists and a learning objective
						// from a to-check completion criterion also belongs to a module with a
						// type 2 Modulpruefung.
						if (myA1VerwaltungContext.TeilnehmerModules.Any(tm =>
							tm.KURSKEY == kursKey
							&& tm.STUDID == studid
							&& tm.ModulTypId != (int)ModulBwertungen.Uebergreifend
							&& tm.ModulTypId != (int)ModulBwertungen.Ausgelassen
							&& tm.CreditPoints == null
							&& myA1VerwaltungContext.ModulAbschlusskriteriums
									.Where(ak => ak.STUDID == studid && ak.KURSKEY == kursKey && ak.NeedToCheck == true)
									.Include(ak => ak.AKriterium)
									.Include(ak => ak.AKriterium.AbschlusskriteriumgruppeLzs)
									.SelectMany(ak => ak.AKriterium.AbschlusskriteriumgruppeLzs)
									.Select(akgr => akgr.LZ)
									.Intersect
									(
									   from m in myA1VerwaltungContext.Modulpruefungen
									   join fc in myA1VerwaltungContext.Moduls on m.ModulId equals fc.ModulID
									   join me in myA1VerwaltungContext.ModulLZs on fc.ModulID equals me.ModulID
									   where m.STUDID == studid && m.KURSKEY == kursKey && m.ModulpruefungsTypId == 2

									   select me.LZ
									   ).Any())
							)
						{
							teilnehmerValidierungsResult.AlleBestanden = false;
						}

						// Saves once per group, so earlier groups stay written even if a later
						// group throws.
						myA1VerwaltungContext.SaveChanges();
					}

				}
			});

			// Reads the rows again after all groups are saved, and records whether each module has
			// any required learning objective.
			var teilnehmerModule = myA1VerwaltungContext.TeilnehmerModules
				.Where(tm => tm.STUDID == studid && tm.KURSKEY == kursKey && tm.ModulTypId.HasValue && tm.ModulTypId != 3)
				.Select(tm => new
				{
					tm.CreditPoints,
					erforderlich = tm.Modul.ModulLZs.Any(l => l.Erforderlich > 0)
				})
				.ToList();

			if (teilnehmerModule.Any(tm => tm.CreditPoints == null))
			{
				teilnehmerValidierungsResult.AlleBestanden = false;
				teilnehmerValidierungsResult.AblehnungsGründe.Add("Nicht alle erforderlichen Module wurden bestanden.");
			}

			// Only modules with a required learning objective affect AlleModuleBestanden. The
			// check below keeps this step from adding the message a second time.
			if (teilnehmerModule.Any(tm => tm.erforderlich && tm.CreditPoints == null))
			{
				teilnehmerValidierungsResult.AlleModuleBestanden = false;

				if (!teilnehmerValidierungsResult.AblehnungsGründe.Any(s => s == "Nicht alle erforderlichen Module wurden bestanden."))
				{
					teilnehmerValidierungsResult.AblehnungsGründe.Add("Nicht alle erforderlichen Module wurden bestanden.");
				}
			}

			// The overall grade is compared only when criteria exist and at least one achievement
			// is endnote-relevant; otherwise the flag is true.
			teilnehmerValidierungsResult.MindestNoteErreicht = teilnehmerLeistungsViewModels.Any(l=>l.EndnotenRelevant == true) && teilnehmerValidierungsResult.PruefungsKriterien != null ? teilnehmerValidierungsResult.GesamtNoteGerunded >= teilnehmerValidierungsResult.PruefungsKriterien.MindestNote : true;

			teilnehmerValidierungsResult.LastVersandDatum = await GetLastVersandDatum(studid, kursKey);

			return teilnehmerValidierungsResult;
		}
	}
}
