/*
 * Imports a prospect record, either merging it into a recent matching record or inserting it as a
 * new row, and can send a double-opt-in mail and raise a changelog event.
 * AddInteressentWhenNotExisting trims the input and finds the newest record within the last
 * `jahre` years that matches on surname plus email, or plus street and postcode when no email is
 * given. It scores that match 50, 80 or 100 and merges course interests, contact fields and opt-in
 * state when the score reaches the threshold; otherwise it inserts. GenerateAndSendDOI builds the
 * opt-in mail from text resources and an HTML template. CreateAndSendICal mails a 15-minute
 * calendar invitation for a note.
 */
using lorvirex.AcademyOne.DomainLayer.Core.Common;
using lorvirex.AcademyOne.Interessent.Model;
using lorvirex.AcademyOne.Models.Core.Texte;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Ical.Net.Serialization;
using Ical.Net;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Interessent
{
	
	/// <summary>
	/// Holds only injected dependencies; the import and opt-in methods each create and dispose
	/// their own database contexts per call.
	/// </summary>
	public class InteressentImport
	{
		/// <summary>
		/// Factory for the prospect database, used for the duplicate lookup, course lookups,
		/// inserts and saves.
		/// </summary>
		private readonly IDbContextFactory<A1InteressentContext> a1InteressentContextFactory;
		/// <summary>
		/// Factory for the administration database, used for the customer check, text resources and
		/// the default institute.
		/// </summary>
		private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
		/// <summary>
		/// Supplies the institute id and the Settings values (opt-in periods, base URLs, changelog
		/// platform id, sender address).
		/// </summary>
		private readonly Models.Core.Repositories.VerwaltungRepository verwaltungRepository;

		/// <summary>
		/// Used only to raise a named changelog event after the import has been saved.
		/// </summary>
		private readonly InteressentNotification interessentNotification;
		public InteressentImport(IDbContextFactory<A1InteressentContext> contextFactoryInteressent, IDbContextFactory<A1VerwaltungContext> contextFactoryVerwaltung,
			Models.Core.Repositories.VerwaltungRepository repository,
			InteressentNotification interessentNotification)
		{
			this.a1VerwaltungContextFactory = contextFactoryVerwaltung;
			this.a1InteressentContextFactory = contextFactoryInteressent;
			this.verwaltungRepository = repository;
            this.interessentNotification = interessentNotification;
        }

		/// <summary>
		/// Forwards with sendBroschuere false and versandTyp "e" and discards the matched record's
		/// id, so this overload never raises a changelog event.
		/// </summary>
		public bool AddInteressentWhenNotExisting(interessent newInteressent, int minWahrscheinlichkeit,
		int jahre, TimeSpan? karenzzeit,
		bool doubleOptin, string mailTemplateUrl, string suffix, bool newsletter,
		out int interessentId, out bool doiVersendet)
		{
			int? oldInteressentId;
			return this.AddInteressentWhenNotExisting(newInteressent, minWahrscheinlichkeit,
				jahre, karenzzeit, 
				doubleOptin, mailTemplateUrl, suffix, newsletter,
				out interessentId, out doiVersendet,out oldInteressentId,false,"e");
		}

		/// <summary>
		/// Returns false only when the LeadId already exists, otherwise true. After a merge,
		/// interessentId stays -1 and oldInteressentId holds the matched id; after an insert,
		/// interessentId holds the new row's id.
		/// </summary>
		public bool AddInteressentWhenNotExisting(interessent newInteressent, int minWahrscheinlichkeit,
			int jahre, TimeSpan? karenzzeit, 
			bool doubleOptin, string mailTemplateUrl,string suffix , bool newsletter,
			out int interessentId, out bool doiVersendet,out int? oldInteressentId,bool sendBroschuere=false,string versandTyp="e")
		{

			// Marks that a course interest was added or refreshed; it gates the reset of
			// PrintAnschreiben1 and the assignment of interessentId.
			bool hasChanges = false;
			doiVersendet = false;
			interessentId = -1;
			// Stays -1 unless the input is merged into an existing record.
			oldInteressentId = -1;
			// Overwritten before any matching, so every inserted row carries the current institute
			// id whatever the caller set.
			newInteressent.Organisation = verwaltungRepository.Institut.INSTITUTID;     //Org setzen          
			// This context serves only the customer check below; both contexts are disposed when
			// the method returns.
			using var context = a1VerwaltungContextFactory.CreateDbContext();
			using var dbContext = a1InteressentContextFactory.CreateDbContext();

			//Lead-Id Prüfung
			if (newInteressent.LeadId != null) {
				// A known LeadId aborts the import before anything is changed or saved, leaving
				// the out values at their defaults.
				if (dbContext.interessent.Any(i => i.LeadId == newInteressent.LeadId)) {
					return false;
				}
			}

			//Trim Props
			newInteressent.Anrede = newInteressent.Anrede == null ? newInteressent.Anrede :newInteressent.Anrede.Trim();
			// Trimming runs before the duplicate lookup, so the stored values and the Strasse and
			// Plz comparisons use trimmed text; null fields stay null.
			newInteressent.Benutzer = newInteressent.Benutzer == null ? newInteressent.Benutzer : newInteressent.Benutzer.Trim();
			newInteressent.coAdresse = newInteressent.coAdresse == null ? newInteressent.coAdresse : newInteressent.coAdresse.Trim();
			newInteressent.Firma = newInteressent.Firma == null ? newInteressent.Firma : newInteressent.Firma.Trim();
			newInteressent.Land = newInteressent.Land == null ? newInteressent.Land : newInteressent.Land.Trim();
			newInteressent.Mobil = newInteressent.Mobil == null ? newInteressent.Mobil : newInteressent.Mobil.Trim();
			newInteressent.Ort = newInteressent.Ort == null ? newInteressent.Ort : newInteressent.Ort.Trim();
			newInteressent.Tel = newInteressent.Tel == null ? newInteressent.Tel : newInteressent.Tel.Trim();
			newInteressent.Titel = newInteressent.Titel == null ? newInteressent.Titel : newInteressent.Titel.Trim();
			newInteressent.Vorname = newInteressent.Vorname == null ? newInteressent.Vorname : newInteressent.Vorname.Trim();
			newInteressent.Nachname = newInteressent.Nachname == null ? newInteressent.Nachname : newInteressent.Nachname.Trim();
			newInteressent.Strasse = newInteressent.Strasse == null ? newInteressent.Strasse : newInteressent.Strasse.Trim();
			newInteressent.Plz = newInteressent.Plz == null ? newInteressent.Plz : newInteressent.Plz.Trim();

			// Only records entered after midnight today minus `jahre` years are candidates; with
			// jahre 0, only records entered today qualify.
			DateTime curDate = DateTime.Today;
			DateTime minDate = curDate.AddYears(-jahre);
			// A match needs the same surname ignoring case, plus equal non-blank emails ignoring
			// case, or, when the incoming email is blank, equal trimmed lower-case street and
			// postcode. The newest entry date wins. The includes load the interests with their
			// course and area, which the merge checks read.
			var oldInteressent = dbContext.interessent
					.Include(d => d.intDet)
					.ThenInclude(d => d.STUDGANG)
					.ThenInclude(d => d.BereichNavigation)
					.Where(d => d.EintDat > minDate)
					.Where(i => ((
								 (i.Email ?? "").Trim() != "" &&
								 (newInteressent.Email ?? "").Trim() != "" &&
								 (i.Email ?? "").ToLower() == (newInteressent.Email ?? "").ToLower()
								 )
								 ||
								 (
								(newInteressent.Email ?? "").Trim() == "" &&
								(i.Strasse ?? "").Trim().ToLower() == (newInteressent.Strasse ?? "").Trim().ToLower() &&
								(i.Plz ?? "").Trim().ToLower() == (newInteressent.Plz ?? "").Trim().ToLower()
								 )) &&
								 i.Nachname.ToLower() == newInteressent.Nachname.ToLower()
					).OrderByDescending(i => i.EintDat)
					.FirstOrDefault();


			// Only a prospect not yet marked as customer and with an email is checked: any course
			// enrolment whose person has the same surname and private email, both ignoring case,
			// marks it as a customer.
			if (!newInteressent.IsKunde && newInteressent.Email != null)
			{
				newInteressent.IsKunde = context.StudentKurs.Any(sk => sk.STUD.PIDNavigation.Nachname.ToLower() == newInteressent.Nachname.ToLower()
					&& sk.STUD.PIDNavigation.Kontaktdatens.Any(k => k.EmailPriv.ToLower() == newInteressent.Email.ToLower()));
			}
			// A match was found; the score below decides between merging and inserting a separate
			// row.
			if (oldInteressent is not null)
			{
				// Score: 50 for any match, 80 when the postcodes are equal or both null (compared
				// case-sensitively), 100 when the streets are also equal ignoring case or both
				// null. Example: the same postcode with different streets gives 80.
				newInteressent.Doublette = 50;
				if (oldInteressent.Plz == null && newInteressent.Plz==null || oldInteressent.Plz != null && newInteressent.Plz!=null && oldInteressent.Plz == newInteressent.Plz)
				{
					newInteressent.Doublette = 80;
					if (oldInteressent.Strasse == null && newInteressent.Strasse == null || oldInteressent.Strasse != null && newInteressent.Strasse != null && oldInteressent.Strasse.ToLower() == newInteressent.Strasse.ToLower())
					{
						newInteressent.Doublette = 100;
					}
				}

				// Example: with minWahrscheinlichkeit 90 and a score of 80, the input is inserted
				// as its own row carrying Doublette 80.
				if (newInteressent.Doublette >= minWahrscheinlichkeit)
				{
					// New interests continue after the highest existing rank, with null ranks
					// counting as 0: existing ranks 1 and 3 give 4.
					int nextRank = 1;
					if (oldInteressent.intDet.Any())
					{
						nextRank = oldInteressent.intDet.Max(i => i.Rank ?? 0) + 1;
					}

					// Measured from the last update, else the entry date; when both are null,
					// MinValue makes the span huge, so the record is outside the grace period.
					// Without karenzzeit it is never inside it.
					TimeSpan diffTime = DateTime.Now - (oldInteressent.Aktualisiert ?? oldInteressent.EintDat ?? DateTime.MinValue);
					bool isInKarenzzeit = karenzzeit.HasValue && diffTime <= karenzzeit.Value;
					//die neue InteressentsQuelle muss explizit gegeben sein
					bool quelleAbweichend = oldInteressent.InteressentSourceId != newInteressent.InteressentSourceId || oldInteressent.InteressentSourceId == null;

					// Platform 1 applies the source- and material-dependent brochure rules; any
					// other platform uses the simpler branch below.
					if (verwaltungRepository.Settings.ChangelogPlattformId == 1)
					{
						// New interests are collected here and attached after the loop, so the Any
						// checks for later courses compare only against interests the record
						// already had.
						List<intDet> intDetToAdd = new List<intDet>();
						newInteressent.intDet.ToList().ForEach(z =>
						{
							// Holds the existing interest for the same course, or null when the
							// course is new to this record.
							var isNewStudiengang = oldInteressent.intDet.FirstOrDefault(i => i.STUDGANGID == z.STUDGANGID);

							if (isNewStudiengang is null)
							{
								hasChanges = true;

								// With a differing source the new interest is attached at once and
								// requests a brochure unless the input says false, regardless of
								// the grace period.
								if (quelleAbweichend)
								{
									oldInteressent.intDet.Add(new intDet
									{
										Broschuere = z.Broschuere ?? true,
										Lehrgangsbeschreibung = false,
										STUDGANGID = z.STUDGANGID,
										Rank = nextRank
									});
								}
								else
								{
									// Loaded with its area so its faculty and area can be compared
									// with the existing interests.
									var currentStudiengang = dbContext.Studiengang
															  .Include(s => s.BereichNavigation)
															  .FirstOrDefault(s => s.STUDGANGID == z.STUDGANGID);

									// For source 1, the brochure follows the input when some
									// existing interest lies outside the course's faculty, or
									// outside its area when the course has no faculty; otherwise
									// it is suppressed during the grace period.
									if (newInteressent.InteressentSourceId == 1)
									{
										//Prüfung auf WA-Interessiert         
										if (oldInteressent.intDet.Any(a => currentStudiengang.Fakultaet != null
																? a.STUDGANG.BereichNavigation.FakultaetsMappingId != currentStudiengang.Fakultaet &&
																a.STUDGANG.Fakultaet != currentStudiengang.Fakultaet
																: a.STUDGANG.Bereich != currentStudiengang.Bereich &&
																a.STUDGANG.BereichNavigation.FakultaetsMappingId != currentStudiengang.Fakultaet))
										{
											intDetToAdd.Add(new intDet
											{
												Broschuere = z.Broschuere ?? true,
												Lehrgangsbeschreibung = false,
												STUDGANGID = currentStudiengang.STUDGANGID,
												Rank = nextRank
											});
										}
										else
										{
											intDetToAdd.Add(new intDet
											{
												Broschuere = (z.Broschuere ?? true) && !isInKarenzzeit,
												Lehrgangsbeschreibung = false,
												STUDGANGID = currentStudiengang.STUDGANGID,
												Rank = nextRank
											});
										}
									}
									else
									{
										// For other sources, the brochure follows the input when
										// some existing interest has different Material; otherwise
										// it is suppressed during the grace period. Example:
										// inside the grace period, no brochure flag in the input
										// and all Material equal gives Broschuere false.
										if (oldInteressent.intDet.Any(a => a.STUDGANG.Material != currentStudiengang.Material))
										{
											intDetToAdd.Add(new intDet
											{
												Broschuere = z.Broschuere ?? true,
												Lehrgangsbeschreibung = false,
												STUDGANGID = currentStudiengang.STUDGANGID,
												Rank = nextRank
											});
										}
										else
										{
											intDetToAdd.Add(new intDet
											{
												Broschuere = (z.Broschuere ?? true) && !isInKarenzzeit,
												Lehrgangsbeschreibung = false,
												STUDGANGID = currentStudiengang.STUDGANGID,
												Rank = nextRank
											});
										}
									}									

								}
								// Each new course takes the next rank; the return only ends this
								// item of the ForEach.
								nextRank++;
								return;
							}
							else
							{
								// An existing course is refreshed only when a grace period is
								// configured and has expired: its brochure date is cleared and it
								// moves to the next rank. Otherwise it is left unchanged.
								if (karenzzeit.HasValue && !isInKarenzzeit)
								{
									hasChanges = true;
									isNewStudiengang.BroschDatum = null;
									isNewStudiengang.Broschuere = z.Broschuere ?? true;
									isNewStudiengang.Lehrgangsbeschreibung = false;		//Inhalt von letzter Quelle überschreiben
									isNewStudiengang.Rank = nextRank;
									nextRank++;
								}
								return;
							}
						});

						// Attaches the interests deferred above, after every input course has been
						// checked.
						intDetToAdd.ForEach(s => oldInteressent.intDet.Add(s));
					}
					else
					{
						// On other platforms, new courses are added and expired ones refreshed
						// without the source or material checks.
						newInteressent.intDet.ToList().ForEach(z =>
						{
							var vorhandenesIntDet = oldInteressent.intDet.FirstOrDefault(i => i.STUDGANGID == z.STUDGANGID);
							if (vorhandenesIntDet is null)
							{
								hasChanges = true;

								// A brochure is requested only when the input allows it, the
								// record is outside the grace period and ErstInteressePerEmail is
								// explicitly false; null counts as true here, so no brochure.
								oldInteressent.intDet.Add(new intDet
								{
									Broschuere = (z.Broschuere ?? true) && !isInKarenzzeit && !(newInteressent.ErstInteressePerEmail ?? true),
									Lehrgangsbeschreibung = false,
									STUDGANGID = z.STUDGANGID,
									Rank = nextRank
								});
								nextRank++;
							}
							else
							{
								// Reached only after the grace period has expired, so only the
								// input flag and ErstInteressePerEmail decide the brochure.
								if (karenzzeit.HasValue && !isInKarenzzeit)
								{
									hasChanges = true;
									vorhandenesIntDet.BroschDatum = null;
									vorhandenesIntDet.Broschuere = (z.Broschuere ?? true) && !(newInteressent.ErstInteressePerEmail ?? true);
									vorhandenesIntDet.Lehrgangsbeschreibung = false;		//Inhalt von letzter Quelle überschreiben
									vorhandenesIntDet.Rank = nextRank;
									nextRank++;
								}
							}
						});
					}

					// The letter flag is cleared only when an interest was added or refreshed
					// outside the grace period.
					if (!isInKarenzzeit && hasChanges)
					{
						oldInteressent.PrintAnschreiben1 = null;
					}

					// Defaults the type to 1 only when none is stored.
					oldInteressent.InteressensTypId = oldInteressent.InteressensTypId ?? 1;
					// A blank incoming value keeps the stored one, with two exceptions: Benutzer
					// becomes an empty string and coAdresse is always replaced, even by null.
					// Nachname and Email are never changed here.
					oldInteressent.Anrede = string.IsNullOrWhiteSpace(newInteressent.Anrede) ? oldInteressent.Anrede : newInteressent.Anrede;
					oldInteressent.Benutzer = string.IsNullOrWhiteSpace(newInteressent.Benutzer) ? string.Empty : newInteressent.Benutzer;
					oldInteressent.coAdresse = newInteressent.coAdresse;
					oldInteressent.Firma = string.IsNullOrWhiteSpace(newInteressent.Firma) ? oldInteressent.Firma : newInteressent.Firma;
					oldInteressent.Land = string.IsNullOrWhiteSpace(newInteressent.Land) ? oldInteressent.Land : newInteressent.Land;
					oldInteressent.Mobil = string.IsNullOrWhiteSpace(newInteressent.Mobil) ? oldInteressent.Mobil : newInteressent.Mobil;
					oldInteressent.Ort = string.IsNullOrWhiteSpace(newInteressent.Ort) ? oldInteressent.Ort : newInteressent.Ort;
					oldInteressent.Tel = string.IsNullOrWhiteSpace(newInteressent.Tel) ? oldInteressent.Tel : newInteressent.Tel;
					oldInteressent.Titel = string.IsNullOrWhiteSpace(newInteressent.Titel) ? oldInteressent.Titel : newInteressent.Titel;
					oldInteressent.Vorname = string.IsNullOrWhiteSpace(newInteressent.Vorname) ? oldInteressent.Vorname : newInteressent.Vorname;
					oldInteressent.Strasse = string.IsNullOrWhiteSpace(newInteressent.Strasse) ? oldInteressent.Strasse : newInteressent.Strasse;
					oldInteressent.Plz = string.IsNullOrWhiteSpace(newInteressent.Plz) ? oldInteressent.Plz : newInteressent.Plz;

					// The next import measures its grace period from this timestamp.
					oldInteressent.Aktualisiert = DateTime.Now;
					oldInteressent.Doublette = newInteressent.Doublette;
					// Recomputed from the merged values: street, postcode, city and country are
					// all required, plus a surname or a company.
					oldInteressent.HasPostAdresse = !string.IsNullOrWhiteSpace(oldInteressent.Strasse) &&
													!string.IsNullOrWhiteSpace(oldInteressent.Plz) &&
													!string.IsNullOrWhiteSpace(oldInteressent.Ort) &&
													!string.IsNullOrWhiteSpace(oldInteressent.Land) &&
													(!string.IsNullOrWhiteSpace(oldInteressent.Nachname) || !string.IsNullOrWhiteSpace(oldInteressent.Firma));

					// Applied after the interest loops, which still read the stored source.
					if (quelleAbweichend) {
						oldInteressent.InteressentSourceId = null;					//nicht explizit angegeben => überschreiben
					}

					// A fresh opt-in is sent only when requested and not confirmed externally, and
					// when either a confirmation is older than the configured months or the record
					// is blocked, or an unconfirmed mail was sent at least the configured hours
					// ago or never. Example: 24 hours configured and the last mail 10 hours ago
					// means no resend.
					if (doubleOptin && !(oldInteressent.DoubleOptInExtern ?? false))
					{
						int monthBestaetigt = verwaltungRepository.Settings.AnzahlMonateDOIBestaetigt;
						int hourNoDOI = verwaltungRepository.Settings.AnzahlStundenDOINichtBestaetigt;
						if (   //neu zwingend
								(oldInteressent.DoubleOptIn ?? false) && (
													(oldInteressent.DoubleOptInDatum ?? DateTime.MinValue) <= DateTime.Now.AddMonths(-monthBestaetigt) ||
													(oldInteressent.Gesperrt ?? false)
												   )
							||
								!(oldInteressent.DoubleOptIn ?? false) &&
								(
									(oldInteressent.DoubleOptInVersandDatum ?? DateTime.MinValue) <= DateTime.Now.AddHours(-hourNoDOI)
								)
							)
						{
							// The record returns to unconfirmed and blocked. The key is set before
							// GenerateAndSendDOI because the mail links use it, and the mail goes
							// out before the save below.
							oldInteressent.DoubleOptIn = false;
							oldInteressent.DoubleOptInDatum = null;
							oldInteressent.DoubleOptInKey = newInteressent.DoubleOptInKey ?? Guid.NewGuid();
							oldInteressent.FreigabeInformationenPerMail = true;
							oldInteressent.DoubleOptInVersandDatum = DateTime.Now;
							oldInteressent.Gesperrt = true;
							this.GenerateAndSendDOI(oldInteressent, suffix, mailTemplateUrl, newsletter);
							doiVersendet = true;
						}
					}
					else if (newInteressent.DoubleOptInKey != null)
					{
						oldInteressent.DoubleOptIn = false;
						oldInteressent.DoubleOptInDatum = null;
						oldInteressent.DoubleOptInKey = newInteressent.DoubleOptInKey;
						oldInteressent.FreigabeInformationenPerMail = newInteressent.FreigabeInformationenPerMail;
						oldInteressent.DoubleOptInVersandDatum = newInteressent.DoubleOptInVersandDatum;
					}

					// Persists the merge before the course area is looked up for the changelog
					// event.
					dbContext.SaveChanges(newInteressent.Benutzer, false);

					//Update Changelog
					if (sendBroschuere && newInteressent.intDet.Any())
					{
						// Only the first listed course decides the area. The area and the platform
						// id choose the event name, with versandTyp "p" for post, "d" for download
						// and anything else for e-mail; area 10 has no post name, so "p" yields
						// its e-mail name. An unmatched case yields null and no event.
						var bereich = dbContext.Studiengang.Where(a => a.STUDGANGID == newInteressent.intDet.First().STUDGANGID).Select(a => a.Bereich).FirstOrDefault();
						if (bereich.HasValue)
						{
							string eventName = bereich switch
							{
								10 =>
								verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "d" ? "Broschüre Per Download (SFK)" :
								verwaltungRepository.Settings.ChangelogPlattformId == 2 ? "Broschüre Per E-Mail (SFK)" : null,
								2 =>
								verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "p" ? "Broschüre Per Post (DHA)" :
								verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "d" ? "Broschüre Per Download (DHA)" :
								verwaltungRepository.Settings.ChangelogPlattformId == 2 ? "Broschüre Per E-Mail (DHA)" : null,
								5 =>
								verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "p" ? "Broschüre Per Post (DSPA)" :
								verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "d" ? "Broschüre Per Download (DSPA)" :
								verwaltungRepository.Settings.ChangelogPlattformId == 2 ? "Broschüre Per E-Mail (DSPA)" : null,
								6 =>
								verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "p" ? "Broschüre Per Post (ALH)" :
								verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "d" ? "Broschüre Per Download (ALH)" :
								verwaltungRepository.Settings.ChangelogPlattformId == 2 ? "Broschüre Per E-Mail (ALH)" : null,
                                16 =>
                                verwaltungRepository.Settings.ChangelogPlattformId == 1 ? "InfomaterialPerMail" : null,
                                _ => null,
							};

							if (eventName != null)
							{
								// The event is raised for the existing record, not for the input
								// object.
								interessentNotification.SendInteressentAktionByUniqueName(oldInteressent.INTID, eventName);
							}

						}
					}

					// Leaves interessentId at -1, so callers can tell a merge apart by
					// oldInteressentId.
					oldInteressentId = oldInteressent?.INTID ?? -1;
					return true;
				}
				else
				{
					// The below-threshold row is inserted as given: no interest ranks are assigned
					// and no opt-in mail is sent.
					dbContext.interessent.Add(newInteressent);
					hasChanges = true;
				}
			}
			else
			{
				// No match: the input becomes a new record.
				int nextRank = 1;

				newInteressent.intDet.ToList().ForEach(z =>
				{
					// Only unsaved interests get a brochure flag and rank, but the counter
					// advances for every entry, so ranks follow list position. A brochure is
					// suppressed only when ErstInteressePerEmail is true; null counts as false
					// here.
					if (z.INTDetID == 0)
					{
						z.Broschuere = (z.Broschuere ?? true) && !(newInteressent.ErstInteressePerEmail ?? false);
						z.Rank = nextRank;
					}
					nextRank++;
				});

				newInteressent.InteressensTypId = newInteressent.InteressensTypId ?? 1;
				newInteressent.HasPostAdresse = !string.IsNullOrWhiteSpace(newInteressent.Strasse) &&
				!string.IsNullOrWhiteSpace(newInteressent.Plz) &&
				!string.IsNullOrWhiteSpace(newInteressent.Ort) &&
				!string.IsNullOrWhiteSpace(newInteressent.Land) &&
				(!string.IsNullOrWhiteSpace(newInteressent.Nachname) || !string.IsNullOrWhiteSpace(newInteressent.Firma));

				// A new record always gets a fresh key, ignoring any key in the input, and the
				// mail is sent before the insert is saved.
				if (doubleOptin)
				{
					newInteressent.DoubleOptIn = false;
					newInteressent.DoubleOptInDatum = null;
					newInteressent.DoubleOptInKey = Guid.NewGuid();
					newInteressent.FreigabeInformationenPerMail = true;
					newInteressent.DoubleOptInVersandDatum = DateTime.Now;
					this.GenerateAndSendDOI(newInteressent, suffix, mailTemplateUrl, newsletter);
					doiVersendet = true;

				}

				dbContext.interessent.Add(newInteressent);
				hasChanges = true;
			}

			// Saves both the below-threshold insert and the new-record insert.
			dbContext.SaveChanges(newInteressent.Benutzer, false);

			// Update Changelog
			if (sendBroschuere && newInteressent.intDet.Any()) {
				// Same event selection as in the merge path, raised for the newly inserted row.
				var bereich = dbContext.Studiengang.Where(a => a.STUDGANGID == newInteressent.intDet.First().STUDGANGID)
					.Select(a => a.Bereich).FirstOrDefault();
				if (bereich.HasValue)
				{
					string eventName = bereich switch
					{
						10 =>
							verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "d" ? "Broschüre Per Download (SFK)" :
							verwaltungRepository.Settings.ChangelogPlattformId == 2 ? "Broschüre Per E-Mail (SFK)" : null,
						2 =>
							verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "p" ? "Broschüre Per Post (DHA)" :
							verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "d" ? "Broschüre Per Download (DHA)" :
							verwaltungRepository.Settings.ChangelogPlattformId == 2 ? "Broschüre Per E-Mail (DHA)" : null,
						5 =>
							verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "p" ? "Broschüre Per Post (DSPA)" :
							verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "d" ? "Broschüre Per Download (DSPA)" :
							verwaltungRepository.Settings.ChangelogPlattformId == 2 ? "Broschüre Per E-Mail (DSPA)" : null,
						6 =>
							verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "p" ? "Broschüre Per Post (ALH)" :
							verwaltungRepository.Settings.ChangelogPlattformId == 2 && versandTyp == "d" ? "Broschüre Per Download (ALH)" :
							verwaltungRepository.Settings.ChangelogPlattformId == 2 ? "Broschüre Per E-Mail (ALH)" : null,
						16 =>
							verwaltungRepository.Settings.ChangelogPlattformId == 1 ? "InfomaterialPerMail" : null,
						_ => null,
					};
					
					if (eventName != null)
					{
						interessentNotification.SendInteressentAktionByUniqueName(newInteressent.INTID, eventName);
					}
				}
			}

			// Both paths that reach this point set hasChanges, so interessentId receives the
			// inserted row's id.
			if (hasChanges)
			{
				interessentId = newInteressent.INTID;
			}

			return true;

		}

		/// <summary>
		/// Mails a 15-minute calendar request for the note's prospect, starting at alarmDatum, to
		/// one attendee; it returns false in every case.
		/// </summary>
		public bool CreateAndSendICal(InteressentNotizen notiz, DateTime alarmDatum, string fromMail,
			string empfaenger)
		{
			// Example title: "Interessent ( 42 ) : Herr Vorname Nachname - Betreff", where a null
			// first name becomes a single space.
			var ttl = $"Interessent ( {notiz.INT.INTID.ToString()} ) : {notiz.INT.Anrede} {notiz.INT.Vorname ?? " "}{$" {notiz.INT.Nachname}" ?? " "}{$" - {notiz.Betreff}" ?? " "}";
			var url = $"url:A1Interessent://{notiz.INT.INTID.ToString()}";
			var text = url + Environment.NewLine + Environment.NewLine + ttl;

			Ical.Net.Calendar ic = new Ical.Net.Calendar();
			// REQUEST makes the calendar object an invitation that the recipient can accept.
			ic.Method = "REQUEST";
			// Adds the time zone under its Windows id, so the lookup depends on that id being
			// known on the host.
			ic.AddTimeZone(TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time"));

			// The note id is used as the event UID, and the description carries only the custom
			// link to the prospect.
			CalendarEvent newItem = new CalendarEvent
			{
				Start = new CalDateTime(alarmDatum),
				End = new CalDateTime(alarmDatum.AddMinutes(15)),
				Priority = 1,
				Name = "VEVENT",
				Description = url,
				Uid = notiz.NotizId.ToString(),
				Class = "PUBLIC",
				Sequence = 0,
				Summary = ttl,
				Created = new CalDateTime(DateTime.UtcNow),			//sonst 01.01.0001 01:00
				

			};

			// These Microsoft-specific properties mark the reminder as free time rather than busy.
			newItem.AddProperty("X-MICROSOFT-CDO-BUSYSTATUS", "FREE");
			newItem.AddProperty("X-MICROSOFT-CDO-INTENDEDSTATUS", "FREE");

			// RSVP asks the recipient to reply to the invitation.
			var attendee = new Attendee("MAILTO:" + empfaenger)
			{
				CommonName = empfaenger,
				Rsvp = true,
			};

			newItem.Organizer = new Organizer
			{
				CommonName = ttl,
				Value = new Uri("mailto:" + fromMail)
			};
			newItem.Attendees.Add(attendee);
			ic.Events.Add(newItem);

			// The serialized iCalendar text travels as the last SendMail argument, beside the
			// plain-text body made of the link and the title.
			var mailContent = new CalendarSerializer(new SerializationContext()).SerializeToString(ic);

			MailManager.SendMail(this.verwaltungRepository, fromMail, empfaenger, ttl, text, null, null, mailContent);

			return false;
		}

		/// <summary>
		/// Builds and sends the opt-in mail for a record whose DoubleOptInKey is already set; it
		/// returns false in every case.
		/// </summary>
		public bool GenerateAndSendDOI(interessent interessent, string suffix, string mailTemplateUrl, bool newsletter)
		{
			using var context = a1VerwaltungContextFactory.CreateDbContext();

			// Both links end with the record's key; the second uses the newsletter base URL.
			var intLink = this.verwaltungRepository.Settings.BaseUrlDoubleOptIn + "/" + interessent.DoubleOptInKey.ToString();
			var nlLink = this.verwaltungRepository.Settings.BaseUrlDoubleOptInNl + "/" + interessent.DoubleOptInKey.ToString();

			// The order fixes the indexes used below: 0 subject, 1 body, 2 body with newsletter, 3
			// link text.
			List<string> names = new List<string>
			{
				"AutoMailInteressentDOIBetreff",
				"AutoMailInteressentDOIMail",
				"AutoMailInteressentDOIMailMitNL",
				"AutoMailInteressentDOILink"
			};

			// The suffix selects variant resources: "_x" turns "AutoMailInteressentDOIBetreff"
			// into "AutoMailInteressentDOIBetreff_x". A null or empty suffix keeps the base names.
			if (!string.IsNullOrEmpty(suffix))
			{
				for (int i = 0; i < names.Count; i++)
				{
					names[i] = names[i] + suffix;
				}

			}
			
			// Limits the collection to type-2 resources whose names are in the list.
			System.Linq.Expressions.Expression<Func<TextRessourcen, bool>> ex = tr =>
				tr.RessourceTyp == 2 &&
				names.Contains(tr.Name);

			TextRessourceCollection textRessourceCollection = new TextRessourceCollection(context, this.verwaltungRepository, ex, null);

			var textRessourcen = textRessourceCollection.TextRessourcen;

			var intSubject = textRessourceCollection.GetTextRessource(names[0]);
			// The newsletter flag selects the body variant; the subject and link text are shared.
			var interessentMail = newsletter ? textRessourceCollection.GetTextRessource(names[2]) :
				textRessourceCollection.GetTextRessource(names[1]);

			var linkText = textRessourceCollection.GetTextRessource(names[3]);

			// Only an Anrede of exactly "Herr" gets the masculine greeting. The salutation and
			// names are HTML-encoded; the link text is inserted unencoded.
			interessentMail = interessentMail.Replace("##FormAnrede##", interessent.Anrede == "Herr" ? "Sehr geehrter " : "Sehr geehrte ");
			interessentMail = interessentMail.Replace("##Anrede##", System.Net.WebUtility.HtmlEncode(interessent.Anrede) + " ");
			interessentMail = interessentMail.Replace("##Nachname##", System.Net.WebUtility.HtmlEncode(interessent.Nachname));
			interessentMail = interessentMail.Replace("##Vorname##", System.Net.WebUtility.HtmlEncode(interessent.Vorname));
			interessentMail = interessentMail.Replace("##Link##", $"<a href='{intLink}' target='_blank'>{linkText}</a>");
			interessentMail = interessentMail.Replace("##NewsletterLink##", $"<a href='{nlLink}' target='_blank'>Link</a>");

			// The template comes from the caller's path, or else from the default institute's
			// folders and template file.
			string html = "";
			if (mailTemplateUrl != null)
			{
				html = File.ReadAllText(mailTemplateUrl);
			}
			else 
			{
				var curInstitute = context.Instituts.FirstOrDefault(i => i.IsDefaultInstitut);
				// Joins the institute's root folder, CRM folder and template file name with
				// slashes.
				var file = $"{curInstitute.SVRootFolder}/{curInstitute.CRMRootFolder}/{curInstitute.EmailTemplateFile}";

				try
				{
					html = System.IO.File.ReadAllText(file);
				}
				catch
				{
					html = System.IO.File.ReadAllText(file);
				}
			}
			// The body fills the placeholder and the subject becomes the headline.
			html = html.Replace("<+Placeholder+>", interessentMail);
			html = html.Replace("<+HeadLine+>", intSubject);

			// Sent from the configured opt-in sender address to the prospect's email.
			MailManager.SendMail(verwaltungRepository, verwaltungRepository.Settings.DOIMailAdresse,
				interessent.Email, intSubject, html, null);

			return false;
		}
	}
}
