using System.Collections.Specialized;
using System.Text;
using AcademyOne.Stubs;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace AcademyOne.Tests;

/// <summary>An administration database (foreign keys off, so lookup rows can be left out) with one participant.</summary>
static class Tln
{
    public const string Kurs = "K1", Studgang = "BA";

    public static (SqliteContextFactory<A1VerwaltungContext> factory, VerwaltungRepository repository, int studid) Create(Action<StudentKur>? setup = null)
    {
        var factory = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        int studid;
        using (var c = factory.CreateDbContext())
        {
            c.Instituts.Add(Db.Institut(2, true));
            var person = new Person { Vorname = "Jörg", Nachname = "Muster", GebDat = new DateTime(1999, 3, 5), AnredeNavigation = new lst_Anrede { Anrede = "Frau" } };
            var tk = new StudentKur
            {
                StatusID = "a", Vertragbeginn = new DateTime(2024, 10, 1),
                STUD = new Student { PIDNavigation = person, Hoererstatus = "" },
                KURSKEYNavigation = new Kur { KURSKEY = Kurs, Studgangbez = "Bachelor Pflege", Ende = new DateTime(2027, 9, 30), STUDGANGKEYNavigation = new TemplateStudiengang { STUDGANGKEY = Studgang, Studiengang = "Pflege", Abschluss = "Bachelor of Arts", DauerMonate = 36 } }
            };
            setup?.Invoke(tk);
            c.StudentKurs.Add(tk);
            Save(c);
            studid = tk.STUDID;
        }
        return (factory, new VerwaltungRepository(factory), studid);
    }

    /// <summary>Fills the NOT NULL columns a test leaves empty, then saves.</summary>
    public static void Save(DbContext c)
    {
        c.ChangeTracker.DetectChanges();
        foreach (var e in c.ChangeTracker.Entries().Where(e => e.State == EntityState.Added))
            foreach (var p in e.Properties.Where(p => p.CurrentValue == null && !p.Metadata.IsNullable))
                p.CurrentValue = p.Metadata.ClrType == typeof(string) ? "" : p.Metadata.ClrType == typeof(byte[]) ? Array.Empty<byte>() : p.CurrentValue;
        c.SaveChanges();
    }

    public static void Add(SqliteContextFactory<A1VerwaltungContext> factory, params object[] entities)
    {
        using var c = factory.CreateDbContext();
        c.AddRange(entities);
        Save(c);
    }
}

public class TeilnehmerStatistikTests
{
    [Fact]
    public async Task J47_Code_lists_come_fixed_or_from_their_tables()
    {
        var (factory, _, _) = Tln.Create();
        Tln.Add(factory, new Bundesland { LandID = 3, Name = "Niedersachsen" },
            new Stadt { ID = 1, Stadtname = "Hannover", Bezirkname = "H", LandID = 3, BezirkID = 2, StadtID = 41 },
            new Stadt { ID = 2, Stadtname = "Hannover", Bezirkname = "H", LandID = 3, BezirkID = 2, StadtID = 41 },
            new Hochschulzugangsberechtigung { Schulart = "Gymnasium", Pruefung = new Abschluss { Name = "Abitur" } });
        var statistik = new TeilnehmerHochschulstatistik(factory);

        Assert.Equal(new[] { 0, 1, 2, 3, 4, 8, 9 }, (await statistik.GetNoten()).Select(n => n.Id));
        Assert.DoesNotContain(await statistik.GetBeurlaubungsart(), b => b.Id == 8);
        Assert.Equal(3, (await statistik.GetErgebnis()).Count);
        Assert.Single(await statistik.GetStaedte());
        var berechtigung = Assert.Single(await statistik.GetHochschulberechtigung());
        Assert.Equal(("Gymnasium", "Abitur"), (berechtigung.Name, berechtigung.PruefungName));
    }

    [Fact]
    public async Task J48_Save_read_and_calculate_the_statistics_record()
    {
        var (factory, _, studid) = Tln.Create();
        var statistik = new TeilnehmerHochschulstatistik(factory);

        Assert.True(await statistik.SaveHochschulstatistik(new HochschulstatistikTeilnehmerViewModel { STUDID = studid, KURSKEY = Tln.Kurs, EF019Wert = "2019" }));
        Assert.Equal("2019", (await statistik.GetHochschulstatistik(studid, Tln.Kurs)).EF019Wert);
        using (var c = factory.CreateDbContext())
        {
            Assert.True(c.Students.Single().DatenVerarbeitet);
            Assert.Single(c.StudentKursProtokolles, p => p.WertVorher == "NEU EINTRAG");
        }

        await statistik.BerechneSchluesselwerte(studid, Tln.Kurs, false);
        using (var c = factory.CreateDbContext())
        {
            var row = c.Hochschulstatistiks.Single();
            Assert.Equal(("05", "2280", studid.ToString("000000000000")), (row.EF001, row.EF004, row.EF006));
            Assert.Equal(("2", "05031999", "Joer"), (row.EF007, row.EF008, row.EF009));
            Assert.Equal("2019", row.EF019Wert);
            row.EF007 = "1";
            c.SaveChanges();
        }

        // Check mode names the coded fields that differ and saves nothing.
        var abweichend = await statistik.BerechneSchluesselwerte(studid, Tln.Kurs, new List<string> { "EF007", "EF008" }, true, false);
        Assert.Equal(new[] { "EF007" }, abweichend);
        using (var c = factory.CreateDbContext())
            Assert.Equal("1", c.Hochschulstatistiks.Single().EF007);
    }

    [Fact]
    public async Task Statistics_save_refuses_a_record_without_participant_key_and_calculation_skips_an_unknown_participant()
    {
        var (factory, _, studid) = Tln.Create();
        var statistik = new TeilnehmerHochschulstatistik(factory);

        Assert.False(await statistik.SaveHochschulstatistik(new HochschulstatistikTeilnehmerViewModel { STUDID = studid, KURSKEY = " " }));
        Assert.Empty(await statistik.BerechneSchluesselwerte(studid + 1, Tln.Kurs, new List<string> { "EF001" }, false, false));
        using var c = factory.CreateDbContext();
        Assert.Empty(c.Hochschulstatistiks);
    }
}
