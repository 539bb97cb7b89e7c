/*
 * Builds the participant services for tests the way a host would wire them, over one given
 * administration factory and repository. The protocol, document and survey factories are created
 * new for each instance, with foreign keys off. Notification, Lernziele and Pruefungsanmeldung are
 * built once in the constructor and shared by every TeilnehmerService and TeilnehmerRuhezeit that
 * the two factory methods return.
 */
using AcademyOne.Stubs;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Lernblitz;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Module;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Veranstaltung;
using lorvirex.AcademyOne.DomainLayer.Core.Common;
using lorvirex.AcademyOne.Forum.Model;
using lorvirex.AcademyOne.Models.Core.Dokumente;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;

namespace AcademyOne.Tests;

/// <summary>
/// The participant services built as a host would build them, over one administration database. The other
/// databases are new, foreign keys off, so a test only adds the rows its query joins through.
/// </summary>
sealed class Services
{
    public readonly SqliteContextFactory<A1VerwaltungContext> Verwaltung;
    /// <summary>
    /// Field initializers run before the constructor body, so these factories already exist when
    /// Lernziele and Pruefungsanmeldung receive them.
    /// </summary>
    public readonly SqliteContextFactory<A1_ProtokollContext> Protokoll = Db.Create<A1_ProtokollContext>(foreignKeys: false);
    public readonly SqliteContextFactory<A1DokumenteContext> Dokumente = Db.Create<A1DokumenteContext>(foreignKeys: false);
    public readonly SqliteContextFactory<A1NSurveyContext> NSurvey = Db.Create<A1NSurveyContext>(foreignKeys: false);
    public readonly VerwaltungRepository Repository;
    public readonly TeilnehmerNotification Notification;
    public readonly TeilnehmerLernziele Lernziele;
    public readonly TeilnehmerPrüfungsanmeldung Pruefungsanmeldung;

    public Services(SqliteContextFactory<A1VerwaltungContext> verwaltung, VerwaltungRepository repository)
    {
        (Verwaltung, Repository) = (verwaltung, repository);
        // The forum database is created here and reached only through Notification.
        Notification = new TeilnehmerNotification(verwaltung, Db.Create<A1ForumContext>(foreignKeys: false), repository);
        // Lernziele gets its own VeranstaltungService; Teilnehmer() builds another one on each
        // call.
        Lernziele = new TeilnehmerLernziele(repository, verwaltung, Dokumente, new EncryptionService("12345678"), new TeilnehmerProctorio(verwaltung),
            new TeilnehmerZahlungsverlauf(verwaltung, repository), new VeranstaltungService(repository, verwaltung));
        Pruefungsanmeldung = new TeilnehmerPrüfungsanmeldung(repository, verwaltung, Protokoll, Notification);
    }

    /// <summary>
    /// Each call returns a new TeilnehmerService that shares this instance's databases and
    /// services.
    /// </summary>
    public TeilnehmerService Teilnehmer() => new(Repository, Verwaltung, Protokoll, new VeranstaltungService(Repository, Verwaltung),
        new ModulService(Verwaltung, Repository, new LernblitzManager(Repository)), Lernziele, Notification, new EncryptionService("12345678"), NSurvey);

    public TeilnehmerRuhezeit Ruhezeit() => new(Repository, Verwaltung, Protokoll, Pruefungsanmeldung);
}
