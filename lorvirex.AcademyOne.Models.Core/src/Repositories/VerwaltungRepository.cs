/*
 * Reads the default institute and the settings once, in the constructor, through a short-lived
 * context from the factory, and exposes them as properties. SaveSettings opens a new context to
 * write the settings back.
 */
using System.Linq;
using lorvirex.AcademyOne.Models.Core.Settings;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Repositories;

/// <summary>
/// Datenzugriff im Zusammenhang mit der Verwaltung
/// Sammelt und verteilt Daten aus der Datenbank wie z.B. Institut oder Einstellungen
/// </summary>
public class VerwaltungRepository : IVerwaltungRepository
{
    public Institut? Institut { get; }
    public A1Folders? A1Folders { get; }
    public A1SettingsCollection Settings { get; } = new A1SettingsCollection();

    private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;

    public VerwaltungRepository(IDbContextFactory<A1VerwaltungContext> contextFactoryVerwaltung)
    {
        a1VerwaltungContextFactory = contextFactoryVerwaltung;
        using (A1VerwaltungContext contextVerwaltung = a1VerwaltungContextFactory.CreateDbContext())
        {
            // Queries run without change tracking because this context is disposed at the end of
            // the block.
            contextVerwaltung.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // Null if no institute is flagged as default; the first match is taken if several are.
            Institut = contextVerwaltung.Instituts.FirstOrDefault(i => i.IsDefaultInstitut);

            Settings.LoadSettings(contextVerwaltung);
            // Created last, so Institut and Settings are already set when this repository is
            // passed in.
            A1Folders = new A1Folders(this);
        }
    }

    public void SaveSettings()
    {
        using (A1VerwaltungContext contextVerwaltung = a1VerwaltungContextFactory.CreateDbContext())
        {
            Settings.SaveSettings(contextVerwaltung);
        }
    }
}
