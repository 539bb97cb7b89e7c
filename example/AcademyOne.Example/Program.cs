/*
 * Builds a throwaway administration database on a SQLite file, seeds one default Institut, and
 * writes a setting through VerwaltungRepository that a second repository on the same factory then
 * reads back. It then wires a TeilnehmerService from the reloaded repository, the shared factory
 * and separate SQLite files for documents, logs, forum and surveys, and prints a new participant's
 * defaults and one grade conversion.
 */
using AcademyOne.Stubs;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Lernblitz;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Module;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Veranstaltung;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using lorvirex.AcademyOne.DomainLayer.Core.Common;
using lorvirex.AcademyOne.DomainLayer.Core.Services;
using lorvirex.AcademyOne.Forum.Model;
using lorvirex.AcademyOne.Models.Core.Dokumente;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.NSurvey.Model;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

// The administration database on a SQLite file (stubs/SqlServerOnSqlite.cs stands in for SQL Server).
var file = Path.Combine(Path.GetTempPath(), "academyone-example.db");
File.Delete(file);
// With Pooling=False each connection closes the file when it is disposed, instead of staying open
// in a pool.
var factory = new SqliteContextFactory<A1VerwaltungContext>($"Data Source={file};Pooling=False");

using (var context = factory.CreateDbContext())
{
    context.Database.EnsureCreated();
    context.Instituts.Add(new Institut
    {
        INSTITUTID = 1, IsDefaultInstitut = true, Institut1 = "Akademie", InstKurz = "A1", InstitutTitel = "Akademie",
        SVRootFolder = Path.GetTempPath(), ProtokollFolder = "Protokolle", CRMRootFolder = "", CRMDefaultFilePath = "",
        DocRootFolder = "", DocRootVorlage = "", DocRootVorlagePDF = "", MSPickUpDirectory = ""
    });
    context.SaveChanges();
}

var repository = new VerwaltungRepository(factory);
repository.Settings.LernblitzBaseUrl = "https://lernblitz.example/";
repository.SaveSettings();

// A second instance on the same factory, rather than the first one, is used to show the setting as
// read back after SaveSettings.
var reloaded = new VerwaltungRepository(factory);
Console.WriteLine($"Institut: {reloaded.Institut!.Institut1}, LernblitzBaseUrl: {reloaded.Settings.LernblitzBaseUrl}");

// A participant service, built as a host wires it: the defaults for a new participant come from the settings.
string Sqlite(string name) => $"Data Source={Path.Combine(Path.GetTempPath(), $"academyone-example-{name}.db")};Pooling=False";
var encryption = new EncryptionService("example1");
// The same VeranstaltungService instance is handed to both TeilnehmerLernziele and
// TeilnehmerService.
var veranstaltung = new VeranstaltungService(reloaded, factory);
var lernziele = new TeilnehmerLernziele(reloaded, factory, new SqliteContextFactory<A1DokumenteContext>(Sqlite("dokumente")), encryption,
    new TeilnehmerProctorio(factory), new TeilnehmerZahlungsverlauf(factory, reloaded), veranstaltung);
var teilnehmerService = new TeilnehmerService(reloaded, factory, new SqliteContextFactory<A1_ProtokollContext>(Sqlite("protokoll")), veranstaltung,
    new ModulService(factory, reloaded, new LernblitzManager(reloaded)), lernziele,
    new TeilnehmerNotification(factory, new SqliteContextFactory<A1ForumContext>(Sqlite("forum")), reloaded), encryption,
    new SqliteContextFactory<A1NSurveyContext>(Sqlite("nsurvey")));
var neu = teilnehmerService.GetDefaultTeilnehmer();
Console.WriteLine($"New participant: status {neu.StatusID}, enrolled {neu.AnmDat:d}, password {neu.Passwort}");

// A common service: a result of 0 to 15 points as a school grade.
Console.WriteLine($"11 points: {Notenberechnung.GetSchulNoteTextFromErgebnis(11)}");
