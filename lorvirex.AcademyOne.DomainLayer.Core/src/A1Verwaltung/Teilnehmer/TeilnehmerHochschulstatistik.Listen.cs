/*
 * Supplies the selection lists for a participant's university statistics and loads that
 * participant's statistics values for one course. Fixed code lists (hearer status, grades,
 * interruption and leave reasons, semester status and type) are built in memory and returned as
 * already-completed tasks. Countries, examination offices and cities are read from the database
 * instead. GetHochschulstatistik combines three queries (the statistics row, the student's hearer
 * status and the course's release flag) into one view model, and copies every "EF…Wert" property
 * by reflection. Each database method creates and disposes its own context, so the methods share
 * only the context factory and can be called in any order.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerHochschulstatistik
    {
        /// <summary>
        /// Each call builds a new list, so a caller may change it without affecting later calls.
        /// Ids 1 and 2 match the numbers GetHochschulstatistik maps the stored hearer-status text
        /// to.
        /// </summary>
        public async Task<List<HochschulstatistikListBaseViewModel>> GetHoererstatus()
        {
            return await Task.FromResult(new List<HochschulstatistikListBaseViewModel>{
                new HochschulstatistikListBaseViewModel
                {
                    Id = 1,
                    Name = "Haupthörer"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 2,
                    Name = "Zweithörer"
                }
            });
        }

        /// <summary>
        /// The navigation to Kontinent inside the projection is translated by EF Core into a join,
        /// so no Include is needed. Sorting runs after the projection on Name, which maps to the
        /// country's name.
        /// </summary>
        public async Task<List<HochschulstatistikListLandViewModel>> GetLaender()
        {
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                // The rows are only read and projected into view models, so change tracking is
                // switched off for this short-lived context.
                context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
                var result = await context.Lands.Select(x => new HochschulstatistikListLandViewModel
                {
                    Id = x.LandID,
                    KontinentID = x.KontinentID,
                    Gebiet = x.Gebiet,
                    KontinentName = x.Kontinent.Name,
                    Name = x.Name
                }).OrderBy(s => s.Name).ToListAsync();
                return result;
            }
        }

        /// <summary>
        /// The grade codes have gaps: 0 to 4 for graded results, then 8 and 9. Consumers must look
        /// an entry up by Id, not by list position; for example, Id 8 sits at index 5.
        /// </summary>
        public async Task<List<HochschulstatistikListBaseViewModel>> GetNoten()
        {
            return await Task.FromResult(new List<HochschulstatistikListBaseViewModel>{
                new HochschulstatistikListBaseViewModel
                {
                    Id = 0,
                    Name = "mit Auszeichnung"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 1,
                    Name = "sehr gut"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 2,
                    Name = "gut"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 3,
                    Name = "befriedigend"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 4,
                    Name = "ausreichend"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 8,
                    Name = "bestanden ohne Notenangabe"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 9,
                    Name = "endgültig nicht bestanden"
                }
            });
        }

        /// <summary>
        /// Lists examination offices together with their code numbers, sorted by name. Each call
        /// opens a new context and disposes it after the list is materialised.
        /// </summary>
        public async Task<List<HochschulstatistikListPruefungsamtViewModel>> GetPruefungsamt()
        {

            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
                var result = await context.Pruefungsamts.Select(x => new HochschulstatistikListPruefungsamtViewModel
                {
                    Id = x.PruefungsamtID,
                    Name = x.Name,
                    Kennziffer = x.Kennziffer,
                    Hochschulziffer = x.Hochschulziffer,
                }).OrderBy(s => s.Name).ToListAsync();
                return result;
            }
        }

        /// <summary>
        /// The interruption reasons use the contiguous Ids 1 to 8, each with a fixed label.
        /// </summary>
        public async Task<List<HochschulstatistikListBaseViewModel>> GetStudienunterbrechungsart()
        {
            return await Task.FromResult(new List<HochschulstatistikListBaseViewModel>{
                new HochschulstatistikListBaseViewModel
                {
                    Id = 1,
                    Name = "Mutterschutz (Schwangerschaft) und Elternzeit"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 2,
                    Name = "Kinderbetreuung"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 3,
                    Name = "andere familiäre Gründe"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 4,
                    Name = "Praktikum im Inland"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 5,
                    Name = "Auslandsaufenthalt (einschl. Praktikum im Ausland)"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 6,
                    Name = "Freiwilligendienst"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 7,
                    Name = "Erwerbstätigkeit"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 8,
                    Name = "Krankheit"
                }
            });
        }

        /// <summary>
        /// Leave reasons use Ids 1 to 7 and then 9, with no 8. This means Id 9 is at index 7, and
        /// lookups must go by Id.
        /// </summary>
        public async Task<List<HochschulstatistikListBaseViewModel>> GetBeurlaubungsart()
        {
            return await Task.FromResult(new List<HochschulstatistikListBaseViewModel>{
                new HochschulstatistikListBaseViewModel
                {
                    Id = 1,
                    Name = "Krankheit"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 2,
                    Name = "Vorbereitung auf eine Prüfung"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 3,
                    Name = "Praktikum im Inland"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 4,
                    Name = "Auslandsaufenthalt (einschl. Praktikum im Ausland)"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 5,
                    Name = "Freiwilligendienst"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 6,
                    Name = "Werkarbeit"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 7,
                    Name = "Mutterschutz (Schwangerschaft), Elternzeit, famili#re Pflege"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 9,
                    Name = "Sonstige Gründe"
                }
            });
        }

        /// <summary>
        /// Semester status codes run from 1 to 6, each with a fixed label.
        /// </summary>
        public async Task<List<HochschulstatistikListBaseViewModel>> GetSemesterStatus()
        {
            return await Task.FromResult(new List<HochschulstatistikListBaseViewModel>{
                new HochschulstatistikListBaseViewModel
                {
                    Id = 1,
                    Name = "Ersteinschreibung"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 2,
                    Name = "Neueinschreibung"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 3,
                    Name = "Rückmeldung"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 4,
                    Name = "Beurlaubung"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 5,
                    Name = "Exmatrikulation"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 6,
                    Name = "frühere Exmatrikulation"
                },
            });
        }

        /// <summary>
        /// Only two semester types exist, with Id 1 for summer and Id 2 for winter.
        /// </summary>
        public async Task<List<HochschulstatistikListBaseViewModel>> GetSemesterart()
        {
            return await Task.FromResult(new List<HochschulstatistikListBaseViewModel>{
                new HochschulstatistikListBaseViewModel
                {
                    Id = 1,
                    Name = "Sommersemester"
                },
                new HochschulstatistikListBaseViewModel
                {
                    Id = 2,
                    Name = "Wintersemester"
                },
            });
        }

        /// <summary>
        /// Unlike the other database lists, this one loads every city row first. Deduplication and
        /// sorting then happen in memory on the materialised list.
        /// </summary>
        public async Task<List<HochschulstatistikListStadtViewModel>> GetStaedte()
        {
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
                var result = await context.Stadts.Select(x => new HochschulstatistikListStadtViewModel
                {                    
                    BezirkID = x.BezirkID,
                    Id = x.ID,
                    LandID = x.LandID,
                    StadtID = x.StadtID,
                    Bezirkname = x.Bezirkname,
                    Name = x.Stadtname,
                    Stadtart = x.Stadtart,
                    LandName = x.Land.Name,
                }).ToListAsync();

                // DistinctBy keeps the first row seen for each combination of name, district name,
                // country name and city type, in the order the database returned them. Two rows
                // that differ only in ID, StadtID, BezirkID or LandID therefore collapse into one,
                // and which Id survives depends on that order. OrderBy is stable, so rows with the
                // same name keep their relative order.
                return result.DistinctBy(s => new {s.Name, s.Bezirkname, s.LandName, s.Stadtart}).OrderBy(s => s.Name).ToList();
            }           
        }

        public async Task<HochschulstatistikTeilnehmerViewModel> GetHochschulstatistik(int studid, string kurskey)
        {            
            // The identifiers are set before any query runs, so they are present even when no
            // statistics row is found.
            var hsstkViewModel = new HochschulstatistikTeilnehmerViewModel { STUDID = studid, KURSKEY = kurskey };
            // Any failure while reading is passed on to the caller, so a partly filled view model
            // is never returned as if it were valid.
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

                // SingleOrDefaultAsync throws if more than one row exists for the same
                // participant and course; that exception is passed on to the caller.
                var hochschulstatistik = await context.Hochschulstatistiks.SingleOrDefaultAsync(s => s.STUDID == studid && s.KURSKEY == kurskey);

                // The hearer status is stored as text. When no student matches, the result is
                // null, which the switch below maps to 1. More than one student with the same
                // STUDID makes the call throw.
                string isZweithoerer = await context.Students.Where(s => s.STUDID == studid).Select(x => x.Hoererstatus).SingleOrDefaultAsync();

                // The query follows the participant-course row through the course to its study
                // programme. The cast to bool? lets the query yield null when no row matches or a
                // navigation on the path is missing, instead of failing to put null into a bool.
                // If several rows match, an arbitrary first one is used, since there is no
                // ordering.
                var HochschulstatistikFreigeschaltet = await context.StudentKurs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).Select(x => (bool?)x.KURSKEYNavigation.STUDGANGKEYNavigation.FuerHochschulstatistik).FirstOrDefaultAsync();

                // Lower-casing makes the text match case-insensitively; for example, "Zweithörer"
                // becomes "zweithörer" and maps to 2. A null value stays null through ?. and falls
                // to the default of 1, as does any unknown text.
                int hoererstatus = isZweithoerer?.ToLower() switch
                {
                    "1" => 1,
                    "haupthörer" => 1,
                    "2" => 2,
                    "zweithörer" => 2,
                    "3" => 3,
                    "studienkollegiat" => 3,
                    _ => 1,
                };

                // Only status 2 counts as a second hearer. Status 1 and status 3 both give false.
                hsstkViewModel.IsZweithoerer = hoererstatus == 2;

                // A missing participant-course row, or a missing navigation on the path, yields
                // false.
                hsstkViewModel.HochschulstatistikFreigeschaltet = HochschulstatistikFreigeschaltet.GetValueOrDefault();

                // Without a statistics row, all EF…Wert properties of the view model keep their
                // default values.
                if (hochschulstatistik != null)
                {

                    // The properties are chosen by name pattern: public properties of the entity
                    // that start with "EF" and end with "Wert". The list is rebuilt on every call.
                    var efs = typeof(Hochschulstatistik).GetProperties().Where(s => s.Name.StartsWith("EF") && s.Name.EndsWith("Wert")).ToList();
                    foreach (var feld in efs)
                    {
                        // The view-model property is looked up by the same name. A property that
                        // is missing or read-only is skipped silently, so a new EF…Wert column is
                        // only copied if the view model has a matching writable property.
                        var viewModelfeld = typeof(HochschulstatistikTeilnehmerViewModel).GetProperty(feld.Name);
                        if (viewModelfeld != null && viewModelfeld.CanWrite)
                        {
                            // The types of both properties must be assignable, otherwise
                            // SetValue throws and the exception is passed on.
                            viewModelfeld.SetValue(hsstkViewModel, feld.GetValue(hochschulstatistik));
                        }
                    }
                }
            }

            // The view model holds only copied values, so it stays usable after the context has
            // been disposed.
            return hsstkViewModel;
        }
    }
}
