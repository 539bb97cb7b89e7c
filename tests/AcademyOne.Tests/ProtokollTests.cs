/*
 * Tests that saving administration and interest-list changes also writes protocol rows. Each test
 * gets SQLite-backed context factories from Db.Create and seeds rows through one context. It then
 * changes those rows in a fresh context, so change tracking compares against the loaded values,
 * and reads the results back through a third context. Protocol rows land either in tables of the
 * administration database or, for an explicit ProtokollEintrag, in the separate protocol database.
 * The interest-list tests check both the protocol rows and the HasPostAdresse flag that
 * SaveChanges stores.
 */
using lorvirex.AcademyOne.Interessent.Model;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using static lorvirex.AcademyOne.Models.Core.Verwaltung.A1VerwaltungContext;
using ProtokollArt = lorvirex.AcademyOne.Models.Core.Enums.ProtokollArt;
using SaveWithProtokollChanges = lorvirex.AcademyOne.Models.Core.Verwaltung.A1VerwaltungContext.SaveWithProtokollChanges;

namespace AcademyOne.Tests;

/// <summary>Foreign keys are off where the lookup rows of a participant would only be filler.</summary>
public class ProtokollTests
{
    [Fact]
    public async Task J04_SaveChangesAsync_writes_the_protocol_rows_for_a_changed_participant()
    {
        // Two separate databases are used: the administration one holds the data and most protocol
        // tables, and the protocol one receives the wrapped participant entries.
        var verwaltung = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        var protokoll = Db.Create<A1_ProtokollContext>(foreignKeys: false);
        var modulId = Guid.NewGuid();
        Db.Save(verwaltung, c => c.Moduls.Add(new Modul { IDModul = modulId, ModulName = "alt" }));
        // Seeding in its own context means the next context loads these rows as unchanged and
        // tracks "alt" as their original values.
        using (var context = verwaltung.CreateDbContext())
        {
            context.StudentKurs.Add(new StudentKur { STUDID = 7, KURSKEY = "K1", StatusID = "a", Bemerkungen = "alt" });
            context.A1Settings.Add(new A1Setting { IDSetting = 1, SettingName = "UseWarteliste", SettingDataType = "System.Boolean", SettingValue = "False" });
            context.TemplateStudiengangs.Add(new TemplateStudiengang { STUDGANGKEY = "S1", Studiengang = "alt" });
            context.SaveChanges();
        }

        // A fresh context is needed so that the edits below are detected as modifications of
        // loaded rows rather than as part of the seeding inserts.
        using (var context = verwaltung.CreateDbContext())
        {
            context.StudentKurs.Single().Bemerkungen = "neu";
            context.A1Settings.Single().SettingValue = "True";
            // Both the participant-course row and the setting are saved, so the count is 2. Only
            // one StudentKursProtokolles row appears afterwards, so the setting change leaves no
            // row in that table. Each call gets its own protocol context from the factory.
            Assert.Equal(2, await context.SaveChangesAsync(protokoll.CreateDbContext(), ProtokollTyp.Teilnehmer, "Sachbearbeiter"));
            // An explicit entry carries its own before and after values and is stored in the
            // protocol database rather than in the administration tables.
            var eintrag = new ProtokollEintrag { STUDID = 7, Kurskey = "K1", Sachbearbeiter = "Sachbearbeiter", WertVorher = "alt", WertNachher = "neu", ProtokollArt = ProtokollArt.Stammdaten };
            await context.SaveChangesAsync(protokoll.CreateDbContext(), eintrag);
            context.TemplateStudiengangs.Single().Studiengang = "neu";
            // The same overload with another ProtokollTyp sends the change to the matching table:
            // Studiengang here, Modul next.
            await context.SaveChangesAsync(protokoll.CreateDbContext(), ProtokollTyp.Studiengang, "Sachbearbeiter");
            context.Moduls.Single().ModulName = "neu";
            await context.SaveChangesAsync(protokoll.CreateDbContext(), ProtokollTyp.Modul, "Sachbearbeiter");
        }

        using (var context = verwaltung.CreateDbContext())
        {
            // Single also proves that the three later saves added no further participant-course
            // protocol rows.
            var row = context.StudentKursProtokolles.Single();
            // ProtokollArt is kept as an int column, so the enum is cast for the comparison.
            Assert.Equal((7, "K1", "Sachbearbeiter", (int)ProtokollArt.DatensatzGeaendert), (row.STUDID, row.KURSKEY, row.Sachbearbeiter, row.ProtokollArt));
            // Only the tail is checked: each changed field appears as "name: value ~ ", so other
            // column values may come before it.
            Assert.EndsWith("Bemerkungen: alt ~ ", row.WertVorher);
            Assert.EndsWith("Bemerkungen: neu ~ ", row.WertNachher);
            // The programme and module rows are matched by the key of the changed record: the
            // programme key and the module's Guid.
            Assert.Equal("S1", context.TemplateStudiengangProtokolles.Single().STUDGANGKEY);
            Assert.Equal(modulId, context.ModulProtokolles.Single().ModulId);
        }
        using (var context = protokoll.CreateDbContext())
        {
            // The entry is reached through its Studkurs navigation, filtered on STUDID 7.
            // GetWrappedTeilnehmerProtokoll turns the stored row into items, and the first item
            // holds the clerk and both values.
            var item = context.StudKursProtokoll.Include(p => p.Studkurs).Single(p => p.Studkurs.STUDID == 7).GetWrappedTeilnehmerProtokoll()[0];
            Assert.Equal(("Sachbearbeiter", "alt", "neu"), (item.Sachbearbeiter, item.WertVorher, item.WertNachher));
        }
    }

    [Fact]
    public async Task A_value_set_for_the_first_time_is_written_as_a_new_entry()
    {
        var protokoll = Db.Create<A1_ProtokollContext>(foreignKeys: false);
        // The administration context only serves to call the overload; the entry goes to the
        // protocol database.
        using (var context = Db.Create<A1VerwaltungContext>(foreignKeys: false).CreateDbContext())
            await context.SaveChangesAsync(protokoll.CreateDbContext(), new ProtokollEintrag { STUDID = 7, Kurskey = "K1", Sachbearbeiter = "Sachbearbeiter", WertVorher = "", WertNachher = "neu", ProtokollArt = ProtokollArt.Stammdaten });

        using var c = protokoll.CreateDbContext();
        var item = c.StudKursProtokoll.Single().GetWrappedTeilnehmerProtokoll()[0];
        // An empty WertVorher comes back as the NewEntry text from A1VerwaltungContext, while the
        // new value is kept as given.
        Assert.Equal((NewEntry, "neu"), (item.WertVorher, item.WertNachher));
    }

    [Fact]
    public async Task Kurs_protocol_puts_course_key_and_clerk_in_their_columns()
    {
        var verwaltung = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        using (var context = verwaltung.CreateDbContext())
        {
            context.Kurs.Add(new Kur { KURSKEY = "K1", NRBez = "alt" });
            context.SaveChanges();
        }
        using (var context = verwaltung.CreateDbContext())
        {
            context.Kurs.Single().NRBez = "neu";
            // Here the protocol factory uses the default foreign key setting; the Kurs protocol
            // row is written in the administration database.
            await context.SaveChangesAsync(Db.Create<A1_ProtokollContext>().CreateDbContext(), ProtokollTyp.Kurs, "Sachbearbeiter");
        }
        using (var context = verwaltung.CreateDbContext())
        {
            var row = context.KursProtokolles.Single();
            // The course key and the clerk get their own columns instead of appearing only in the
            // value text.
            Assert.Equal(("K1", "Sachbearbeiter"), (row.KURSKEY, row.Sachbearbeiter));
            Assert.EndsWith("NRBez: alt ~ ", row.WertVorher);
            Assert.EndsWith("NRBez: neu ~ ", row.WertNachher);
        }
    }

    [Fact]
    public async Task SaveChangesWithProtokollAsync_writes_one_row_per_module()
    {
        var verwaltung = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        var (modul1, modul2) = (Guid.NewGuid(), Guid.NewGuid());
        using var context = verwaltung.CreateDbContext();
        context.ModulLZs.AddRange(
            new ModulLZ { IDModulLZ = 1, ModulID = modul1, Bezeichnung = "Hausarbeit" },
            new ModulLZ { IDModulLZ = 2, ModulID = modul1, Bezeichnung = "Klausur" },
            new ModulLZ { IDModulLZ = 3, ModulID = modul2, Bezeichnung = "Referat" });
        // The snapshot must be taken before saving. After SaveChangesAsync the entries are
        // Unchanged, so EntityStateBeforeSave keeps Added and the cloned CurrentValues keep the
        // inserted values.
        var changes = context.ChangeTracker.Entries().Select(e => new SaveWithProtokollChanges { EntityStateBeforeSave = e.State, EntryAfterSave = e, CurrentValuesBeforeSave = e.CurrentValues.Clone() }).ToList();
        await context.SaveChangesAsync();

        // No protocol context is passed; the rows checked below are read from ModulProtokolles in
        // the administration database.
        await context.SaveChangesWithProtokollAsync(changes, null, "Sachbearbeiter");
        // Three ModulLZ rows over two modules give one row per module: modul1's row lists both
        // Hausarbeit and Klausur, and modul2's row lists Referat.
        var row = context.ModulProtokolles.Single(p => p.ModulId == modul1);
        Assert.Equal(("Sachbearbeiter", (int)ProtokollArt.Stammdaten), (row.Sachbearbeiter, row.ProtokollArt));
        Assert.Contains("Bezeichnung: Hausarbeit", row.WertNachher);
        Assert.Contains("Bezeichnung: Klausur", row.WertNachher);
        Assert.Contains("Bezeichnung: Referat", context.ModulProtokolles.Single(p => p.ModulId == modul2).WertNachher);
    }

    [Fact]
    public void J05_Interessent_SaveChanges_writes_a_protocol_row_per_change()
    {
        var factory = Db.Create<A1InteressentContext>();
        using var context = factory.CreateDbContext();
        context.Prioritaet.Add(new Prioritaet { idPrio = 2, Bezeichnung = "normal" });
        var interessent = new interessent { Anrede = "Frau", Vorname = "Eva", Nachname = "Muster", Strasse = "Weg 1", Plz = "53111", Ort = "Bonn", Land = "D" };
        context.interessent.Add(interessent);
        // The priority and the interest record are both inserts, so 2 saved rows are reported.
        Assert.Equal(2, context.SaveChanges("Sachbearbeiter", true));

        interessent.Ort = "Köln";
        context.SaveChanges("Sachbearbeiter", true);

        // Ordering by ProtokollId puts the insert row before the change row.
        var rows = context.InteressentProtokoll.OrderBy(p => p.ProtokollId).ToList();
        Assert.Equal(2, rows.Count);
        Assert.All(rows, r => Assert.Equal((interessent.INTID, "Sachbearbeiter"), (r.INTID, r.Sachbearbeiter)));
        // The insert row has NewEntry as its before value and the inserted fields, including "Ort:
        // Bonn", as its after value.
        Assert.Equal(NewEntry, rows[0].WertVorher);
        Assert.Contains("Ort: Bonn", rows[0].WertNachher);
        // The change row lists only the changed field, and each value is followed by one space.
        Assert.Equal(("Ort: Bonn ", "Ort: Köln "), (rows[1].WertVorher, rows[1].WertNachher));

        context.interessent.Remove(interessent);
        context.SaveChanges("Sachbearbeiter", true);
        context.Prioritaet.Add(new Prioritaet { idPrio = 3, Bezeichnung = "hoch" });
        // A save that touches only a priority reports its one row and adds no protocol row.
        Assert.Equal(1, context.SaveChanges("Sachbearbeiter", true));
        // AsNoTracking reads the table from the database rather than from tracked entities; after
        // the interest record was removed, no protocol rows remain.
        Assert.Empty(context.InteressentProtokoll.AsNoTracking());
    }

    /// <summary>
    /// HasPostAdresse is true only when the street is not blank and either a surname or a company
    /// is present; a blank street, or neither name, gives false.
    /// </summary>
    [Theory]
    [InlineData("Weg 1", "Muster", null, true)]
    [InlineData("Weg 1", "", "Firma GmbH", true)]
    [InlineData(" ", "Muster", null, false)]
    [InlineData("Weg 1", "", null, false)]
    public void Interessent_SaveChanges_sets_HasPostAdresse_from_address_and_name(string strasse, string nachname, string firma, bool expected)
    {
        using var context = Db.Create<A1InteressentContext>().CreateDbContext();
        context.Prioritaet.Add(new Prioritaet { idPrio = 2, Bezeichnung = "normal" });
        var interessent = new interessent { Anrede = "Frau", Vorname = "Eva", Nachname = nachname, Firma = firma, Strasse = strasse, Plz = "53111", Ort = "Bonn", Land = "D" };
        context.interessent.Add(interessent);
        context.SaveChanges("Sachbearbeiter", true);
        // The value is read without tracking, so it comes from the row as stored by SaveChanges.
        Assert.Equal(expected, context.interessent.AsNoTracking().Single().HasPostAdresse);
    }
}
