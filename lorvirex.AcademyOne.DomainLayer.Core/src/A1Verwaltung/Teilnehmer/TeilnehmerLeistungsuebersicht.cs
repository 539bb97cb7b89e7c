/*
 * Builds a student's performance overview for one course key: report header data, a list of graded
 * items, an average grade and an overall pass flag. Both public entry points start three
 * independent loads at once and merge them into the header view model returned by
 * LoadReportParameter. Each query method creates its own context from the factory, so the
 * concurrently running queries never share a context. The item list is built in memory by joining
 * learning-objective rows to module and seminar rows, followed by the modules that have no such
 * rows.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Leistungsuebersicht;
using lorvirex.AcademyOne.Models.Core.Helper;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
	public class TeilnehmerLeistungsuebersicht
    {
		/// <summary>
		/// Used instead of one injected context because the loads run in parallel and each one
		/// needs its own context.
		/// </summary>
		private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
		/// <summary>
		/// Supplies the settings and institute data read in LoadReportParameter.
		/// </summary>
		private readonly VerwaltungRepository a1VerwaltungRepository;
		/// <summary>
		/// Only used to get the current average grade in CheckUnbedenklichkeitsbescheinigung.
		/// </summary>
		private readonly TeilnehmerLernziele teilnehmerLernziele;

		public TeilnehmerLeistungsuebersicht(IDbContextFactory<A1VerwaltungContext> verwaltungFactory, TeilnehmerLernziele teilnehmerLernziele, VerwaltungRepository verwaltungRepository)
		{
			a1VerwaltungContextFactory = verwaltungFactory;
			a1VerwaltungRepository = verwaltungRepository;
			this.teilnehmerLernziele = teilnehmerLernziele;
		}

		/// <summary>
		/// German variant. The header object from LoadReportParameter is the one returned; the item
		/// list, the average and the pass flag are copied into it. Reading Result is non-blocking
		/// here because WhenAll has already completed every task.
		/// </summary>
		public async Task<LeistungsuebersichtViewModel> Leistungsuebersicht(int studid, string kurskey)
		{
			var leistungenTask = LoadLeistungsuebersicht(studid, kurskey, Language.Deutsch);
			var reportParameterTask = LoadReportParameter(studid, kurskey, Language.Deutsch);
			var checkUnbedenklichkeitTask = CheckUnbedenklichkeitsbescheinigung(studid, kurskey);

			await Task.WhenAll(leistungenTask, reportParameterTask, checkUnbedenklichkeitTask);

			LeistungsuebersichtViewModel reportParamter = reportParameterTask.Result;
			reportParamter.Leistungen = leistungenTask.Result;
			reportParamter.Durchschnittsnote = checkUnbedenklichkeitTask.Result.Durchschnittsnote;
			reportParamter.AllePruefungenBestanden = checkUnbedenklichkeitTask.Result.AllePruefungenBestanden;

			return reportParamter;
		}

		/// <summary>
		/// Same as the German variant, except for the language passed to both loaders; the pass
		/// check and the average do not depend on the language.
		/// </summary>
		public async Task<LeistungsuebersichtViewModel> LeistungsuebersichtEnglisch(int studid, string kurskey)
		{
			var leistungenTask = LoadLeistungsuebersicht(studid, kurskey, Language.Englisch);
			var reportParameterTask = LoadReportParameter(studid, kurskey, Language.Englisch);
			var checkUnbedenklichkeitTask = CheckUnbedenklichkeitsbescheinigung(studid, kurskey);

			await Task.WhenAll(leistungenTask, reportParameterTask, checkUnbedenklichkeitTask);

			LeistungsuebersichtViewModel reportParamter = reportParameterTask.Result;
			reportParamter.Leistungen = leistungenTask.Result;
			reportParamter.Durchschnittsnote = checkUnbedenklichkeitTask.Result.Durchschnittsnote;
			reportParamter.AllePruefungenBestanden = checkUnbedenklichkeitTask.Result.AllePruefungenBestanden;

			return reportParamter;
		}

		/// <summary>
		/// When the row has no stored attempt count, Versuch is derived: graded earlier attempts
		/// plus one if the current Bewertung is set, e.g. two graded attempts and a Bewertung give
		/// 3. Attempts are ordered by Versuch, so LoadLeistungsuebersicht can take the last one as
		/// the latest.
		/// </summary>
		private async Task<List<StudiumLzModulViewModel>> GetTeilnehmerLeistungen(int studid, string kurskey)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			return await context.StudiumLZModules.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).Select(x => new StudiumLzModulViewModel
			{
				Endnote = x.ModulLZDetail.ModulLZ.Endnote,
				LernzielformId = x.ModulLZDetail.ModulLZ.LZFormID,
				Bezeichnung = x.ModulLZDetail.Bezeichnung,
				BezeichnungEnglisch = x.ModulLZDetail.BezeichnungEnglisch,
				IDModulLZ = x.ModulLZDetail.ModulLZID,
				ModulId = x.ModulLZDetail.ModulLZ.ModulID,
				StudentSeminarId = x.StudentSeminarID,				
				Bewertung = x.Bewertung,
				LZDatum = x.LZDatum,
				EinreichungDatum = x.EinreichungDatum,
				KorrekturDatum = x.KorrekturDatum,
				Bestanden = x.Bestanden,
				Bemerkung = x.Bemerkung,
				Versuch = x.Versuch ?? x.StudiumLZModuleVersuches.Count(s => s.Note != null) + (x.Bewertung != null ? 1 : 0),
				StudiumLZModuleVersuche = x.StudiumLZModuleVersuches.OrderBy(s => s.Versuch).ToList()
			}).ToListAsync();
		}

		/// <summary>
		/// Returns every module of the student in the course, type 3 included;
		/// LoadLeistungsuebersicht filters type 3 itself.
		/// </summary>
		private async Task<List<TeilnehmerModuleViewModel>> GetTeilnehmerModule(int studid, string kurskey)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			return await context.TeilnehmerModules.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).Select(x => new TeilnehmerModuleViewModel
			{
				Startdatum = x.StartDatum,
				ModulName = x.Modul.ModulName,
				ModulNameEnglisch = x.Modul.ModulNameEnglisch,
				Anerkannt = x.Anerkannt,
				ModulId = x.ModulID,
				ModulTyp = x.ModulTypId,
				ModulCode = x.Modul.ModulCode,
				CreditPoints = x.CreditPoints,
				Note = x.Note
			}).ToListAsync();
		}

		/// <summary>
		/// Maps each student seminar id to its start date, which LoadLeistungsuebersicht uses as
		/// the item date.
		/// </summary>
		private async Task<List<StudentSeminarViewModel>> GetTeilnehmerSeminare(int studid, string kurskey)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			return await context.StudentSeminars.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).Select(x => new StudentSeminarViewModel
			{
				StudentSeminarId = x.ID,
				DatumVon = x.SeminarEinheitNavigation.DatumVon
			}).ToListAsync();
		}

		/// <summary>
		/// First pass: one item per learning-objective row whose module exists and has a title in
		/// the chosen language. Second pass: one item per non-type-3 module that has no
		/// learning-objective row at all.
		/// </summary>
		private async Task<List<LeistungItemViewModel>> LoadLeistungsuebersicht(int studid, string kurskey, Language language)
		{
			var leistungenTask = GetTeilnehmerLeistungen(studid, kurskey);
			var moduleTask = GetTeilnehmerModule(studid, kurskey);
			var seminareTask = GetTeilnehmerSeminare(studid, kurskey);

			await Task.WhenAll(leistungenTask, moduleTask, seminareTask);

			List<StudiumLzModulViewModel> leistung = leistungenTask.Result;
			List<TeilnehmerModuleViewModel> module = moduleTask.Result;
			List<StudentSeminarViewModel> seminare = seminareTask.Result;

			List<LeistungItemViewModel> result = new List<LeistungItemViewModel>();
			// Reassigned before every use in both loops, so no value carries over from one item to
			// the next.
			DateTime? datum = null;

			// Items follow IDModulLZ order, which also decides which item of a module comes first
			// and gets the credit points.
			foreach (StudiumLzModulViewModel tnLzModul in leistung.Where(s => true).OrderBy(s => s.IDModulLZ))
			{
				// A row without a matching non-type-3 module produces no item; two matches make
				// SingleOrDefault throw.
				TeilnehmerModuleViewModel modul = module.SingleOrDefault(s => s.ModulId == tnLzModul.ModulId && s.ModulTyp != 3);
				var clearexam = false;

				if (modul != null)
				{
					string anerkannt = string.Empty;

					// Recognized modules get no seminar date and a " AEK" suffix on the grade,
					// though the form-specific rules below can still set a date.
					if (modul.Anerkannt)
					{
						datum = null;
						anerkannt = " AEK";
					}
					else
					{
						// Looked up only when the row references a seminar and seminars exist; a
						// duplicate seminar id would throw.
						StudentSeminarViewModel stseminar = seminare != null && seminare.Count != 0 && tnLzModul.StudentSeminarId != null ? seminare.SingleOrDefault(s => s.StudentSeminarId == tnLzModul.StudentSeminarId) : null;

						if (stseminar?.DatumVon != null)
						{
							datum = stseminar.DatumVon.Value;
						}
						else
						{
							datum = null;

							// Attendance uses its objective date only once it has been graded;
							// otherwise the item stays without date.
							if (tnLzModul.LernzielformId == 2 // anwesenheit
								&& tnLzModul.Bewertung != null)
							{
								datum = tnLzModul.LZDatum;
							}
						}
					}

					// These written forms always take the submission date, overriding the seminar
					// date. clearexam lets a corrected non-final exam show a status even without a
					// Bewertung.
					if (tnLzModul.LernzielformId == 15 // schriftlich
						|| tnLzModul.LernzielformId == 16 // schriftlich angleichung
						|| tnLzModul.LernzielformId == 9) // leistungsnachweis
					{
						clearexam = tnLzModul.Endnote == false && tnLzModul.KorrekturDatum != null;
						datum = tnLzModul.EinreichungDatum;
					}

					// These forms take the objective date when graded; form 20 takes it even
					// ungraded, while the others keep the date chosen above.
					if (tnLzModul.LernzielformId == 8 // endnote fortlaufende Benotung
						|| tnLzModul.LernzielformId == 14 // Einstiegstest
						|| tnLzModul.LernzielformId == 11 // Eignungstest
						|| tnLzModul.LernzielformId == 20) // Abschlussprüfung 2023
					{
						if (tnLzModul.Bewertung != null)
						{
							datum = tnLzModul.LZDatum;
						}
						else if (tnLzModul.LernzielformId == 20)
						{
							datum = tnLzModul.LZDatum;
						}
					}

					// Rows without a title in the chosen language are dropped, together with their
					// grade and credit points.
					if ((language == Language.Deutsch ? !string.IsNullOrWhiteSpace(tnLzModul.Bezeichnung) : !string.IsNullOrWhiteSpace(tnLzModul.BezeichnungEnglisch)))
					{
						// True when an earlier item of the same module is already listed, so the
						// module's credit points are counted only on its first item.
						bool bonus = result.Any(t => t.ModulId == modul.ModulId);

						List<LeistungItemViewModel> lz = result;

						// A module named Bachelorarbeit, in any letter case, shows no date. Form
						// 20 never shows a grade and gets Versuch 1 when passed, 0 otherwise.
						// Other forms show a status only once graded or when clearexam is set.
						var md = new LeistungItemViewModel
						{
							ModulId = modul.ModulId,
							Art = language == Language.Deutsch ? modul.ModulName : modul.ModulNameEnglisch,
							Datum = datum != null && modul.ModulName.ToLower() != "bachelorarbeit" ? datum.Value.ToString("dd.MM.yyyy") : "",
							Bewertung = tnLzModul.Bewertung,
							Note = tnLzModul.LernzielformId == 20 ? "" : tnLzModul.Bewertung == null ? "" : Interessent.Model.Converter.ValueTextConverter.GetHochschulNoteFromPunkte((float)tnLzModul.Bewertung).ToString("0.0") + anerkannt,
							Nummer = modul.ModulCode ?? "",
							Status = language != Language.Deutsch
										? (tnLzModul.LernzielformId != 20
											? (tnLzModul.Bewertung != null || clearexam == true
												? (tnLzModul.Bestanden ? "passed" : "not passed")
												: "")
											: (tnLzModul.Bestanden ? "passed" : ""))
										: (tnLzModul.LernzielformId != 20
											? (tnLzModul.Bewertung != null || clearexam == true
												? (tnLzModul.Bestanden ? "bestanden" : "nicht bestanden")
												: "")
											: (tnLzModul.Bestanden ? "bestanden" : "")),
							Titel = language == Language.Deutsch ? tnLzModul.Bezeichnung : tnLzModul.BezeichnungEnglisch,
							Vermerk = tnLzModul.Bemerkung,
							Versuch = tnLzModul.LernzielformId == 20
											? (tnLzModul.Bestanden
												? 1
												: 0)
											: tnLzModul.Versuch,
							Bonus = modul.CreditPoints == null ? 0 : bonus == true ? 0 : (double)modul.CreditPoints,
							Semester = datum != null ? GetAktuellesSemester(datum.Value) : "",
							ModulGesamtNote = modul.Note == null ? "" : modul.Note.Value.ToString("0.0"),
						};

						lz.Add(md);

						// The item just added, so the null checks below always see a value.
						LeistungItemViewModel l = result.Last();

						// holen letztes Lernziel
						if (l != null)
						{
							// holen letzte Prüfung der Leistungserhebungen
							var lastpart = tnLzModul.StudiumLZModuleVersuche.ToList().LastOrDefault();

							// The highest attempt overrides the grade and the note, even clearing
							// them when that attempt has no grade yet.
							if (lastpart != null)
							{
								l.Bewertung = lastpart.Note == null ? null : (int?)lastpart.Note;

								l.Note = lastpart.Note == null ? "" : Interessent.Model.Converter.ValueTextConverter.GetHochschulNoteFromPunkte((float)lastpart.Note).ToString("0.0") + anerkannt;
							}
						}

						if (l != null)
						{
							// A grade below 50 points at the third or later attempt becomes a
							// final fail, e.g. 40 points at attempt 3; the text is the same for
							// both languages.
							if (l.Bewertung != null
								? ((l.Bewertung < 50) && (l.Versuch >= 3))
								: false)
							{
								l.Status = "endgültig nicht bestanden";
							}
						}
					}
				}
			}

			// Except also removes duplicate ids, so each module without learning-objective rows
			// yields at most one item.
			foreach (Guid m in module.Where(m => m.ModulTyp != 3).Select(s => s.ModulId).Except(leistung.Select(s => s.ModulId)))
			{
				// Searches all modules, type 3 included, so a type-3 module sharing the id would
				// make SingleOrDefault throw.
				TeilnehmerModuleViewModel tnmodule = module.SingleOrDefault(s => s.ModulId == m);

				if (tnmodule != null)
				{
					string anerkannt = string.Empty;

					if (tnmodule.Anerkannt)
					{
						anerkannt = " AEK";
					}

					// Modules without learning objectives are dated by their start date.
					datum = tnmodule.Startdatum;

					if (language == Language.Deutsch ? !string.IsNullOrWhiteSpace(tnmodule.ModulName) : !string.IsNullOrWhiteSpace(tnmodule.ModulNameEnglisch))
					{
						// A module without a grade shows only the " AEK" suffix or nothing, and
						// counts as passed once a module grade exists. Its credit points are
						// always counted, since no earlier item of the same module can exist here.
						result.Add(new LeistungItemViewModel
						{
							Art = language == Language.Deutsch ? tnmodule.ModulName : tnmodule.ModulNameEnglisch,
							Datum = datum != null && tnmodule.ModulName.ToLower() != "bachelorarbeit" ? datum.Value.ToString("dd.MM.yyyy") : "",
							Note = tnmodule.Note == null ? anerkannt : tnmodule.Note.Value.ToString("0.0") + anerkannt,
							Nummer = tnmodule.ModulCode ?? "",
							Status = language != Language.Deutsch ? (tnmodule.Note != null ? "passed" : "") : (tnmodule.Note != null ? "bestanden" : ""),
							Titel = language == Language.Deutsch ? tnmodule.ModulName : tnmodule.ModulNameEnglisch,
							Bonus = tnmodule.CreditPoints == null ? 0 : (double)tnmodule.CreditPoints,
							Semester = datum != null ? GetAktuellesSemester(datum.Value) : "",
							ModulGesamtNote = tnmodule.Note == null ? "" : tnmodule.Note.Value.ToString("0.0"),
						});

						LeistungItemViewModel l = result.Last();

						// holen letztes Lernziel bei falschen daten UL
						if (l != null)
						{
							if (l.Bewertung != null
								? ((l.Bewertung < 50) && (l.Versuch >= 3))
								: false)
							{
								l.Status = "endgültig nicht bestanden";
							}
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Loads the header data for the report from the student's course enrollment, its study
		/// program and the person record, plus the institute address and settings from the
		/// repository.
		/// </summary>
		private async Task<LeistungsuebersichtViewModel> LoadReportParameter(int studid, string kurskey, Language language)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			LeistungsuebersichtViewModel leistungsuebersicht = new LeistungsuebersichtViewModel();

			// Logo and Fachsemester display both follow the university-properties setting.
			leistungsuebersicht.ShowLogo = a1VerwaltungRepository.Settings.UseHochschulProperties;

			var ktneu = await context.StudentKurs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).Select(x => new
			{
				x.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.Bereich,
				x.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.Institut,
				x.KURSKEYNavigation.Studgangbez,
				x.Vertragbeginn,
				x.KuendDat,
				Urlaubssemester = x.Urlaubssemesters.ToList(),
				x.STUD.PIDNavigation.AnredeNavigation.Anrede,
				x.STUD.PIDNavigation.Vorname,
				x.STUD.PIDNavigation.Nachname,
				x.STUD.PIDNavigation.GebDat,
				Geburtsort = x.STUD.PIDNavigation.Geburtsort ?? "-",
				Abschluss = x.KURSKEYNavigation.STUDGANGKEYNavigation.Abschluss,
				x.KURSKEYNavigation.STUDGANGKEYNavigation.PruefungsOrdnungsVersion,
				x.KURSKEYNavigation.STUDGANGKEYNavigation.Lehrgangsform
			}).SingleOrDefaultAsync();

			// Removes "Bachelor" from the course name and escapes "&" as "&amp;" because the text
			// goes into the report markup.
			string trimmedStudgangbez = ktneu.Studgangbez.Replace("Bachelor", "") ?? "";
			// Course name with "Bachelor" removed and "&" escaped for the report markup, shown as
			// Studgang.
			string replacedStudgangbez = trimmedStudgangbez?.Replace("&", "&amp;") ?? "";
			var institut = a1VerwaltungRepository.Institut;

			leistungsuebersicht.Bereich = ktneu.Bereich;
			leistungsuebersicht.InstitutAdresse = $"{institut.Strasse}{Environment.NewLine}{institut.PLZ} {institut.Ort}";
			// Semesters are counted up to today, or for a cancelled contract up to the start of
			// the semester before the cancellation date, which CalculateSemester returns as a
			// dd.MM.yyyy string.
			DateTime kuenddat = ktneu.KuendDat == null ? DateTime.Today : DateTime.ParseExact(CalculateSemester.GetVorherSemesterBeginnDatum(ktneu.KuendDat.Value), "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture);
			leistungsuebersicht.Fachsemester = CalculateSemester.GetFachsemester(ktneu.Vertragbeginn == null ? DateTime.Today : ktneu.Vertragbeginn.Value, ktneu.Urlaubssemester, kuenddat);
			leistungsuebersicht.Name = $"{ktneu.Vorname} {ktneu.Nachname}";
			// Only Herr and Frau are translated for English; any other salutation is shown as
			// stored.
			string anrede = ktneu.Anrede switch
			{
				"Herr" => language == Language.Englisch ? "Mr." : ktneu.Anrede,
				"Frau" => language == Language.Englisch ? "Ms." : ktneu.Anrede,
				_ => ktneu.Anrede
			};
			leistungsuebersicht.VollerName = $"{anrede} {ktneu.Vorname} {ktneu.Nachname}";
			// The student id itself is printed as the matriculation number.
			leistungsuebersicht.MatrNr = studid.ToString();
			leistungsuebersicht.GebDatum = ktneu.GebDat == null ? "-" : ktneu.GebDat.Value.ToString("dd.MM.yyyy");
			leistungsuebersicht.GebOrt = ktneu.Geburtsort;
			leistungsuebersicht.Studgang = replacedStudgangbez;
			// The degree with the trimmed course name cut out, e.g. Studgangbez "Bachelor
			// Wirtschaft" trims to " Wirtschaft", and Abschluss "Bachelor Wirtschaft" then becomes
			// "Bachelor"; "&" is escaped afterwards.
			leistungsuebersicht.Abschluss = ((string.IsNullOrEmpty(trimmedStudgangbez) ? ktneu.Abschluss : ktneu.Abschluss.Replace(trimmedStudgangbez, "")) ?? "").Replace("&", "&amp;") ?? "";
			leistungsuebersicht.PO = ktneu.PruefungsOrdnungsVersion == null ? "" : ktneu.PruefungsOrdnungsVersion.Value.ToString("dd.MM.yyyy");
			// Hidden when the setting is off or for Lehrgangsform 6.
			leistungsuebersicht.ShowFachSemester = a1VerwaltungRepository.Settings.UseHochschulProperties && ktneu.Lehrgangsform != 6;

			return leistungsuebersicht;
		}

		/// <summary>
		/// The flag stays true when the student has no learning-objective rows. Otherwise it turns
		/// false when any row is not passed and has at least two graded attempts, since that count
		/// plus one must reach 3. The two existence queries run synchronously before the average is
		/// awaited.
		/// </summary>
		public async Task<(decimal? Durchschnittsnote, bool AllePruefungenBestanden)> CheckUnbedenklichkeitsbescheinigung(int studid, string kurskey)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			bool allePruefungenBestanden = true;

			if (context.StudiumLZModules.Any(s => s.STUDID == studid && s.KURSKEY == kurskey))
			{
				allePruefungenBestanden = !context.StudiumLZModules.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
														 .Any(s => (s.StudiumLZModuleVersuches.Count(a => a.Note != null) + 1) >= 3 && s.Bestanden == false);
			}

			var durchschnitt = await teilnehmerLernziele.BerechneAktuelleDurchschnittsnote(studid, kurskey);

			return (durchschnitt, allePruefungenBestanden);
		}

		/// <summary>
		/// April to September is the summer term of that year; October to December opens the winter
		/// term into the next year; January to March belongs to the winter term that began the year
		/// before. Remove(0, 2) keeps the last two digits of a four-digit year, e.g. 15.02.2024
		/// gives "WS 23/24" and 01.11.2024 gives "WS 24/25".
		/// </summary>
		private string GetAktuellesSemester(DateTime datum)
		{
			if (datum.Month >= 4 && datum.Month <= 9)
			{
				return $"SS {datum.Year.ToString().Remove(0, 2)}";
			}
			else if (datum.Month >= 10 && datum.Month <= 12)
			{
				return $"WS {datum.Year.ToString().Remove(0, 2)}/{(datum.Year + 1).ToString().Remove(0, 2)}";
			}
			else
			{
				return $"WS {(datum.Year - 1).ToString().Remove(0, 2)}/{datum.Year.ToString().Remove(0, 2)}";
			}
		}
    }
}
