using AcademyOne.Stubs;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

// The administration database on a SQLite file (stubs/SqlServerOnSqlite.cs stands in for SQL Server).
var file = Path.Combine(Path.GetTempPath(), "academyone-example.db");
File.Delete(file);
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

var reloaded = new VerwaltungRepository(factory);
Console.WriteLine($"Institut: {reloaded.Institut!.Institut1}, LernblitzBaseUrl: {reloaded.Settings.LernblitzBaseUrl}");
