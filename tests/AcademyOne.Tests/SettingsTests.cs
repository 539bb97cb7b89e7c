/*
 * Checks how settings are saved and loaded, where document folders sit, and how text resources are
 * seeded, using the context factory and repository that Db.Verwaltung returns. Each settings round
 * trip is read back through a new VerwaltungRepository or a new context, so the assertions see
 * stored rows rather than objects still held in memory. The folder tests write real files under a
 * root from Db.NewFolder and check where CopyFile puts them. The text tests call SeedTypes before
 * they build a TextRessourceCollection; some build it twice on one context.
 */
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Settings;
using lorvirex.AcademyOne.Models.Core.Texte;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace AcademyOne.Tests;

public class SettingsTests
{
    [Fact]
    public void J01_Repository_loads_default_institut_and_settings_and_saves_a_changed_setting()
    {
        var (factory, _) = Db.Verwaltung();
        using (var context = factory.CreateDbContext())
        {
            // A single stored row typed "System.Int32" with the text "2" must come back as the
            // integer 2 on AnzahlOnlineCampus.
            context.A1Settings.Add(new A1Setting { IDSetting = 1, SettingName = "AnzahlOnlineCampus", SettingDataType = "System.Int32", SettingValue = "2" });
            context.SaveChanges();
        }

        var repository = new VerwaltungRepository(factory);
        // The repository is expected to load an institut with ID 2 even though this test stores
        // none.
        Assert.Equal(2, repository.Institut.INSTITUTID);
        Assert.Equal(2, repository.Settings.AnzahlOnlineCampus);

        repository.Settings.LernblitzBaseUrl = "https://lernblitz.example/";
        // SaveSettings runs twice on purpose: the Assert.Single below proves the second call
        // updates the LernblitzBaseUrl row rather than inserting a duplicate.
        repository.SaveSettings();
        repository.SaveSettings();

        // A second repository on the same factory reads only from the database, so this checks
        // persistence. It also checks that saving did not overwrite the seeded AnzahlOnlineCampus.
        var reloaded = new VerwaltungRepository(factory);
        Assert.Equal("https://lernblitz.example/", reloaded.Settings.LernblitzBaseUrl);
        Assert.Equal(2, reloaded.Settings.AnzahlOnlineCampus);
        using (var context = factory.CreateDbContext())
            Assert.Single(context.A1Settings, s => s.SettingName == "LernblitzBaseUrl");
    }

    /// <summary>
    /// There is one case per stored type: bool, int, double and string. Assert.Equal compares boxed
    /// objects, so the property read back must have the same runtime type as the InlineData value.
    /// </summary>
    [Theory]
    [InlineData(nameof(A1SettingsCollection.UseLernblitzApi), true)]
    [InlineData(nameof(A1SettingsCollection.MinFristAnmeldungKlausur), 3)]
    [InlineData(nameof(A1SettingsCollection.KundenRabatt1), 12.5)]
    [InlineData(nameof(A1SettingsCollection.DOIMailAdresse), "doi@mail.example")]
    public void Settings_of_each_type_survive_save_and_load(string name, object value)
    {
        var (factory, _) = Db.Verwaltung();
        // The property is looked up by name through reflection, so one test body covers every type
        // case. A wrong name would give null here and fail at SetValue.
        var property = typeof(A1SettingsCollection).GetProperty(name);
        var saved = new A1SettingsCollection();
        property.SetValue(saved, value);
        // Saving and loading use separate contexts, so LoadSettings cannot pick up entities still
        // tracked from the save.
        using (var context = factory.CreateDbContext())
            saved.SaveSettings(context);

        var loaded = new A1SettingsCollection();
        using (var context = factory.CreateDbContext())
            loaded.LoadSettings(context);
        Assert.Equal(value, property.GetValue(loaded));
    }

    [Fact]
    public void Settings_keep_their_default_when_the_stored_type_is_unknown()
    {
        var (factory, _) = Db.Verwaltung();
        using (var context = factory.CreateDbContext())
        {
            // The stored type is "System.Int64" while the property is an int, and the assertion
            // expects the value 1 instead of the stored 5. A type name the loader does not match
            // must leave the default untouched rather than throw.
            context.A1Settings.Add(new A1Setting { IDSetting = 1, SettingName = "AnzahlOnlineCampus", SettingDataType = "System.Int64", SettingValue = "5" });
            context.SaveChanges();
        }
        Assert.Equal(1, new VerwaltungRepository(factory).Settings.AnzahlOnlineCampus);
    }

    [Fact]
    public void J02_Folders_lie_under_SVRootFolder_and_CopyFile_puts_a_file_where_GetFile_finds_it()
    {
        var root = Db.NewFolder();
        // Passing root to Db.Verwaltung makes every folder path below resolve under that
        // directory.
        var folders = Db.Verwaltung(root).repository.A1Folders;
        var source = Path.Combine(root, "Leitfaden.pdf");
        File.WriteAllText(source, "Inhalt");

        // Each folder is root combined with a fixed name, for example root plus "Leitfaden" for
        // DokumentPoolTypen.Leitfaden.
        Assert.Equal(Path.Combine(root, "Leitfaden"), folders.Leitfaden);
        Assert.Equal(Path.Combine(root, "Protokolle"), folders.ProtokollFolder);
        folders.CopyFile(source, DokumentPoolTypen.Leitfaden, false);
        // On a hit, GetFile returns true and hands back the file's raw bytes through the out
        // parameter.
        Assert.True(folders.GetFile("Leitfaden.pdf", DokumentPoolTypen.Leitfaden, out var bytes));
        Assert.Equal("Inhalt", System.Text.Encoding.UTF8.GetString(bytes));
        // On a miss, GetFile returns false and also sets the out bytes to null, not to an empty
        // array.
        Assert.False(folders.GetFile("Fehlt.pdf", DokumentPoolTypen.Leitfaden, out bytes));
        Assert.Null(bytes);
    }

    /// <summary>
    /// The folder name does not always equal the enum name: Prüfungsordnung maps to the spelled-out
    /// "Pruefungsordnung", and Dozentenbilder maps to a nested path three levels deep.
    /// </summary>
    [Theory]
    [InlineData(DokumentPoolTypen.Prüfungsordnung, "Pruefungsordnung")]
    [InlineData(DokumentPoolTypen.Dozentenbilder, "Seminar/Dozenten/Grafik")]
    [InlineData(DokumentPoolTypen.Anmeldung, "Anmeldung")]
    public void CopyFile_creates_the_folder_of_each_type(DokumentPoolTypen type, string folder)
    {
        var root = Db.NewFolder();
        var folders = Db.Verwaltung(root).repository.A1Folders;
        var source = Path.Combine(root, "a.txt");
        File.WriteAllText(source, "a");

        folders.CopyFile(source, type, false);
        // The file is found at root plus the relative folder, which shows CopyFile creates missing
        // folders, nested ones included.
        Assert.True(File.Exists(Path.Combine(root, folder, "a.txt")));
        Assert.True(folders.GetFile("a.txt", type, out _));
    }

    [Fact]
    public void CopyFile_refuses_an_existing_target_unless_overwrite_and_a_copy_onto_itself()
    {
        var root = Db.NewFolder();
        var folders = Db.Verwaltung(root).repository.A1Folders;
        var source = Path.Combine(root, "a.txt");
        File.WriteAllText(source, "neu");
        // This first copy creates the Sonstige folder, so the target path below exists before it
        // is overwritten and locked.
        folders.CopyFile(source, DokumentPoolTypen.Sonstige, false);
        var target = Path.Combine(folders.SonstigeDokumente, "a.txt");
        File.WriteAllText(target, "alt");
        // The target gets different content and the read-only flag, so a later successful
        // overwrite is visible and must get past the attribute.
        File.SetAttributes(target, FileAttributes.ReadOnly);

        // If the target exists and overwrite is false, CopyFile throws IOException.
        Assert.Throws<IOException>(() => folders.CopyFile(source, DokumentPoolTypen.Sonstige, false));
        // With overwrite true, the read-only target is replaced, and its text becomes "neu".
        folders.CopyFile(source, DokumentPoolTypen.Sonstige, true);
        Assert.Equal("neu", File.ReadAllText(target));
        // Copying a file onto itself throws ArgumentException even with overwrite set.
        Assert.Throws<ArgumentException>(() => folders.CopyFile(target, DokumentPoolTypen.Sonstige, true));
        // A path with a "." segment still points at the same file and is refused too, so the
        // self-copy check compares normalized paths.
        Assert.Throws<ArgumentException>(() => folders.CopyFile(Path.Combine(folders.SonstigeDokumente, ".", "a.txt"), DokumentPoolTypen.Sonstige, true));
    }

    [Fact]
    public void J03_TextRessourceCollection_seeds_missing_keys_and_reads_them()
    {
        var (factory, repository) = Db.Verwaltung();
        using var context = factory.CreateDbContext();
        // SeedTypes must run before the collection is built.
        SeedTypes(context);

        var texte = new TextRessourceCollection(context, repository);
        // A missing key that gets seeded reads back its own name as its text.
        Assert.Equal("AnwendungsTitel", texte.GetTextRessource("AnwendungsTitel"));
        // "Einsendearbeiten" is expected to read null, just like the unknown key on the next line.
        Assert.Null(texte.GetTextRessource("Einsendearbeiten"));
        Assert.Null(texte.GetTextRessource("Unbekannt"));
        // With the default campus count, no "#2" copies are created.
        Assert.DoesNotContain(texte.TextRessourcen, t => t.Name.EndsWith("#2"));
        // The row count is taken before a second collection is built on the same context. Equal
        // counts show that seeding skips keys already present, so building the collection again
        // adds no rows.
        var count = context.TextRessourcens.Count();
        new TextRessourceCollection(context, repository);
        Assert.Equal(count, context.TextRessourcens.Count());
    }

    [Fact]
    public void TextRessourceCollection_keeps_edited_texts_and_copies_them_for_a_second_campus()
    {
        var (factory, repository) = Db.Verwaltung();
        // The campus count is raised to 2 on the repository before the collection is built, which
        // makes seeding create "#2" copies.
        repository.Settings.AnzahlOnlineCampus = 2;
        using var context = factory.CreateDbContext();
        SeedTypes(context);
        context.TextRessourcens.Add(new TextRessourcen { Name = "Copyright", Text = "© Akademie", Kommentar = "", RessourceTyp = 1 });
        context.SaveChanges();

        var texte = new TextRessourceCollection(context, repository);
        Assert.Equal("© Akademie", texte.GetTextRessource("Copyright"));
        // The campus-2 copy takes the edited text of its base entry, not a freshly seeded default.
        Assert.Equal("© Akademie", texte.GetTextRessource("Copyright#2"));
        Assert.Equal("Leitfaden", texte.GetTextRessource("Leitfaden#2"));
        // A copied entry's comment ends with the campus marker "(Online-Campus 2)".
        Assert.EndsWith("(Online-Campus 2)", context.TextRessourcens.Single(t => t.Name == "Leitfaden#2").Kommentar);
    }

    static void SeedTypes(A1VerwaltungContext context)
    {
        for (var i = 1; i <= 3; i++)
            context.TextRessourceTypes.Add(new TextRessourceType { idTextRessourceType = i, TextRessourceTyp = $"Typ {i}" });
        context.SaveChanges();
    }
}
