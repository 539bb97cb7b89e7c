/*
 * Holds what every registration method of TeilnehmerPrüfungsanmeldung shares: two context
 * factories, a notification helper and the repository. The registration methods open a short-lived
 * Verwaltung context per call and save through it. The protocol factory supplies the extra context
 * that their logged saves are given.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerPrüfungsanmeldung
    {
        /// <summary>
        /// TeilnehmerLZModulAnmelden and TeilnehmerPruefungAnmelden open their working contexts
        /// through this factory. AnmeldungAnPrüfungen builds its own context instead.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
        /// <summary>
        /// A new protocol context from this factory is passed to SaveChangesAsync together with the
        /// Sachbearbeiter, so the booking save also writes its log entry.
        /// </summary>
        private readonly IDbContextFactory<A1_ProtokollContext> a1ProtokollContextFactory;
        private readonly TeilnehmerNotification teilnehmerNotification;
        private readonly VerwaltungRepository a1VerwaltungRepository;

        /// <summary>
        /// All four dependencies are kept as given. The two context factories let every operation
        /// create and dispose a short-lived context.
        /// </summary>
        public TeilnehmerPrüfungsanmeldung(VerwaltungRepository repository, IDbContextFactory<A1VerwaltungContext> contextFactoryVerwaltung, IDbContextFactory<A1_ProtokollContext> contextFactoryProtokoll, TeilnehmerNotification teilnehmerNotification)
        {
            this.a1VerwaltungContextFactory = contextFactoryVerwaltung;
            this.a1ProtokollContextFactory = contextFactoryProtokoll;
            this.teilnehmerNotification = teilnehmerNotification;
            this.a1VerwaltungRepository = repository;
        }
    }
}
