/*
 * Serves a university statistics form: it reads lookup lists from the administration database and
 * stores a participant's answers. Each query method opens its own context from the factory and
 * switches off change tracking, because it only reads. Three lists are fixed in code instead of
 * coming from the database. Saving finds or creates the record for a student id and course key,
 * then copies every view-model property named EF…Wert onto the entity property of the same name.
 * It then marks the student and the record as processed and saves once with a log entry.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System.Reflection;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerHochschulstatistik
    {
        /// <summary>
        /// A factory is kept instead of a context, so each method creates and disposes its own
        /// short-lived context and no tracked state carries over between calls.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;

        #region Constants

        /// <summary>
        /// Codes are kept as strings, so leading zeros such as in "05" survive.
        /// </summary>
        private const string BUNDESLAND = "05";
        private const string HOCHSCHULE = "2280";
        private const string STUDIUMSART = "2";
        private const string ORT_ABSCHLUSSPRUEFUNG = "05111";
        private const string PRUEFUNGSAMT = "1228001";
        /// <summary>
        /// Computed once per instance at construction, so an instance created before New Year and
        /// used after it still holds the earlier year.
        /// </summary>
        private readonly string MELDEDATUM = DateTime.Today.Year.ToString();

        #endregion

        #region private Properties

        /// <summary>
        /// Each list starts empty per instance, so reading one never yields null.
        /// </summary>
        private List<HochschulstatistikListBaseViewModel> AbschlussBerechtigungenForCalculate { get; set; } = new List<HochschulstatistikListBaseViewModel>();
        private List<HochschulstatistikListAbschlussViewModel> AngestrebterAbschlussForCalculate { get; set; } = new List<HochschulstatistikListAbschlussViewModel>();
        private List<HochschulstatistikListBaseViewModel> EinschreibungsartForCalculate { get; set; } = new List<HochschulstatistikListBaseViewModel>();
        private List<HochschulstatistikListBaseViewModel> GruendeExmatrikulationForCalculate { get; set; } = new List<HochschulstatistikListBaseViewModel>();
        private List<HochschulstatistikListZugangsberechtigungViewModel> ZugangsberechtigungForCalculate { get; set; } = new List<HochschulstatistikListZugangsberechtigungViewModel>();
        private List<HochschulstatistikListHochschuleViewModel> HochschulenForCalculate { get; set; } = new List<HochschulstatistikListHochschuleViewModel>();
        private List<HochschulstatistikListLandViewModel> LaenderForCalculate { get; set; } = new List<HochschulstatistikListLandViewModel>();
        private List<HochschulstatistikListStadtViewModel> StaedteForCalculate { get; set; } = new List<HochschulstatistikListStadtViewModel>();
        private List<HochschulstatistikListBaseViewModel> StudienunterbrechungsartForCalculate { get; set; } = new List<HochschulstatistikListBaseViewModel>();
        private List<HochschulstatistikListBaseViewModel> NotenForCalculate { get; set; } = new List<HochschulstatistikListBaseViewModel>();
        private List<HochschulstatistikListBaseViewModel> ErgebnisseForCalculate { get; set; } = new List<HochschulstatistikListBaseViewModel>();
        private List<HochschulstatistikListPruefungsamtViewModel> PruefungsamtForCalculate { get; set; } = new List<HochschulstatistikListPruefungsamtViewModel>();
        private List<HochschulstatistikListBaseViewModel> AuslandAufenthaltForCalculate { get; set; } = new List<HochschulstatistikListBaseViewModel>();
        private List<HochschulstatistikListBaseViewModel> MobilitaetsprogrammForCalculate { get; set; } = new List<HochschulstatistikListBaseViewModel>();
        private List<HochschulstatistikListBaseViewModel> BeurlaubungForCalculate { get; set; } = new List<HochschulstatistikListBaseViewModel>();
        private List<HochschulstatistikListStudienfachViewModel> StudienfachForCalculate { get; set; } = new List<HochschulstatistikListStudienfachViewModel>();

        #endregion

        public TeilnehmerHochschulstatistik(IDbContextFactory<A1VerwaltungContext> verwaltungFactory)
        {
            this.a1VerwaltungContextFactory = verwaltungFactory;
        }

        /// <summary>
        /// Collects the names of Hochschulstatistik properties that start with EF but do not end
        /// with Wert, the opposite filter to the one used when saving. It passes them with false
        /// and forceLoad to the overload that takes a field list. The order of the names follows
        /// GetProperties, which does not promise any fixed order.
        /// </summary>
        public async Task BerechneSchluesselwerte(int studid, string kurskey, bool forceLoad)
        {
            // Load von EF Parameter!
            var efAttributes = typeof(Hochschulstatistik).GetProperties().Where(s => s.Name.StartsWith("EF") && s.Name.EndsWith("Wert") == false).ToList();
            List<string> efFelder = new List<string>();
            efAttributes.ForEach(x => efFelder.Add(x.Name));
            await BerechneSchluesselwerte(studid, kurskey, efFelder, false, forceLoad);
        }

        public async Task<List<HochschulstatistikListBaseViewModel>> GetAbschlussBerechtigungen()
        {
            // Disposed when the method ends; `return await` below makes sure the query has
            // finished before that happens.
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            // Kein Iinsert, Updaate oder Delete!
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // The projection runs in the database, so only the id and name columns are loaded.
            return await context.Abschlusses.Select(x => new HochschulstatistikListBaseViewModel()
            {
                Id = x.PruefungID,
                Name = x.Name
            }).ToListAsync();
        }

        public async Task<List<HochschulstatistikListAbschlussViewModel>> GetAngestrebterAbschluss()
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            // Kein Iinsert, Updaate oder Delete!
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // x.Art.ArtName is translated into a join, so no Include is needed. StudiumArtID holds
            // the same ArtID values that GetEinschreibungsart returns as Id, so the two lists can
            // be matched.
            return await context.Abschlusspruefungs.Select(x => new HochschulstatistikListAbschlussViewModel()
            {
                AbschlusspruefungID = x.AbschlusspruefungID,
                Abschluss = x.Abschluss,
                Abschlussart = x.Abschlussart,
                Studiumsart = x.Art.ArtName,
                StudiumArtID = x.ArtID
            }).ToListAsync();
        }

        public async Task<List<HochschulstatistikListBaseViewModel>> GetArtDesAuslandsaufenthaltes()
        {
            // Task.FromResult wraps the list so this fixed list shares the async signature of the
            // database getters. A new list is built on each call, so a caller may change it
            // without affecting others.
            return await Task.FromResult(new List<HochschulstatistikListBaseViewModel>()
            {
                new HochschulstatistikListBaseViewModel()
                {
                    // The ids run from 1 to 3 in the order listed; a new entry needs an id that is
                    // not already used.
                    Id = 1,
                    Name = "Studium"
                },
                new HochschulstatistikListBaseViewModel()
                {
                    Id = 2,
                    Name = "Praktikum"
                },
                new HochschulstatistikListBaseViewModel()
                {
                    Id = 3,
                    Name = "Anderer studienbezogener Aufenthalt"
                }
            });
        }

        public async Task<List<HochschulstatistikListBaseViewModel>> GetArtDesMobilitaetsprogramms()
        {
            return await Task.FromResult(new List<HochschulstatistikListBaseViewModel>()
            {
                new HochschulstatistikListBaseViewModel()
                {
                    // Same numbering scheme as the stay types: ids 1 to 3, each distinct.
                    Id = 1,
                    Name = "EU-Programm"
                },
                new HochschulstatistikListBaseViewModel()
                {
                    Id = 2,
                    Name = "Sonstiges internationales/nationales Programm"
                },
                new HochschulstatistikListBaseViewModel()
                {
                    Id = 3,
                    Name = "Kein Programm"
                }
            });
        }

        public async Task<List<HochschulstatistikListBaseViewModel>> GetEinschreibungsart()
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            // Kein Iinsert, Updaate oder Delete!
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // Study types serve here as enrolment types, with ArtID as Id and ArtName as Name.
            return await context.Studiumsarts.Select(x => new HochschulstatistikListBaseViewModel()
            {
                Id = x.ArtID,
                Name = x.ArtName
            }).ToListAsync();
        }

        public async Task<List<HochschulstatistikListBaseViewModel>> GetErgebnis()
        {
            return await Task.FromResult(new List<HochschulstatistikListBaseViewModel>()
            {
                new HochschulstatistikListBaseViewModel()
                {
                    // Id 3 is a variant of passing, so a check for passing that tests only Id 1
                    // would miss it.
                    Id = 1,
                    Name = "insgesamt bestanden"
                },
                new HochschulstatistikListBaseViewModel()
                {
                    Id = 2,
                    Name = "endgültig nicht bestanden"
                },
                new HochschulstatistikListBaseViewModel()
                {
                    Id = 3,
                    Name = "insgesamt bestanden - unter Inanspruchnahme einer Freiversuchsmöglichkeit"
                }
            });
        }

        public async Task<List<HochschulstatistikListBaseViewModel>> GetGruendeExmatrikulation()
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            // Kein Iinsert, Updaate oder Delete!
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // The displayed text comes from Grund.
            return await context.Exmatrikulations.Select(x => new HochschulstatistikListBaseViewModel()
            {
                Id = x.ExmatrikulationID,
                Name = x.Grund
            }).ToListAsync();
        }

        public async Task<bool> SaveHochschulstatistik(HochschulstatistikTeilnehmerViewModel hochschulstatistik)
        {
            // Rejects the input before any database access. For example, a STUDID of 0 or a
            // KURSKEY of "  " returns false.
            if (hochschulstatistik == null || hochschulstatistik.STUDID <= 0 || string.IsNullOrWhiteSpace(hochschulstatistik.KURSKEY))
            {
                return false;
            }

            try
            {
                using var context = a1VerwaltungContextFactory.CreateDbContext();
                // The pair STUDID and KURSKEY identifies one record. If more than one row matches,
                // SingleOrDefaultAsync throws, and the catch below turns that into false.
                Hochschulstatistik? statistikDB = await context.Hochschulstatistiks.SingleOrDefaultAsync(s => s.STUDID == hochschulstatistik.STUDID && s.KURSKEY == hochschulstatistik.KURSKEY);
                // The student may not exist; the statistic record is still written, only the flag
                // on the student is skipped.
                Student? student = await context.Students.SingleOrDefaultAsync(s => s.STUDID == hochschulstatistik.STUDID);

                if (statistikDB == null)
                {
                    // A new record gets only its key fields here; the loop below fills the values,
                    // so new and existing records go through the same path.
                    statistikDB = new Hochschulstatistik() { STUDID = hochschulstatistik.STUDID, KURSKEY = hochschulstatistik.KURSKEY };
                    context.Hochschulstatistiks.Add(statistikDB);
                }

                if (student != null)
                {
                    student.DatenVerarbeitet = true;
                }

                // Alle Propertys von der View.
                var efDateProperty = typeof(HochschulstatistikTeilnehmerViewModel).GetProperties().Where(s => s.Name.StartsWith("EF") && s.Name.EndsWith("Wert")).ToList();
                // Only view properties whose names start with EF and end with Wert are copied; all
                // other properties of the view model are ignored.
                foreach (PropertyInfo efProperty in efDateProperty)
                {
                    // GetProperty matches the name exactly and is case-sensitive, so a view
                    // property with no same-named entity property yields null and is skipped.
                    PropertyInfo onMapDBProperty = typeof(Hochschulstatistik).GetProperty(efProperty.Name);
                    // Read-only entity properties are skipped as well.
                    if (onMapDBProperty != null && onMapDBProperty.CanWrite)
                    {
                        // SetValue throws if the view value's type cannot be assigned to the
                        // entity property, and the method then returns false.
                        onMapDBProperty.SetValue(statistikDB, efProperty.GetValue(hochschulstatistik));
                    }
                }

                // Set on every save, whether the record was just created or already existed.
                statistikDB.DatenVerarbeitet = true;

                // One informative entry is passed to the context's SaveChangesAsync overload,
                // whose tuple shape this list must match. DateTime.Now records local time.
                List<(int STUDID, string KURSKEY, DateTime Datum, ProtokollArt Protokolart, string Modulname, string Aktion, string Nachricht)> logs = [
                    (hochschulstatistik.STUDID, hochschulstatistik.KURSKEY, DateTime.Now, ProtokollArt.Informativ, "Online-Campus", "NEU EINTRAG", $"Der Teilnehmer hat die Hochschulstatistik ausgefüllt.")];

                // A single save writes the new or updated record, the copied values and the
                // student flag.
                await context.SaveChangesAsync(logs);

                return true;
            }
            catch
            {
                // Any exception ends up here, including a duplicate match, a type mismatch or a
                // database error. The caller sees only false, with no detail.
                return false;
            }
        }

        public async Task<List<HochschulstatistikListStudienfachViewModel>> GetStudienfaecher()
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // The sort by Name is applied after the projection and is still translated into the
            // SQL query.
            return await context.HochschulstatistikStudienfaches.Select(x => new HochschulstatistikListStudienfachViewModel()
            {
                Id = x.StudienfachId,
                Name = x.Name,
                Signatur = x.Signatur
            }).OrderBy(s => s.Name).ToListAsync();
        }

        public async Task<List<HochschulstatistikListZugangsberechtigungViewModel>> GetHochschulberechtigung()
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            // Kein Iinsert, Updaate oder Delete!
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // PruefungName is read through the Pruefung navigation in the same query, and the list
            // is sorted by Schulart, which is mapped to Name.
            return await context.Hochschulzugangsberechtigungs.Select(x => new HochschulstatistikListZugangsberechtigungViewModel()
            {
                Id = x.BerechtigungID,
                Name = x.Schulart,
                PruefungID = x.PruefungID,
                Erlaeuterung = x.Erlaeuterung,
                PruefungName = x.Pruefung.Name
            }).OrderBy(s => s.Name).ToListAsync();
        }

        public async Task<List<HochschulstatistikListHochschuleViewModel>> GetHochschulen()
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // The list is sorted by university name, so callers receive it in alphabetical order
            // for display.
            return await context.Hochschules.Select(x => new HochschulstatistikListHochschuleViewModel()
            {
                HochschulenID = x.HochschulenID,
                Hochschulart = x.Hochschulart,
                Hochschulname = x.Hochschulname,
                Hochschulort = x.Hochschulort
            }).OrderBy(s => s.Hochschulname).ToListAsync();
        }
    }
}
