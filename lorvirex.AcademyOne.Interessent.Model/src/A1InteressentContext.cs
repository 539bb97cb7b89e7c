/*
 * Maps the entity classes to tables in a SQL Server database through Entity Framework Core and
 * adds an audited save path on top of the change tracker. OnModelCreating sets the mapping: key
 * and constraint names, column names, lengths, database defaults, relationships and delete rules,
 * plus three seeded source rows. SaveChanges(sachbearbeiter, checkPostAdresse) can first recompute
 * the postal-address flag of tracked prospects, then snapshots every added, modified or deleted
 * entry, saves, and turns those snapshots into InteressentProtokoll rows that a second save
 * writes. WriteInteressentProtokollChangesDBContext chooses the prospect for each change and
 * builds the text, and WriteInteressentProtokollChanges queues each row. The SaveChangesAsync
 * overload instead queues log rows the caller has already built and then saves everything that is
 * pending.
 */
using System.Text;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace lorvirex.AcademyOne.Interessent.Model
{
    /// <summary>
    /// Unit of work for the prospect database, and the only place where change-log rows are
    /// produced from tracked changes; the schema itself is defined entirely by the fluent calls in
    /// OnModelCreating.
    /// </summary>
    public class A1InteressentContext : DbContext
    {
        /// <summary>
        /// Marker written as the new value of a log row when the logged entity was deleted, and
        /// used by SaveChangesAsync when an entry has no new values.
        /// </summary>
        public const string DeletedText = "GELÖSCHT";
        /// <summary>
        /// Marker written as the old value of a log row when the logged entity was added, and used
        /// by SaveChangesAsync when an entry has no old values.
        /// </summary>
        public const string NewEntry = "NEU EINTRAG";


        /// <summary>
        /// The class has no OnConfiguring, so the provider and connection come only from these
        /// options, which are typically supplied by dependency injection.
        /// </summary>
        public A1InteressentContext(DbContextOptions<A1InteressentContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// The sets are virtual, so a subclass can replace them; each set name matches its entity
        /// type name, which is why several members read in lower case.
        /// </summary>
        public virtual DbSet<ChangeLog> ChangeLog { get; set; }
        public virtual DbSet<Bereich> Bereich { get; set; }
        public virtual DbSet<Herkunft> Herkunft { get; set; }
        public virtual DbSet<AnschreibenScheduleIntervall> AnschreibenScheduleIntervall { get; set; }
        public virtual DbSet<IndividuelleAnschreiben> IndividuelleAnschreiben { get; set; }
        public virtual DbSet<Institut> Institut { get; set; }
        public virtual DbSet<InteressentSource> InteressentSource { get; set; }
        public virtual DbSet<InteressensTyp> InteressensTyp { get; set; }
        public virtual DbSet<InteressentNotizen> InteressentNotizen { get; set; }
        public virtual DbSet<InteressentProtokoll> InteressentProtokoll { get; set; }
        public virtual DbSet<Kursart> Kursart { get; set; }
        public virtual DbSet<Material> Material { get; set; }
        public virtual DbSet<NotizTyp> NotizTyp { get; set; }
        public virtual DbSet<Prioritaet> Prioritaet { get; set; }
        public virtual DbSet<Studiengang> Studiengang { get; set; }
        public virtual DbSet<Werbeart> Werbeart { get; set; }
        public virtual DbSet<Werbeartdetail> Werbeartdetail { get; set; }
        public virtual DbSet<intDet> intDet { get; set; }
        public virtual DbSet<interessent> interessent { get; set; }
        public virtual DbSet<InteressentAktion> InteressentAktion { get; set; }
        public virtual DbSet<Aktion> Aktion { get; set; }
        public virtual DbSet<AktionAnhang> AktionAnhang { get; set; }
        public virtual DbSet<AktionBaustein> AktionBaustein { get; set; }
        public virtual DbSet<AktionSchedule> AktionSchedule { get; set; }
        public virtual DbSet<AktionScheduleIntervall> AktionScheduleIntervall { get; set; }
        public virtual DbSet<AktionScheduleTyp> AktionScheduleTyp { get; set; }

        /// <summary>
        /// Most HasName calls give the database name of the primary key constraint, and
        /// IsClustered(false) makes that key nonclustered on SQL Server. EF Core leaves a property
        /// with a database default out of the INSERT while it holds its CLR default, so the
        /// HasDefaultValueSql expressions below only take effect in that case.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Aktion>(entity =>
            {
                entity.HasKey(a => a.AktionId)
                    .HasName("Aktion_PK");

                // The foreign key property keeps its spelling AktionSchduleId; renaming it here
                // alone would not match the entity class.
                entity.HasOne(d => d.AktionSchedule)
                    .WithMany(p => p.Aktionen)
                    .HasForeignKey(d => d.AktionSchduleId)
                    .HasConstraintName("FK_Aktion_Schedule");
            });
            modelBuilder.Entity<AktionAnhang>(entity =>
            {
                entity.HasKey(a => a.AktionAnhangId)
                    .HasName("AktionAnhang_PK");

                entity.Property(e => e.Name)
                    .HasMaxLength(255);

                // Deleting an Aktion also deletes its attachments, both through the database
                // constraint and in tracked entities.
                entity.HasOne(d => d.Aktion)
                    .WithMany(p => p.AktionAnhaenge)
                    .HasForeignKey(d => d.AktionId)
                    .HasConstraintName("FK_AktionAnhang_Aktion")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<AktionBaustein>(entity =>
            {
                entity.HasKey(a => a.AktionBausteinId)
                    .HasName("AktionBaustein_PK");

                entity.Property(e => e.Name)
                    .HasMaxLength(255);

                // Building blocks are removed together with their Aktion, the same way attachments
                // are.
                entity.HasOne(d => d.Aktion)
                    .WithMany(p => p.AktionBausteine)
                    .HasForeignKey(d => d.AktionId)
                    .HasConstraintName("FK_AktionBaustein_Aktion")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<AktionSchedule>(entity =>
            {
                entity.HasKey(a => a.AktionScheduleId)
                    .HasName("AktionSchedule_PK");

                // No delete rule is set here, so EF's default for this relationship applies when a
                // schedule type is removed.
                entity.HasOne(d => d.AktionScheduleTyp)
                    .WithMany(p => p.AktionSchedules)
                    .HasForeignKey(d => d.AktionScheduleTypId)
                    .HasConstraintName("FK_AktionSchedule_AktionScheduleTyp");
            });

            modelBuilder.Entity<AktionScheduleTyp>(entity =>
            {
                entity.HasKey(a => a.AktionScheduleTypId)
                    .HasName("AktionScheduleTyp_PK");
            });
            modelBuilder.Entity<AktionScheduleIntervall>(entity =>
            {
                entity.HasKey(a => a.AktionScheduleIntervallId)
                    .HasName("AktionScheduleIntervall_PK");

                // Each interval belongs to one AktionSchedule, which exposes them as
                // AktionScheduleIntervalls.
                entity.HasOne(d => d.AktionSchedule)
                    .WithMany(p => p.AktionScheduleIntervalls)
                    .HasForeignKey(d => d.AktionScheduleId)
                    .HasConstraintName("FK_AktionScheduleIntervall_AktionSchedule");
            });
            modelBuilder.Entity<AnschreibenScheduleIntervall>(entity =>
            {
                // The key is set without a constraint name, so EF's default primary key name is
                // used.
                entity.HasKey(e => e.IntervallId);

            });

            modelBuilder.Entity<Bereich>(entity =>
            {
                // Bereich is keyed by its lower-case id column.
                entity.HasKey(e => e.id)
                    .HasName("aaaaaBereich_PK")
                    .IsClustered(false);

                // Only the first letter template is required; the five further ones may stay
                // empty.
                entity.Property(e => e.Anschreiben)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasComment("Standardanschreiben des Bereiches");

                entity.Property(e => e.Anschreiben2)
                    .HasMaxLength(255)
                    .HasComment("Standardanschreiben des Bereiches");

                entity.Property(e => e.Anschreiben3)
                    .HasMaxLength(255)
                    .HasComment("Standardanschreiben des Bereiches");

                entity.Property(e => e.Anschreiben4)
                    .HasMaxLength(255)
                    .HasComment("Standardanschreiben des Bereiches");

                entity.Property(e => e.Anschreiben5)
                    .HasMaxLength(255)
                    .HasComment("Standardanschreiben des Bereiches");

                entity.Property(e => e.Anschreiben6)
                    .HasMaxLength(255)
                    .HasComment("Standardanschreiben des Bereiches");

                // A C# member cannot share the name of its enclosing class, so the property is
                // Bereich1 and is mapped back to the column Bereich; Herkunft1, Institut1,
                // Kursart1, NotizTyp1, Studiengang1 and Werbeart1 follow the same pattern.
                entity.Property(e => e.Bereich1)
                    .HasColumnName("Bereich")
                    .HasMaxLength(50);

                entity.Property(e => e.Bilddateiname).HasMaxLength(50);

                entity.Property(e => e.InstitutID).HasDefaultValueSql("((0))");

                entity.Property(e => e.Ranking).HasDefaultValueSql("((1))");

                entity.Property(e => e.aktiv)
                    .IsRequired()
                    .HasDefaultValueSql("((1))");

                // The foreign key property is MaterialId while the navigation carries the
                // Navigation suffix, the naming used for most relationships in this model.
                entity.HasOne(d => d.MaterialNavigation)
                    .WithMany(p => p.Bereich)
                    .HasForeignKey(d => d.MaterialId)
                    .HasConstraintName("Bereich_Material");
            });

            modelBuilder.Entity<Herkunft>(entity =>
            {
                entity.HasKey(e => e.HerkunftID)
                    .HasName("aaaaaHerkunft_PK")
                    .IsClustered(false);

                entity.Property(e => e.Herkunft1)
                    .HasColumnName("Herkunft")
                    .HasMaxLength(15);
            });

            modelBuilder.Entity<ChangeLog>(entity =>
            {
                // ChangeLog has no relationship to any other entity; its Released, Version and
                // Beschreibung columns are mandatory.
                entity.HasKey(e => e.Id)
                    .HasName("ChangeLog_PK")
                    .IsClustered(false);

                entity.Property(e => e.Released)
                    .IsRequired();

                entity.Property(e => e.Typ)
                    .HasMaxLength(300);

                entity.Property(e => e.Version)
                    .IsRequired()
                    .HasMaxLength(300);

                entity.Property(e => e.Beschreibung)
                    .IsRequired();
            });
            modelBuilder.Entity<IndividuelleAnschreiben>(entity =>
            {
                // The key is the file id; its database comment says the value is auto-incremented.
                entity.HasKey(e => e.DateiID);

                entity.Property(e => e.DateiID)
                    .HasComment("ID der Datei (AutoIncr.)");

                entity.Property(e => e.DateiPfad)
                    .IsRequired()
                    .HasMaxLength(500)
                    .HasComment("Pfad zur Datei inklusive Dateiname");

                entity.Property(e => e.InstitutID)
                    .HasComment("Institut welches diese Datei benutzt");

                entity.Property(e => e.VorlageName)
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasComment("Name des Vorlagedokumentes");

                // Each template file may point to one Institut, which lists its files in
                // IndividuelleAnschreiben.
                entity.HasOne(d => d.Institut)
                    .WithMany(p => p.IndividuelleAnschreiben)
                    .HasForeignKey(d => d.InstitutID)
                    .HasConstraintName("FK_InstitutID");
            });

            modelBuilder.Entity<Institut>(entity =>
            {
                entity.HasKey(e => e.INSTITUTID)
                    .HasName("aaaaaInstitut_PK")
                    .IsClustered(false);
                
                // New institutes get 10 in AddDaysCRMMailing when the value is left at its CLR
                // default.
                entity.Property(e => e.AddDaysCRMMailing)
                    .HasDefaultValueSql("((10))");

                entity.Property(e => e.Anschreiben)
                    .HasMaxLength(200)
                    .HasComment("Anschreiben für Interessenten");

                entity.Property(e => e.Anschreiben2).HasMaxLength(500);

                entity.Property(e => e.Anschreiben3).HasMaxLength(500);

                entity.Property(e => e.Anschreiben4).HasMaxLength(500);

                entity.Property(e => e.Anschreiben5).HasMaxLength(500);

                entity.Property(e => e.Anschreiben6).HasMaxLength(500);

                entity.Property(e => e.Institut1)
                    .HasColumnName("Institut")
                    .HasMaxLength(200);

                entity.Property(e => e.LBAnschreiben)
                    .HasMaxLength(500)
                    .HasComment("Anschreiben für Studienbeschreibungen");

            });
            modelBuilder.Entity<InteressentSource>(entity =>
            {
                // The source table has a nonclustered primary key, and the name of each source is
                // required with at most 200 characters.
                entity.HasKey(e => e.Id)
                    .HasName("PK_InteressentSource")
                    .IsClustered(false);
                entity.Property(e => e.SourceName)
                    .IsRequired()
                    .HasMaxLength(200);
            });

            // HasData feeds these rows into migrations, which is why each one needs an explicit
            // Id; changing or removing one changes the next migration.
            modelBuilder.Entity<InteressentSource>().HasData(
                    new InteressentSource { Id = 1, SourceName = "Website A" },
                    new InteressentSource { Id = 2, SourceName = "Website B" },
                    new InteressentSource { Id = 3, SourceName = "Website C" }
                );

            modelBuilder.Entity<InteressensTyp>(entity =>
            {
                // No key is configured for InteressensTyp, so EF finds it by naming convention.
                entity.Property(e => e.Bezeichnung)
                    .IsRequired()
                    .HasMaxLength(300);
            });

            modelBuilder.Entity<InteressentNotizen>(entity =>
            {
                entity.HasKey(e => e.NotizId)
                    .HasName("PK_Notizen");

                entity.Property(e => e.Betreff)
                    .IsRequired()
                    .HasMaxLength(500);

                // Datum and Uhrzeit both default to the full current server timestamp, not only to
                // the date or only to the time.
                entity.Property(e => e.Datum)
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.Uhrzeit)
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                // Notes are deleted together with their prospect.
                entity.HasOne(d => d.INT)
                    .WithMany(p => p.InteressentNotizen)
                    .HasForeignKey(d => d.INTID)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_InteressentNotizen_interessent");
                
                // ClientSetNull means EF sets NotizTyp to null only on notes it is tracking when a
                // note type is deleted; the database constraint does not null or delete the notes
                // itself.
                entity.HasOne(d => d.NotizTypNavigation)
                    .WithMany(p => p.InteressentNotizen)
                    .HasForeignKey(d => d.NotizTyp)
                    .HasConstraintName("FK_InteressentNotizen_NotizTyp")
                    .OnDelete(DeleteBehavior.ClientSetNull);

            });

            modelBuilder.Entity<InteressentAktion>(entity =>
            {
                entity.HasKey(e => e.InteressentAktionId)
                    .HasName("PK_InteressentAktion");

                // This link table is removed from both sides: deleting a prospect or an Aktion
                // deletes its InteressentAktion rows.
                entity.HasOne(d => d.Interessent)
                    .WithMany(p => p.InteressentAktions)
                    .HasForeignKey(d => d.INTID)
                    .HasConstraintName("FK_InteressentAktion_interessent")
                    .OnDelete(DeleteBehavior.Cascade);

                entity.HasOne(d => d.Aktion)
                    .WithMany(p => p.InteressentAktions)
                    .HasForeignKey(d => d.AktionId)
                    .HasConstraintName("FK_InteressentAktion_Aktion")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<InteressentProtokoll>(entity =>
            {
                entity.HasKey(e => e.ProtokollId)
                    .HasName("PK_Protokoll")
                    .IsClustered(false);

                // Log rows cascade with their prospect, so deleting a prospect also removes its
                // logged history.
                entity.HasOne(d => d.INT)
                    .WithMany(p => p.InteressentProtokoll)
                    .HasForeignKey(d => d.INTID)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_InteressentProtokoll_Interessent");
            });

            modelBuilder.Entity<Kursart>(entity =>
            {
                entity.HasKey(e => e.id)
                    .HasName("aaaaaKursart_PK")
                    .IsClustered(false);

                entity.Property(e => e.Kursart1)
                    .HasColumnName("Kursart")
                    .HasMaxLength(100);
            });

            modelBuilder.Entity<Material>(entity =>
            {
                // Material has no configured key either, so its key is found by convention;
                // Kurzform and Name are required.
                entity.Property(e => e.Kurzform)
                    .IsRequired()
                    .HasMaxLength(50);

                entity.Property(e => e.Name)
                    .IsRequired()
                    .HasMaxLength(500);

            });

            modelBuilder.Entity<NotizTyp>(entity =>
            {
                // The key column is idNotizTyp, which the notes refer to through their NotizTyp
                // foreign key.
                entity.HasKey(e => e.idNotizTyp);

                 entity.Property(e => e.NotizTyp1)
                    .HasColumnName("NotizTyp")
                    .IsRequired()
                    .HasMaxLength(150);
            });

            modelBuilder.Entity<Prioritaet>(entity =>
            {
                // Prioritaet is keyed by idPrio, which the prospect's Prioritaet column
                // references.
                entity.HasKey(e => e.idPrio);

                entity.Property(e => e.Bezeichnung)
                    .IsRequired()
                    .HasMaxLength(50);
            });

            modelBuilder.Entity<Studiengang>(entity =>
            {
                // Studiengang carries four foreign keys: Bereich, Institut, Material and id.
                entity.HasKey(e => e.STUDGANGID)
                    .HasName("aaaaaStudiengang_PK")
                    .IsClustered(false);

                entity.Property(e => e.Anschreiben).HasMaxLength(400);

                entity.Property(e => e.Institut).HasDefaultValueSql("((0))");


                entity.Property(e => e.Ranking).HasDefaultValueSql("((0))");

                entity.Property(e => e.STUDGANGID_OLD).HasDefaultValueSql("((0))");

                entity.Property(e => e.Studiengang1)
                    .HasColumnName("Studiengang")
                    .HasMaxLength(255);

                entity.Property(e => e.id).HasDefaultValueSql("((0))");

                entity.Property(e => e.online)
                    .IsRequired()
                    .HasDefaultValueSql("((1))");

                entity.HasOne(d => d.BereichNavigation)
                    .WithMany(p => p.Studiengang)
                    .HasForeignKey(d => d.Bereich)
                    .HasConstraintName("Studiengang_FK00");

                // Only the link to Institut cascades, so deleting an institute also deletes its
                // courses of study.
                entity.HasOne(d => d.InstitutNavigation)
                    .WithMany(p => p.Studiengang)
                    .HasForeignKey(d => d.Institut)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("Studiengang_FK01");

                entity.HasOne(d => d.MaterialNavigation)
                    .WithMany(p => p.Studiengang)
                    .HasForeignKey(d => d.Material)
                    .HasConstraintName("Studiengang_Material");

                // The navigation for the id foreign key is idNavigation; its principal entity is
                // set on the entity classes.
                entity.HasOne(d => d.idNavigation)
                    .WithMany(p => p.Studiengang)
                    .HasForeignKey(d => d.id)
                    .HasConstraintName("Studiengang_FK02");
            });

            modelBuilder.Entity<Werbeart>(entity =>
            {
                entity.HasKey(e => e.WerbeID)
                    .HasName("aaaaaWerbeart_PK")
                    .IsClustered(false);

                entity.Property(e => e.Institut).HasDefaultValueSql("((0))");

                entity.Property(e => e.Ranking).HasDefaultValueSql("((0))");

                entity.Property(e => e.Werbeart1)
                    .HasColumnName("Werbeart")
                    .HasMaxLength(50);

                entity.Property(e => e.WerbeartFreiText)
                    .HasComment("Wahr, wenn 3. Spalte der Werbeart angezeigt werden soll");

                // A Werbeart may belong to an Institut; this relationship has no explicit delete
                // rule.
                entity.HasOne(d => d.InstitutNavigation)
                    .WithMany(p => p.Werbeart)
                    .HasForeignKey(d => d.Institut)
                    .HasConstraintName("Werbeart_FK00");
            });

            modelBuilder.Entity<Werbeartdetail>(entity =>
            {
                entity.HasKey(e => e.WerbedetailID)
                    .HasName("aaaaaWerbeartdetail_PK")
                    .IsClustered(false);

                entity.Property(e => e.Ranking).HasDefaultValueSql("((0))");

                entity.Property(e => e.WerbeID).HasDefaultValueSql("((0))");

                entity.Property(e => e.Werbeart).HasMaxLength(80);

                entity.Property(e => e.WerbeartFreiText)
                    .HasComment("Wahr, wenn 3. Spalte der Werbeart angezeigt werden soll; Dieser Wert \"schlägt\" Wert in Werbeart");

                // Details are deleted together with their Werbeart.
                entity.HasOne(d => d.Werbe)
                    .WithMany(p => p.Werbeartdetail)
                    .HasForeignKey(d => d.WerbeID)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_Werbeartdetail_Werbeart");
            });

            modelBuilder.Entity<intDet>(entity =>
            {
                entity.HasKey(e => e.INTDetID)
                    .HasName("aaaaaintDet_PK")
                    .IsClustered(false);

                // AltBrief, Broschuere, Lehrgangsbeschreibung and STUDGANGID default to 0 in the
                // database when left at their CLR default.
                entity.Property(e => e.AltBrief).HasDefaultValueSql("((0))");


                entity.Property(e => e.AltDatum).HasMaxLength(50);

                entity.Property(e => e.BroschDatum).HasColumnType("datetime");

                entity.Property(e => e.Broschuere).HasDefaultValueSql("((0))");

                entity.Property(e => e.LBDatum).HasColumnType("datetime");

                entity.Property(e => e.LBflag).HasMaxLength(2);

                entity.Property(e => e.Lehrgangsbeschreibung).HasDefaultValueSql("((0))");

                entity.Property(e => e.STUDGANGID).HasDefaultValueSql("((0))");

                // Detail rows cascade with their prospect, while the link to Studiengang has no
                // explicit delete rule.
                entity.HasOne(d => d.INT)
                    .WithMany(p => p.intDet)
                    .HasForeignKey(d => d.INTID)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_intDet_interessent");

                entity.HasOne(d => d.STUDGANG)
                    .WithMany(p => p.intDet)
                    .HasForeignKey(d => d.STUDGANGID)
                    .HasConstraintName("FK_intDet_Studiengang");
            });

            modelBuilder.Entity<interessent>(entity =>
            {
                entity.HasKey(e => e.INTID)
                    .HasName("aaaaainteressent_PK")
                    .IsClustered(false);

                entity.Property(e => e.Anrede).HasMaxLength(20);

                entity.Property(e => e.Benutzer).HasMaxLength(150);

                // Style 1 turns the server time into a date-only text and back, so EintDat gets
                // the current day at midnight; style 14 keeps only the time of day, so EintZeit
                // gets that time on the base date of datetime.
                entity.Property(e => e.EintDat)
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(CONVERT([datetime],CONVERT([varchar],getdate(),(1)),(1)))");

                entity.Property(e => e.EintZeit)
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(CONVERT([datetime],CONVERT([varchar],getdate(),(14)),(14)))");

                entity.Property(e => e.Email).HasMaxLength(100);

                entity.Property(e => e.Fax).HasMaxLength(75);

                entity.Property(e => e.Firma).HasMaxLength(200);

                // Gesperrt defaults to 0 in the database, so a new prospect is not blocked for
                // mailings unless set.
                entity.Property(e => e.Gesperrt)
                    .HasDefaultValueSql("((0))")
                    .HasComment("Gibt an, ob der Datensatz für Mailings gesperrt ist.");

                // HasPostAdresse defaults to 1 on insert, and SaveChanges(sachbearbeiter, true)
                // overwrites it from the address fields.
                entity.Property(e => e.HasPostAdresse)
                    .IsRequired()
                    .HasDefaultValueSql("((1))");

                entity.Property(e => e.HerkunftID);

                entity.Property(e => e.Internet2).HasMaxLength(50);

                entity.Property(e => e.Land).HasMaxLength(100);

                entity.Property(e => e.LeadId).HasMaxLength(100);

                entity.Property(e => e.Mobil).HasMaxLength(75);

                entity.Property(e => e.Nachname).HasMaxLength(200);

                entity.Property(e => e.Ort).HasMaxLength(200);

                entity.Property(e => e.Plz).HasMaxLength(20);

                entity.Property(e => e.PrintAnschreiben1).HasColumnType("datetime");

                entity.Property(e => e.PrintAnschreiben2).HasColumnType("datetime");

                entity.Property(e => e.PrintAnschreiben3).HasColumnType("datetime");

                entity.Property(e => e.PrintAnschreiben4).HasColumnType("datetime");

                entity.Property(e => e.PrintAnschreiben5).HasColumnType("datetime");

                entity.Property(e => e.PrintAnschreiben6).HasColumnType("datetime");

                entity.Property(e => e.PrintCRM)
                    .HasColumnType("datetime")
                    .HasComment("Datum des letzten CRM-Mailings");

                // A prospect without an explicit priority gets the Prioritaet row with idPrio 2
                // through this default.
                entity.Property(e => e.Prioritaet)
                    .HasDefaultValueSql("((2))");

                entity.Property(e => e.Strasse).HasMaxLength(200);

                entity.Property(e => e.Student).HasDefaultValueSql("((0))");

                entity.Property(e => e.Tel).HasMaxLength(75);

                entity.Property(e => e.Titel).HasMaxLength(100);

                entity.Property(e => e.Token).HasMaxLength(8);

                entity.Property(e => e.Vorname).HasMaxLength(200);

                entity.Property(e => e.Werbedetail).HasMaxLength(200);

                entity.Property(e => e.coAdresse).HasMaxLength(255);

                entity.HasOne(d => d.Herkunft)
                    .WithMany(p => p.interessent)
                    .HasForeignKey(d => d.HerkunftID)
                    .HasConstraintName("FK_interessent_Herkunft");

                entity.HasOne(d => d.InteressensTyp)
                    .WithMany(p => p.interessent)
                    .HasForeignKey(d => d.InteressensTypId)
                    .HasConstraintName("FK_interessent_InteressensTyp");

                entity.HasOne(d => d.PrioritaetNavigation)
                    .WithMany(p => p.interessent)
                    .HasForeignKey(d => d.Prioritaet)
                    .HasConstraintName("FK_interessent_Prioritaet");

                entity.HasOne(d => d.WerbeartNavigation)
                    .WithMany(p => p.interessent)
                    .HasForeignKey(d => d.Werbeart)
                    .HasConstraintName("FK_interessent_Werbeart");

                // Werbeart and Werbeart2 point to two different tables: Werbeart refers to
                // Werbeart, Werbeart2 to Werbeartdetail.
                entity.HasOne(d => d.Werbeart2Navigation)
                    .WithMany(p => p.interessent)
                    .HasForeignKey(d => d.Werbeart2)
                    .HasConstraintName("FK_interessent_Werbeartdetail");

                // InteressentSourceId refers to the source table seeded above.
                entity.HasOne(d => d.InteressentSourceNavigation)
                    .WithMany(p => p.interessent)
                    .HasForeignKey(d => d.InteressentSourceId)
                    .HasConstraintName("FK_interessent_InteressentSource");

            });
        }
        /// <summary>
        /// Saves pending changes and logs them for the given clerk; the returned count comes from
        /// the first save only, so log rows written afterwards are not counted.
        /// </summary>
        public int SaveChanges(string sachbearbeiter, bool checkPostAdresse)
        {

            int iSaveChanges = 0;
            // This runs before the entries are collected, because ChangeTracker.Entries() detects
            // changes, so a flag changed here makes the prospect Modified and the new value is
            // logged.
            if (checkPostAdresse)
            {
                // Local holds only tracked prospects that are not marked Deleted, so deleted ones
                // keep their stored flag.
                foreach (var item in interessent.Local)
                {
                    // Example: Strasse, Plz, Ort and Land filled, Nachname empty and Firma set
                    // gives true; the same record with Land blank gives false.
                    item.HasPostAdresse =
                        !string.IsNullOrWhiteSpace(item.Strasse) &&
                        !string.IsNullOrWhiteSpace(item.Plz) &&
                        !string.IsNullOrWhiteSpace(item.Ort) &&
                        !string.IsNullOrWhiteSpace(item.Land) &&
                        (!string.IsNullOrWhiteSpace(item.Nachname) || !string.IsNullOrWhiteSpace(item.Firma));
                }
            }

            // Only these three states can produce a log row; Unchanged and Detached entries are
            // dropped here.
            var entries = ChangeTracker
                    .Entries()
                    .Where(s => s.State == EntityState.Deleted || s.State == EntityState.Added || s.State == EntityState.Modified)
                    .ToList();

            List<SaveWithProtokollChanges> protokollChanges = new List<SaveWithProtokollChanges>();
            // The values are cloned because the save below resets original values to current ones
            // and detaches deleted entries, so the differences would be lost. Current values are
            // not read for deletions and original values are not read for additions, so those
            // slots stay null.
            entries.ForEach(x =>
                protokollChanges.Add(new SaveWithProtokollChanges
                {
                    EntityStateBeforeSave = x.State,
                    EntryAfterSave = x,
                    CurrentValuesBeforeSave = x.State != EntityState.Deleted ? x.CurrentValues.Clone() : null,
                    OriginalValuesBeforeSave = x.State != EntityState.Added ? x.OriginalValues.Clone() : null,
                })
             );

            // After this call added entities carry any keys the database generated, which the log
            // step reads from EntryAfterSave.
            iSaveChanges = base.SaveChanges();

            try
            {
                // Log rows are built only after the first save succeeded; if that save throws,
                // nothing is logged and the exception reaches the caller.
                WriteInteressentProtokollChangesDBContext(protokollChanges, sachbearbeiter);

                // This resolves to the parameterless DbContext overload, so the log rows are not
                // logged themselves and the address flag is not recomputed.
                SaveChanges();
            }
            catch
            {
                // The data from the first save is already committed, so a logging failure is
                // swallowed; the log rows still marked Added are detached so that a later save
                // does not retry them.
                foreach (var pending in ChangeTracker.Entries<InteressentProtokoll>().Where(e => e.State == EntityState.Added).ToList())
                {
                    pending.State = EntityState.Detached;
                }
            }

            return iSaveChanges;

        }
        /// <summary>
        /// Builds one log entry per snapshot that can be tied to a prospect, using the old values
        /// and the new values, and hands it to WriteInteressentProtokollChanges; nothing is saved
        /// here.
        /// </summary>
        private void WriteInteressentProtokollChangesDBContext(List<SaveWithProtokollChanges> changes, string sachbearbeiter)
        {
            // A log row for a prospect deleted in the same save would have no prospect to refer to.
            var deletedIntIds = changes
                .Where(c => c.EntityStateBeforeSave == EntityState.Deleted && c.EntryAfterSave.Entity is interessent)
                .Select(c => ((interessent)c.EntryAfterSave.Entity).INTID)
                .ToHashSet();

            // studiengang and intid are reset for each change, so a value from the previous entity
            // never carries over.
            foreach (var item in changes)
            {
                string studiengang = string.Empty;
                int intid = 0;
                // Only prospects, notes and detail rows are tied to a prospect; any other entity
                // type leaves intid at 0 and is not logged.
                switch (item.EntryAfterSave.Entity.GetType().Name)
                {
                    case nameof(interessent):
                        // The key is read from the entity after the save, so an added prospect is
                        // logged under the key the database assigned.
                        intid = ((interessent)item.EntryAfterSave.Entity).INTID;
                        break;
                    case nameof(InteressentNotizen):
                        // A note or detail row without a prospect yields 0 and is skipped.
                        intid = ((InteressentNotizen)item.EntryAfterSave.Entity).INTID ?? 0;
                        break;
                    case nameof(intDet):
                        intid = ((intDet)item.EntryAfterSave.Entity).INTID ?? 0;
                        // The course name adds one database query for each changed detail row.
                        var stdgangid = ((intDet)item.EntryAfterSave.Entity).STUDGANGID;
                        if(stdgangid != null)
                        {
                            try
                            {
                                // If no course matches, the text is just the label with an empty
                                // name, which still counts as non-blank; a failing query leaves
                                // studiengang empty and the entry is logged without it.
                                studiengang = "Studiengang: " + (Studiengang.Where(s => s.STUDGANGID == stdgangid).Select(s => s.Studiengang1).FirstOrDefault() ?? string.Empty);
                            }
                            catch
                            {
                            }
                        }
                        break;
                }

                if (intid != 0 && !deletedIntIds.Contains(intid))
                {
                    switch (item.EntityStateBeforeSave)
                    {
                        case EntityState.Detached:
                            break;
                        case EntityState.Unchanged:
                            break;
                        case EntityState.Added:
                            // Example: an added note with INTID 5, Betreff "Anruf" and NotizTyp
                            // null gives lines such as "INTID: 5" and "Betreff: Anruf"; null
                            // properties are left out, and the old side is the NewEntry marker.
                            StringBuilder currentValues = new StringBuilder();

                            foreach (var p in item.CurrentValuesBeforeSave.Properties)
                            {
                                var value = item.CurrentValuesBeforeSave.GetValue<object>(p);

                                if (value is not null)
                                {
                                    currentValues.Append(p.Name);
                                    currentValues.Append(": ");
                                    currentValues.Append(value.ToString());
                                    currentValues.Append($" {Environment.NewLine}");
                                }
                            }

                            if (!string.IsNullOrWhiteSpace(studiengang))
                            {
                                currentValues.Append(studiengang);
                                currentValues.Append($" {Environment.NewLine}");
                            }

                            WriteInteressentProtokollChanges(sachbearbeiter, NewEntry, currentValues.ToString(), intid);

                            break;
                        case EntityState.Deleted:
                            // A deletion lists the values that were stored before it, and
                            // DeletedText becomes the new side.
                            StringBuilder originalValues = new StringBuilder();
                            foreach (var p in item.OriginalValuesBeforeSave.Properties)
                            {
                                var value = item.OriginalValuesBeforeSave.GetValue<object>(p);

                                if (value is not null)
                                {
                                    originalValues.Append(p.Name);
                                    originalValues.Append(": ");
                                    originalValues.Append(value.ToString());
                                    originalValues.Append($" {Environment.NewLine}");
                                }
                            }

                            if (!string.IsNullOrWhiteSpace(studiengang))
                            {
                                originalValues.Append(studiengang);
                                originalValues.Append($" {Environment.NewLine}");
                            }

                            WriteInteressentProtokollChanges(sachbearbeiter, originalValues.ToString(), DeletedText, intid);
                            break;
                        case EntityState.Modified:
                            StringBuilder currentValModifiy = new StringBuilder();
                            StringBuilder originalValModify = new StringBuilder();

                            // Values are compared as text, with null counted as an empty string,
                            // so null and "" count as equal. Example: Ort changing from "Köln" to
                            // "Bonn" gives old "Ort: Köln" and new "Ort: Bonn", and unchanged
                            // properties do not appear.
                            foreach (var p in item.EntryAfterSave.CurrentValues.Properties)
                            {
                                var currentValue = item.CurrentValuesBeforeSave.GetValue<object>(p);
                                var originalValue = item.OriginalValuesBeforeSave.GetValue<object>(p);

                                if ((currentValue ?? "").ToString() != (originalValue ?? "").ToString())
                                {
                                    currentValModifiy.Append(p.Name);
                                    currentValModifiy.Append(": ");
                                    currentValModifiy.Append((currentValue ?? "").ToString());
                                    currentValModifiy.Append($" {Environment.NewLine}");

                                    originalValModify.Append(p.Name);
                                    originalValModify.Append(": ");
                                    originalValModify.Append((originalValue ?? "").ToString());
                                    originalValModify.Append($" {Environment.NewLine}");
                                }
                            }

                            // The course line goes only into the new side; if no property
                            // differed, the old side stays empty and no row is written.
                            if (!string.IsNullOrWhiteSpace(studiengang))
                            {
                                currentValModifiy.Append(studiengang);
                                currentValModifiy.Append($" {Environment.NewLine}");
                            }

                            // Arguments go in the order old values, then new values, matching
                            // WertVorher and WertNachher.
                            WriteInteressentProtokollChanges(sachbearbeiter, originalValModify.ToString(), currentValModifiy.ToString(), intid);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Queues one log row for the prospect; it only adds the row to the set, so the caller must
        /// save afterwards.
        /// </summary>
        public void WriteInteressentProtokollChanges(string sachbearbeiter, string? oldValue, string? newValue, int intid)
        {
            // A row needs both sides, so a modification whose values all compare equal produces
            // nothing.
            if (!string.IsNullOrWhiteSpace(oldValue) && !string.IsNullOrWhiteSpace(newValue))
            {
                // Only trailing line-break characters are removed; the space written before each
                // line break stays, so "Ort: Bonn " keeps its final space.
                string oldVal = oldValue.TrimEnd(Environment.NewLine.ToCharArray());
                string newVal = newValue.TrimEnd(Environment.NewLine.ToCharArray());


                // EintragDatum uses the local time of the machine running the code, not the
                // database server time.
                var protokollEintrag =
                    new InteressentProtokoll
                    {
                        INTID = intid,
                        Sachbearbeiter = sachbearbeiter,
                        EintragDatum = DateTime.Now,
                        WertVorher = oldVal,
                        WertNachher = newVal,
                    };

                InteressentProtokoll.Add(protokollEintrag);
            }
        }

        /// <summary>
        /// Writes log rows the caller has already prepared, without snapshots or the address check.
        /// </summary>
        public async Task<int> SaveChangesAsync(List<(int interessentId, DateTime protokollDate, string sachbarbeiter, string oldValues, string newValues)> protokollEintraege)
        {
            // A missing new value is read as a deletion and a missing old value as an addition,
            // the same markers the automatic log uses.
            protokollEintraege.ForEach(eintrag =>
                InteressentProtokoll.Add(new InteressentProtokoll
                {
                    INTID = eintrag.interessentId,
                    EintragDatum = eintrag.protokollDate,
                    Sachbearbeiter = eintrag.sachbarbeiter,
                    WertNachher = eintrag.newValues ?? DeletedText,
                    WertVorher = eintrag.oldValues ?? NewEntry
                }));

            // The base SaveChangesAsync saves every pending change in the context, not only these
            // log rows, and its count includes all of them.
            var resultTask = await SaveChangesAsync();

            return resultTask;
        }
    }
}
