/*
 * Gives tests isolated SQLite databases and folders under a temp directory named after the process
 * id. Each context type's schema is built once with EnsureCreated and kept as a file, and later
 * calls copy that file, so every test starts with an empty database of its own. Save fills
 * required text and byte columns left null before saving, and Verwaltung seeds two institutes, of
 * which only the second is the default.
 */
using AcademyOne.Stubs;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace AcademyOne.Tests;

/// <summary>A fresh SQLite file per test, its schema created from the context's model.</summary>
static class Db
{
    /// <summary>
    /// Maps each context type to the path of its schema file; a lock guards it because test classes
    /// can run at the same time.
    /// </summary>
    static readonly Dictionary<Type, string> Schemas = new();
    /// <summary>
    /// The process id suffix lets the static constructor tell folders of ended runs from those
    /// still in use.
    /// </summary>
    static readonly string Dir = Path.Combine(Path.GetTempPath(), $"academyone-tests-{Environment.ProcessId}");

    /// <summary>Removes what earlier test runs, whose process has ended, left behind.</summary>
    static Db()
    {
        // The text after the last dash is parsed as a process id; folders whose suffix doesn't
        // parse are left alone.
        foreach (var old in Directory.GetDirectories(Path.GetTempPath(), "academyone-tests-*"))
            if (int.TryParse(old[(old.LastIndexOf('-') + 1)..], out var pid) && !Running(pid))
                Directory.Delete(old, true);
        Directory.CreateDirectory(Dir);
    }

    static bool Running(int pid)
    {
        // GetProcessById throws ArgumentException when no process has that id, which counts as
        // ended.
        try { return !System.Diagnostics.Process.GetProcessById(pid).HasExited; }
        catch (ArgumentException) { return false; }
    }

    public static string NewFolder() => Directory.CreateDirectory(Path.Combine(Dir, Guid.NewGuid().ToString())).FullName;

    /// <summary>
    /// With Pooling=False, closing a connection releases the file, so it can be copied or deleted
    /// afterwards; foreign keys are enforced unless foreignKeys is false.
    /// </summary>
    public static string Connection(string file, bool foreignKeys = true) => $"Data Source={file};Pooling=False;Foreign Keys={foreignKeys}";

    public static string NewFile() => Path.Combine(Dir, Guid.NewGuid() + ".db");

    /// <summary>A copy of a database that EnsureCreated made once per context type.</summary>
    public static SqliteContextFactory<T> Create<T>(bool foreignKeys = true) where T : DbContext
    {
        string schema;
        // The schema is built while the lock is held, so a second caller for the same type waits
        // instead of copying a half-built file; the context is disposed at the end of the block,
        // before any copy.
        lock (Schemas)
            if (!Schemas.TryGetValue(typeof(T), out schema))
            {
                Schemas[typeof(T)] = schema = NewFile();
                using var context = new SqliteContextFactory<T>(Connection(schema)).CreateDbContext();
                context.Database.EnsureCreated();
            }
        var file = NewFile();
        // Each call gets its own copy, so tests never share rows.
        File.Copy(schema, file);
        return new SqliteContextFactory<T>(Connection(file, foreignKeys));
    }

    /// <summary>Saves what fill adds or changes; NOT NULL text and byte columns it leaves unset get empty values (filler only).</summary>
    public static void Save<T>(IDbContextFactory<T> factory, Action<T> fill) where T : DbContext
    {
        using var c = factory.CreateDbContext();
        fill(c);
        // Only entries in the Added state are patched, so modified rows are saved as fill left
        // them; a required column of another type that is still null keeps null.
        foreach (var entry in c.ChangeTracker.Entries().Where(e => e.State == EntityState.Added))
            foreach (var p in entry.Properties.Where(p => !p.Metadata.IsNullable && p.CurrentValue == null))
                p.CurrentValue = p.Metadata.ClrType == typeof(string) ? "" : p.Metadata.ClrType == typeof(byte[]) ? Array.Empty<byte>() : null;
        c.SaveChanges();
    }

    /// <summary>
    /// Builds an institute with empty strings for its folder and pickup columns, the given
    /// SVRootFolder, and fixed names.
    /// </summary>
    public static Institut Institut(int id, bool isDefault, string root = "") => new()
    {
        INSTITUTID = id, IsDefaultInstitut = isDefault, SVRootFolder = root, ProtokollFolder = "Protokolle",
        Institut1 = "Akademie", InstKurz = "A1", InstitutTitel = "Akademie", CRMRootFolder = "", CRMDefaultFilePath = "",
        DocRootFolder = "", DocRootVorlage = "", DocRootVorlagePDF = "", MSPickUpDirectory = ""
    };

    /// <summary>An administration database holding a default institute whose SVRootFolder is root.</summary>
    public static (SqliteContextFactory<A1VerwaltungContext> factory, VerwaltungRepository repository) Verwaltung(string root = "")
    {
        var factory = Create<A1VerwaltungContext>();
        using (var context = factory.CreateDbContext())
        {
            // Institute 1 is not the default, so any lookup of the default institute must pick
            // institute 2, which carries root.
            context.Instituts.AddRange(Institut(1, false), Institut(2, true, root));
            context.SaveChanges();
        }
        // Both are returned, so tests can change rows through the factory and also call the
        // repository.
        return (factory, new VerwaltungRepository(factory));
    }
}
