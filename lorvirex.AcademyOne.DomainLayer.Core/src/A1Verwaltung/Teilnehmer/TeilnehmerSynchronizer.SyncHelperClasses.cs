/*
 * Nested helpers of TeilnehmerSynchronizer that bring one participant's records in line with the
 * course template. They only stage inserts, updates and deletes on a1VerwaltungContext, and
 * nothing is saved here. SyncLernziel creates, updates or removes the StudiumLZModules row for one
 * module learning goal, and it may book a seminar workshop and attach it to that row.
 * ModulLehreinheitSync reaches the same participant, context and module through its modulSync
 * reference, works out a shipping date for each Lehreinheit, adds missing StudiumLHModuls rows and
 * mirrors each one in the participant's view-model list. AbschlussDruckdatumSync copies print
 * dates from the participant view model onto completion documents, and AbschlussZuordnung supplies
 * match predicates for one document.
 */
using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.Models.Core;
using Ical.Net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Microsoft.Azure.NotificationHubs;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerSynchronizer
{
	private sealed partial class akh
	{
		internal void SyncLernziel(lorvirex.AcademyOne.DomainLayer.Core.ViewModels.ModulLzDetailViewModel modulLernziel)
		{
			// The view-model row for this learning goal, or null if the participant has none yet;
			// its presence picks one of the three branches at the end.
			lorvirex.AcademyOne.DomainLayer.Core.ViewModels.StudiumLzModulViewModel studiumLzModul = System.Linq.Enumerable.FirstOrDefault(this.hpj.teilnehmer.StudiumLzModule, (lorvirex.AcademyOne.DomainLayer.Core.ViewModels.StudiumLzModulViewModel z) =>
			{
				return z.ModulLzDetailId == modulLernziel.ModulLzDetailId;
			}
			);
			lorvirex.AcademyOne.Models.Core.Verwaltung.StudentSeminar studentSeminar = null;
			// Stays null unless a workshop booking is staged below; it then carries the seminar
			// unit's start date, and that date can override the new row's LZDatum.
			System.Nullable<System.DateTime> seminarDatum = default(System.Nullable<System.DateTime>);
			if (modulLernziel.SeminarVorlageId.HasValue && modulLernziel.SeminarWorkshopId.HasValue && modulLernziel.SeminarBuchbar)
			{
				lorvirex.AcademyOne.DomainLayer.Core.ViewModels.KursrichtlinieSeminarViewModel kursRichtlinieSem = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Where(this.hpj.studiengang.KursRichtLinieSeminar, (lorvirex.AcademyOne.DomainLayer.Core.ViewModels.KursrichtlinieSeminarViewModel k) => k.SeminarTemplateId == modulLernziel.SeminarVorlageId));
				// Books automatically only when the template module itself forbids seminar
				// booking, the course guideline names a seminar unit, and this learning goal has
				// no booked event yet.
				if (this.templateStudiengangModul != null && !this.templateStudiengangModul.SeminareBuchbar && kursRichtlinieSem != null && kursRichtlinieSem.SeminarEinheitId.HasValue && !(studiumLzModul?.HasVeranstaltungGebucht == true))
				{
					// FirstOrDefault on an int projection yields 0 when no detail matches, so the
					// workshop > 0 check below also covers the no-match case.
					int workshop = System.Linq.Queryable.FirstOrDefault(System.Linq.Queryable.Select(System.Linq.Queryable.Where(this.hpj.a1VerwaltungContext.SeminarEinheitDetails, (lorvirex.AcademyOne.Models.Core.Verwaltung.SeminarEinheitDetail s) => s.TemplateSeminarDetailId == modulLernziel.SeminarWorkshopId && s.SEID == kursRichtlinieSem.SeminarEinheitId), (lorvirex.AcademyOne.Models.Core.Verwaltung.SeminarEinheitDetail x) => x.SEDID));
					seminarDatum = System.Linq.Queryable.FirstOrDefault(System.Linq.Queryable.Select(System.Linq.Queryable.Where(this.hpj.a1VerwaltungContext.SeminarEinheits, (lorvirex.AcademyOne.Models.Core.Verwaltung.SeminarEinheit s) => s.SemEinheitID == kursRichtlinieSem.SeminarEinheitId), (lorvirex.AcademyOne.Models.Core.Verwaltung.SeminarEinheit x) => x.DatumVon));
					// Skips booking if an open registration already exists for the same template
					// and workshop (it has a StudentSeminarId and is neither attended nor
					// confirmed), so repeated runs don't book twice.
					if (workshop > 0 && System.Linq.Enumerable.FirstOrDefault(this.hpj.teilnehmer.StudiumSeminare, (lorvirex.AcademyOne.DomainLayer.Core.ViewModels.StudiumSeminarViewModel s) => s.SeminarTemplateId == modulLernziel.SeminarVorlageId && s.SeminarDetailId == workshop && s.StudentSeminarId.HasValue && !s.Teilgenommen && !s.Bestaetigt) == null)
					{
						lorvirex.AcademyOne.Models.Core.Verwaltung.StudiumSem studiumSem = new lorvirex.AcademyOne.Models.Core.Verwaltung.StudiumSem
						{
							STUDID = this.hpj.teilnehmer.Studid,
							KURSKEY = this.hpj.teilnehmer.KursKey,
							abgesagt = false,
							Alternative = null,
							bestaetigt = false,
							KRSEMID = kursRichtlinieSem.KursrichtlinieSeminarId,
							TeilnehmerModulId = this.tnModul.TeilnehmerModulId
						};
						studentSeminar = new lorvirex.AcademyOne.Models.Core.Verwaltung.StudentSeminar
						{
							STUDID = this.hpj.teilnehmer.Studid,
							KURSKEY = this.hpj.teilnehmer.KursKey,
							Aktuell = true,
							bestaetigt = true,
							SeminarEinheit = kursRichtlinieSem.SeminarEinheitId,
							teilgenommen = false
						};
						studentSeminar.TeilnehmerWorkshops.Add(new lorvirex.AcademyOne.Models.Core.Verwaltung.TeilnehmerWorkshop
						{
							WorkshopID = workshop
						});
						// Linking the StudentSeminar through StudiumSem lets the context insert
						// both entities, plus the TeilnehmerWorkshop, from this single Add.
						studiumSem.StudentSeminar = studentSeminar;
						this.hpj.a1VerwaltungContext.StudiumSems.Add(studiumSem);
					}
				}
			}
			if (studiumLzModul == null)
			{
				// A goal that is not released gets no new row.
				if (!modulLernziel.Freigegeben)
				{
					return;
				}
				System.DateTime lzDatum;
				if (this.tnModul != null && this.tnModul.StartDatum.HasValue)
				{
					// Month offsets are 1-based: VorschlagMonat 3 gives a date two months after
					// the module start, on the same day of the month.
					lzDatum = this.tnModul.StartDatum.Value.AddMonths(modulLernziel.VorschlagMonat - 1);
				}
				else
				{
					System.DateTime vorschlag = (this.tnModul != null && this.hpj.teilnehmer.VertragBeginn.HasValue)
						? this.hpj.teilnehmer.VertragBeginn.Value.AddMonths(modulLernziel.VorschlagMonat - 1)
						: this.hpj.teilnehmer.KursBeginn.AddMonths(modulLernziel.VorschlagMonat - 1);
					// The fallback snaps to the first of the month, so a contract start on the
					// 20th with VorschlagMonat 2 gives the 1st of the following month.
					lzDatum = new System.DateTime(vorschlag.Year, vorschlag.Month, 1);
				}
				lorvirex.AcademyOne.Models.Core.Verwaltung.StudiumLZModule neuesLernziel = new lorvirex.AcademyOne.Models.Core.Verwaltung.StudiumLZModule
				{
					Angemeldet = false,
					Bestanden = false,
					EtikettDruck = false,
					KURSKEY = this.hpj.teilnehmer.KursKey,
					STUDID = this.hpj.teilnehmer.Studid,
					LZDatum = lzDatum,
					Teilnahme = false,
					Lernblitz = modulLernziel.Lernblitz,
					LernblitzKey = (modulLernziel.Lernblitz ? modulLernziel.LernblitzKey : string.Empty),
					ModulLZDetailID = modulLernziel.ModulLzDetailId,
					TeilnehmerModulId = this.tnModul?.TeilnehmerModulId
				};
				if (studentSeminar != null)
				{
					neuesLernziel.StudentSeminar = studentSeminar;
					// A staged booking overrides the suggested date with the seminar's DatumVon
					// when that date is known.
					neuesLernziel.LZDatum = seminarDatum ?? neuesLernziel.LZDatum;
					neuesLernziel.Angemeldet = true;
				}
				this.hpj.a1VerwaltungContext.StudiumLZModules.Add(neuesLernziel);
			}
			else if (!modulLernziel.Freigegeben)
			{
				// Removes the row only when nothing has happened on it yet: no grade, submission,
				// correction or print date, no booked event and no attempts.
				if (!studiumLzModul.Bewertung.HasValue && !studiumLzModul.EinreichungsDatum.HasValue && !studiumLzModul.KorrekturDatum.HasValue && !studiumLzModul.PrintDatum.HasValue && !studiumLzModul.HasVeranstaltungGebucht && !studiumLzModul.HasVersuche)
				{
					// The view model is not the tracked entity, so the entity is fetched again by
					// participant, course key and learning-goal detail before it is removed.
					lorvirex.AcademyOne.Models.Core.Verwaltung.StudiumLZModule vorhandenesLernziel = System.Linq.Queryable.FirstOrDefault(this.hpj.a1VerwaltungContext.StudiumLZModules, (lorvirex.AcademyOne.Models.Core.Verwaltung.StudiumLZModule s) => s.STUDID == this.hpj.teilnehmer.Studid && s.KURSKEY == this.hpj.teilnehmer.KursKey && s.ModulLZDetailID == modulLernziel.ModulLzDetailId);
					if (vorhandenesLernziel != null)
					{
						this.hpj.a1VerwaltungContext.StudiumLZModules.Remove(vorhandenesLernziel);
					}
				}
			}
			else
			{
				// Attempts are loaded eagerly so the Any check below sees the stored ones.
				lorvirex.AcademyOne.Models.Core.Verwaltung.StudiumLZModule vorhandenesLernziel = System.Linq.Queryable.FirstOrDefault(Microsoft.EntityFrameworkCore.EntityFrameworkQueryableExtensions.Include(this.hpj.a1VerwaltungContext.StudiumLZModules, (lorvirex.AcademyOne.Models.Core.Verwaltung.StudiumLZModule a) => a.StudiumLZModuleVersuches), (lorvirex.AcademyOne.Models.Core.Verwaltung.StudiumLZModule s) => s.STUDID == this.hpj.teilnehmer.Studid && s.KURSKEY == this.hpj.teilnehmer.KursKey && s.ModulLZDetailID == modulLernziel.ModulLzDetailId);
				if (vorhandenesLernziel != null)
				{
					// Lernblitz fields are overwritten only while the Lernblitz API setting is on;
					// otherwise any stored values stay as they are.
					if (this.hpj.hmb.verwaltungRepository.Settings.UseLernblitzApi)
					{
						vorhandenesLernziel.Lernblitz = modulLernziel.Lernblitz;
						vorhandenesLernziel.LernblitzKey = (modulLernziel.Lernblitz ? modulLernziel.LernblitzKey : string.Empty);
					}
					vorhandenesLernziel.TeilnehmerModulId = this.tnModul.TeilnehmerModulId;
					if (studentSeminar != null)
					{
						vorhandenesLernziel.StudentSeminar = studentSeminar;
						vorhandenesLernziel.Angemeldet = true;
					}
					// Null when the module has no start date, and in that case the date is left
					// unchanged.
					System.Nullable<System.DateTime> vorschlagDatum = this.tnModul.StartDatum?.AddMonths(modulLernziel.VorschlagMonat - 1);
					// The date is re-derived only for an untouched row: no grade, submission,
					// hand-in, seminar, attempt or pass.
					if (vorschlagDatum.HasValue && vorhandenesLernziel.LZDatum != vorschlagDatum && !vorhandenesLernziel.Bewertung.HasValue && !vorhandenesLernziel.EinreichungDatum.HasValue && !vorhandenesLernziel.AbgabeDatum.HasValue && !vorhandenesLernziel.StudentSeminarID.HasValue && !System.Linq.Enumerable.Any(vorhandenesLernziel.StudiumLZModuleVersuches) && !vorhandenesLernziel.Bestanden)
					{
						vorhandenesLernziel.LZDatum = vorschlagDatum.Value;
					}
				}
			}
		}
	}

	private sealed class ModulLehreinheitSync
	{
		/// <summary>
		/// Fallback shipping date, used only when the module has neither a template module nor a
		/// start date.
		/// </summary>
		public System.DateTime nextPossibleVersanddatum;

		/// <summary>
		/// Gives access to the participant, context, template module and participant module that
		/// all dates and rows here depend on.
		/// </summary>
		public TeilnehmerSynchronizer.akh modulSync;

		internal void SyncLehreinheit(lorvirex.AcademyOne.DomainLayer.Core.ViewModels.ModulLehreineheitenViewModel modulLehreinheit)
		{
			TeilnehmerSynchronizer.ajq lehreinheit = new TeilnehmerSynchronizer.ajq();
			lehreinheit.hno = this;
			lehreinheit.modulLehreinheit = modulLehreinheit;
			System.Linq.Enumerable.SingleOrDefault(System.Linq.Enumerable.Where(this.modulSync.hpj.studiengang.KursRichtLinieLh, new System.Func<lorvirex.AcademyOne.DomainLayer.Core.ViewModels.KursrichtlinieLhViewModel, bool>(this.modulSync.hpj.hnf)), new System.Func<lorvirex.AcademyOne.DomainLayer.Core.ViewModels.KursrichtlinieLhViewModel, bool>(lehreinheit.hnp));
			// A null Monat counts as month 1, so the offset is 0 and shipping falls in the
			// module's first month.
			int monat = lehreinheit.modulLehreinheit.Monat.GetValueOrDefault(1) - 1;
			if (this.modulSync.templateStudiengangModul == null)
			{
				lehreinheit.versandDatum = this.modulSync.tnModul.StartDatum;
			}
			else
			{
				// Example: Ranking 3 and Monat 2 give basisDatum plus 3 months (2 from the rank, 1
				// from the month).
				lehreinheit.versandDatum = this.modulSync.hpj.basisDatum.AddMonths(this.modulSync.templateStudiengangModul.Ranking - 1 + monat);
			}
			if (this.modulSync.templateStudiengangModul != null && this.modulSync.tnModul.StartDatum.HasValue)
			{
				// This is the start the template expects. When the participant's module starts
				// elsewhere, the month offset is measured from the actual start instead, so Monat
				// 2 becomes StartDatum plus 1 month.
				System.DateTime modulStart = this.modulSync.hpj.basisDatum.AddMonths(this.modulSync.templateStudiengangModul.Ranking - 1);
				if (modulStart != this.modulSync.tnModul.StartDatum.Value)
				{
					lehreinheit.versandDatum = this.modulSync.tnModul.StartDatum.Value.AddMonths(monat);
				}
			}
			// Only a Lehreinheit with no matching entry in the participant's list gets a new row.
			if (!System.Linq.Enumerable.Any(this.modulSync.hpj.teilnehmer.StudiumLhModule, new System.Func<lorvirex.AcademyOne.DomainLayer.Core.ViewModels.StudiumLhModulViewModel, bool>(lehreinheit.hnq)))
			{
				lorvirex.AcademyOne.Models.Core.Verwaltung.StudiumLHModul f = new lorvirex.AcademyOne.Models.Core.Verwaltung.StudiumLHModul
				{
					STUDID = this.modulSync.hpj.teilnehmer.Studid,
					KURSKEY = this.modulSync.hpj.teilnehmer.KursKey,
					ModulLehreinheitTemplateID = lehreinheit.modulLehreinheit.ModulLehreinheitTemplateId,
					ModulID = this.modulSync.tnModul.ModulId,
					Versanddatum = lehreinheit.versandDatum ?? this.nextPossibleVersanddatum,
					online = this.modulSync.hpj.teilnehmer.Online,
					Adresse = this.modulSync.hpj.teilnehmer.AkuelleVersandAdresse
				};
				this.modulSync.hpj.a1VerwaltungContext.StudiumLHModuls.Add(f);
				System.Collections.Generic.List<lorvirex.AcademyOne.DomainLayer.Core.ViewModels.StudiumLhModulViewModel> t = this.modulSync.hpj.teilnehmer.StudiumLhModule;
				lorvirex.AcademyOne.DomainLayer.Core.ViewModels.StudiumLhModulViewModel u = new lorvirex.AcademyOne.DomainLayer.Core.ViewModels.StudiumLhModulViewModel
				{
					AdressId = f.Adresse,
					ModulId = f.ModulID,
					ModulLehreinheitTemplateID = f.ModulLehreinheitTemplateID,
					Online = f.online
				};
				// Versanddatum is always filled just above, so MinValue does not occur on this
				// path.
				u.VersandDatum = f.Versanddatum ?? System.DateTime.MinValue;
				u.VerschicktDatum = null;
				// Appending keeps the in-memory list in step with the pending insert, so later
				// lookups on this list in the same run see it.
				t.Add(u);
				return;
			}
			if (this.modulSync.tnModul.StartDatum.HasValue)
			{
				// ToList materialises the matches before ForEach runs over them.
				System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(this.modulSync.hpj.teilnehmer.StudiumLhModule, new System.Func<lorvirex.AcademyOne.DomainLayer.Core.ViewModels.StudiumLhModulViewModel, bool>(lehreinheit.hnr))).ForEach(new System.Action<lorvirex.AcademyOne.DomainLayer.Core.ViewModels.StudiumLhModulViewModel>(lehreinheit.hns));
			}
		}
	}

	private sealed class AbschlussDruckdatumSync
	{
		public int studid;

		public string kurskey;

		public lorvirex.AcademyOne.DomainLayer.Core.ViewModels.TeilnehmerViewModel teilnehmer;

		/// <summary>
		/// The order matters. A StudiumLz date is set first, and the module case can then overwrite
		/// it and return. The course-level case runs only for documents with no StudiumLzId.
		/// </summary>
		internal void UpdateDruckdatum(lorvirex.AcademyOne.Models.Core.Verwaltung.StudentKursAbschlussDokumente abschluss)
		{
			if (abschluss.StudiumLzId.HasValue)
			{
				// SingleOrDefault throws if two StudiumLz entries share the id; no match gives a
				// null print date.
				lorvirex.AcademyOne.DomainLayer.Core.ViewModels.StudiumLzViewModel studiumLz = System.Linq.Enumerable.SingleOrDefault(this.teilnehmer.StudiumLz, (lorvirex.AcademyOne.DomainLayer.Core.ViewModels.StudiumLzViewModel a) =>
				{
					return a.StudiumLzId == abschluss.StudiumLzId.Value;
				}
				);
				abschluss.Druckdatum = studiumLz?.PrintDatum;
			}
			// Module documents that already carry a ModulAbschlussDokumentId skip this and keep
			// whatever was set above.
			if (abschluss.Modul.HasValue && !abschluss.ModulAbschlussDokumentId.HasValue)
			{
				lorvirex.AcademyOne.DomainLayer.Core.ViewModels.TeilnehmerModulViewModel modul = System.Linq.Enumerable.SingleOrDefault(this.teilnehmer.TeilnehmerModule, (lorvirex.AcademyOne.DomainLayer.Core.ViewModels.TeilnehmerModulViewModel a) =>
				{
					return a.ModulId == abschluss.Modul.Value;
				}
				);
				// Odd types 1, 3, 5 and 7 map to module print dates; any other type on a module
				// document clears the date.
				switch (abschluss.Typ)
				{
				case 1:
					abschluss.Druckdatum = modul?.PrintLizenz;
					break;
				case 3:
					abschluss.Druckdatum = modul?.PrintZertifikat;
					break;
				case 5:
					abschluss.Druckdatum = modul?.PrintDiplom;
					break;
				case 7:
					abschluss.Druckdatum = modul?.PrintZeugnis;
					break;
				default:
					abschluss.Druckdatum = null;
					break;
				}
				return;
			}
			if (!abschluss.StudiumLzId.HasValue)
			{
				// Even types 2, 4, 6 and 8, plus 11 and 12, take course-level dates from
				// StudentNote; any other type clears the date.
				switch (abschluss.Typ)
				{
				case 2:
					abschluss.Druckdatum = this.teilnehmer.StudentNote?.PrintLizenz;
					break;
				case 4:
					abschluss.Druckdatum = this.teilnehmer.StudentNote?.PrintZertifikat;
					break;
				case 6:
					abschluss.Druckdatum = this.teilnehmer.StudentNote?.PrintDiplom;
					break;
				case 8:
					abschluss.Druckdatum = this.teilnehmer.StudentNote?.PrintZeugnis;
					break;
				case 11:
					abschluss.Druckdatum = this.teilnehmer.StudentNote?.PrintAbschluss;
					break;
				case 12:
					abschluss.Druckdatum = this.teilnehmer.StudentNote?.PrintAbschiedsbrief;
					break;
				default:
					abschluss.Druckdatum = null;
					break;
				}
			}
		}
	}

	private sealed class AbschlussZuordnung
	{
		public lorvirex.AcademyOne.Models.Core.Verwaltung.StudentKursAbschlussDokumente abschluss;

		/// <summary>
		/// Requires abschluss.StudiumLzId to be set; reading Value on a null id throws
		/// InvalidOperationException.
		/// </summary>
		internal bool MatchesStudiumLz(lorvirex.AcademyOne.DomainLayer.Core.ViewModels.StudiumLzViewModel a)
		{
			return a.StudiumLzId == this.abschluss.StudiumLzId.Value;
		}

		/// <summary>
		/// Requires abschluss.Modul to be set, because Value throws when it is null.
		/// </summary>
		internal bool MatchesModul(lorvirex.AcademyOne.DomainLayer.Core.ViewModels.TeilnehmerModulViewModel a)
		{
			return a.ModulId == this.abschluss.Modul.Value;
		}
	}
}
