using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace lorvirex.AcademyOne.Interessent.Model.Migrations
{
    [DbContext(typeof(A1InteressentContext))]
    [Migration("20201216121857_Protokoll")]
    partial class Protokoll
    {
        /// <summary>
        /// Describes the full target model after this migration. EF Core compares the next model
        /// change against it, so it must match what the database really looks like.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // 128 is the SQL Server limit on identifier length. Identity columns start at 1 and
            // step by 1 unless an entity says otherwise.
            modelBuilder
                .UseIdentityColumns()
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("ProductVersion", "5.0.1");

            // Subject areas. Courses reference them through Studiengang.Bereich.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Bereich", b =>
                {
                    b.Property<int>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    // Only the first standard letter is required. Letters 2 to 6 may be NULL.
                    b.Property<string>("Anschreiben")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)")
                        .HasComment("Standardanschreiben des Bereiches");

                    b.Property<string>("Anschreiben2")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)")
                        .HasComment("Standardanschreiben des Bereiches");

                    b.Property<string>("Anschreiben3")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)")
                        .HasComment("Standardanschreiben des Bereiches");

                    b.Property<string>("Anschreiben4")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)")
                        .HasComment("Standardanschreiben des Bereiches");

                    b.Property<string>("Anschreiben5")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)")
                        .HasComment("Standardanschreiben des Bereiches");

                    b.Property<string>("Anschreiben6")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)")
                        .HasComment("Standardanschreiben des Bereiches");

                    b.Property<string>("Bereich1")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("Bereich");

                    b.Property<string>("Bilddateiname")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    // Nullable, but the database fills in 0 when an insert leaves it out.
                    // ValueGeneratedOnAdd makes EF read that value back after the insert.
                    b.Property<int?>("InstitutID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<bool?>("NichtPriorisiert")
                        .HasColumnType("bit");

                    // New areas get rank 1 unless a rank is given.
                    b.Property<int>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((1))");

                    // The CLR type is nullable while the column is required. The database default
                    // of 1 is used when EF sends no value, so new areas start active.
                    b.Property<bool?>("aktiv")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((1))");

                    // The non-clustered key and the "aaaaa" key names must stay as they are, or
                    // the next migration will try to rename the keys.
                    b.HasKey("id")
                        .IsClustered(false)
                        .HasName("aaaaaBereich_PK");

                    b.ToTable("Bereich");
                });

            // Origins of prospects. A prospect points to one through HerkunftID.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Herkunft", b =>
                {
                    b.Property<int>("HerkunftID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    // Mapped to the column "Herkunft" because the property cannot share the class
                    // name. The same pattern applies to the other "…1" properties.
                    b.Property<string>("Herkunft1")
                        .HasMaxLength(15)
                        .HasColumnType("nvarchar(15)")
                        .HasColumnName("Herkunft");

                    b.Property<bool>("gesperrt")
                        .HasColumnType("bit");

                    b.HasKey("HerkunftID")
                        .IsClustered(false)
                        .HasName("aaaaaHerkunft_PK");

                    b.ToTable("Herkunft");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.IndividuelleAnschreiben", b =>
                {
                    // Custom letter templates per institute. Deleting an institute deletes its
                    // templates.
                    b.Property<int>("DateiID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasComment("ID der Datei (AutoIncr.)")
                        .UseIdentityColumn(1L, 1);

                    b.Property<string>("DateiPfad")
                        .IsRequired()
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)")
                        .HasComment("Pfad zur Datei inklusive Dateiname");

                    // Required foreign key. Every template belongs to exactly one institute.
                    b.Property<int>("InstitutID")
                        .HasColumnType("int")
                        .HasComment("Institut welches diese Datei benutzt");

                    b.Property<string>("VorlageName")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("nvarchar(150)")
                        .HasComment("Name des Vorlagedokumentes");

                    b.HasKey("DateiID");

                    // Supports lookups by institute and the cascading delete.
                    b.HasIndex("InstitutID");

                    b.ToTable("IndividuelleAnschreiben");
                });

            // Institutes. Courses, advertising types and custom letters refer to one.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Institut", b =>
                {
                    b.Property<int>("INSTITUTID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    // Day offsets for the follow-up letters 2 to 6. They are non-nullable ints, so
                    // the database default is 0 when no value is given.
                    b.Property<int>("AddDaysAnschreiben2")
                        .HasColumnType("int");

                    b.Property<int>("AddDaysAnschreiben3")
                        .HasColumnType("int");

                    b.Property<int>("AddDaysAnschreiben4")
                        .HasColumnType("int");

                    b.Property<int>("AddDaysAnschreiben5")
                        .HasColumnType("int");

                    b.Property<int>("AddDaysAnschreiben6")
                        .HasColumnType("int");

                    // A new institute gets 10 days unless one is set.
                    b.Property<int>("AddDaysCRMMailing")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((10))");

                    b.Property<string>("Anschreiben")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)")
                        .HasComment("Anschreiben für Interessenten");

                    b.Property<string>("Anschreiben2")
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)");

                    b.Property<string>("Anschreiben3")
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)");

                    b.Property<string>("Anschreiben4")
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)");

                    b.Property<string>("Anschreiben5")
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)");

                    b.Property<string>("Anschreiben6")
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)");

                    b.Property<string>("Institut1")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)")
                        .HasColumnName("Institut");

                    b.Property<bool?>("IsErinnerung1Etikett")
                        .HasColumnType("bit");

                    b.Property<bool?>("IsErinnerung2Etikett")
                        .HasColumnType("bit");

                    b.Property<bool?>("IsErinnerung3Etikett")
                        .HasColumnType("bit");

                    b.Property<bool?>("IsErinnerung4Etikett")
                        .HasColumnType("bit");

                    b.Property<bool?>("IsErinnerung5Etikett")
                        .HasColumnType("bit");

                    b.Property<string>("LBAnschreiben")
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)")
                        .HasComment("Anschreiben für Studienbeschreibungen");

                    // Switches for using follow-up letters 2 to 6. Each goes with the AddDays
                    // offset of the same number.
                    b.Property<bool>("UseAnschreiben2")
                        .HasColumnType("bit");

                    b.Property<bool>("UseAnschreiben3")
                        .HasColumnType("bit");

                    b.Property<bool>("UseAnschreiben4")
                        .HasColumnType("bit");

                    b.Property<bool>("UseAnschreiben5")
                        .HasColumnType("bit");

                    b.Property<bool>("UseAnschreiben6")
                        .HasColumnType("bit");

                    b.HasKey("INSTITUTID")
                        .IsClustered(false)
                        .HasName("aaaaaInstitut_PK");

                    b.ToTable("Institut");
                });

            // Types of interest. Prospects reference them through InteressensTypId.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressensTyp", b =>
                {
                    b.Property<int>("InteressensTypId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<string>("Beschreibung")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasMaxLength(300)
                        .HasColumnType("nvarchar(300)");

                    // This key has no explicit name, so EF uses its conventional name.
                    b.HasKey("InteressensTypId");

                    b.ToTable("InteressensTyp");
                });

            // Notes on a prospect. Each note needs a note type, while the prospect link is
            // optional.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentNotizen", b =>
                {
                    b.Property<int>("NotizId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<string>("Betreff")
                        .IsRequired()
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)");

                    // Date and time are kept in two datetime columns. Both default to the current
                    // server time when an insert leaves them out.
                    b.Property<DateTime>("Datum")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(getdate())");

                    b.Property<int?>("INTID")
                        .HasColumnType("int");

                    // Note text is stored as raw bytes, so its encoding is set by the code that
                    // writes and reads it.
                    b.Property<byte[]>("NotizText")
                        .HasColumnType("varbinary(max)");

                    b.Property<int>("NotizTyp")
                        .HasColumnType("int");

                    b.Property<bool>("OutlookTaskCreated")
                        .HasColumnType("bit");

                    b.Property<DateTime>("Uhrzeit")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(getdate())");

                    b.Property<bool>("abgeschlossen")
                        .HasColumnType("bit");

                    // Keeps the name PK_Notizen, which differs from the table name.
                    b.HasKey("NotizId")
                        .HasName("PK_Notizen");

                    // Indexes for the foreign keys to prospect and note type.
                    b.HasIndex("INTID");

                    b.HasIndex("NotizTyp");

                    b.ToTable("InteressentNotizen");
                });

            // The change log added by this migration. It must match the columns, the key name
            // PK_Protokoll and the index created in Up.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentProtokoll", b =>
                {
                    b.Property<int>("ProtokollId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    // datetime2, unlike the older datetime columns of this schema, so values keep
                    // full precision.
                    b.Property<DateTime>("EintragDatum")
                        .HasColumnType("datetime2");

                    b.Property<int>("INTID")
                        .HasColumnType("int");

                    b.Property<string>("Sachbearbeiter")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("WertNachher")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("WertVorher")
                        .HasColumnType("nvarchar(max)");

                    // Non-clustered, as created in Up.
                    b.HasKey("ProtokollId")
                        .IsClustered(false)
                        .HasName("PK_Protokoll");

                    b.HasIndex("INTID");

                    b.ToTable("InteressentProtokoll");
                });

            // Channels a prospect came in through. The rows below are seeded data.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentSource", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<string>("SourceName")
                        .IsRequired()
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.HasKey("Id")
                        .IsClustered(false)
                        .HasName("PK_InteressentSource");

                    b.ToTable("InteressentSource");

                    // Seed data with fixed ids 1 to 3. Changing or removing these entries makes
                    // the next migration update or delete the rows, and prospects may reference
                    // those ids.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            SourceName = "Website A"
                        },
                        new
                        {
                            Id = 2,
                            SourceName = "Website B"
                        },
                        new
                        {
                            Id = 3,
                            SourceName = "Website C"
                        });
                });

            // Course types. Studiengang.id refers to this table, not to a course id.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Kursart", b =>
                {
                    b.Property<int>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<string>("Kursart1")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)")
                        .HasColumnName("Kursart");

                    b.HasKey("id")
                        .IsClustered(false)
                        .HasName("aaaaaKursart_PK");

                    b.ToTable("Kursart");
                });

            // Materials that courses can reference through Studiengang.Material.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Material", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<bool>("Aktiv")
                        .HasColumnType("bit");

                    b.Property<string>("Kurzform")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)");

                    b.HasKey("Id");

                    b.ToTable("Material");
                });

            // Note categories. A note must have one, and no delete behavior is set for this link.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.NotizTyp", b =>
                {
                    b.Property<int>("idNotizTyp")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<string>("NotizTyp1")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("nvarchar(150)")
                        .HasColumnName("NotizTyp");

                    b.HasKey("idNotizTyp");

                    b.ToTable("NotizTyp");
                });

            // Priorities of prospects. New prospects default to priority id 2, which must exist.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Prioritaet", b =>
                {
                    b.Property<int>("idPrio")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    // Sales chance per priority. It may be NULL.
                    b.Property<int?>("Verkaufschance")
                        .HasColumnType("int");

                    b.HasKey("idPrio");

                    b.ToTable("Prioritaet");
                });

            // Courses. The key is STUDGANGID. STUDGANGID_OLD and id are separate columns, and id
            // links to Kursart.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Studiengang", b =>
                {
                    b.Property<int>("STUDGANGID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<string>("Anschreiben")
                        .HasMaxLength(400)
                        .HasColumnType("nvarchar(400)");

                    b.Property<int?>("Bereich")
                        .HasColumnType("int");

                    b.Property<int?>("Fakultaet")
                        .HasColumnType("int");

                    // Defaults to 0 although it is a foreign key to Institut. A row saved without
                    // a value only satisfies the constraint if an institute with id 0 exists.
                    b.Property<int?>("Institut")
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<bool>("Kursbeschreibung")
                        .HasColumnType("bit");

                    b.Property<int?>("Material")
                        .HasColumnType("int");

                    b.Property<bool?>("NichtPriorisiert")
                        .HasColumnType("bit");

                    // New courses get rank 0 unless a rank is given.
                    b.Property<int?>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    // Nullable with default 0 since this migration.
                    b.Property<int?>("STUDGANGID_OLD")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<string>("Studiengang1")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)")
                        .HasColumnName("Studiengang");

                    b.Property<bool>("aktiv")
                        .HasColumnType("bit");

                    // Foreign key to Kursart with default 0. The same rule applies as for
                    // Institut: id 0 must exist when no value is given.
                    b.Property<int?>("id")
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    // The CLR type is nullable while the column is required. A new course is
                    // online by default.
                    b.Property<bool?>("online")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((1))");

                    b.HasKey("STUDGANGID")
                        .IsClustered(false)
                        .HasName("aaaaaStudiengang_PK");

                    // One index per foreign key of this table.
                    b.HasIndex("Bereich");

                    b.HasIndex("Institut");

                    b.HasIndex("Material");

                    b.HasIndex("id");

                    b.ToTable("Studiengang");
                });

            // Advertising types per institute. Their details are in Werbeartdetail.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
                {
                    b.Property<int>("WerbeID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<bool?>("AffiliateLead")
                        .HasColumnType("bit");

                    // Foreign key to Institut with default 0.
                    b.Property<int?>("Institut")
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    // Stored as smallint, so the rank must fit in −32768 to 32767.
                    b.Property<short?>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValueSql("((0))");

                    b.Property<string>("Werbeart1")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("Werbeart");

                    // Shows whether the third column of the advertising type is shown. A value set
                    // on the detail overrides this one.
                    b.Property<bool>("WerbeartFreiText")
                        .HasColumnType("bit")
                        .HasComment("Wahr, wenn 3. Spalte der Werbeart angezeigt werden soll");

                    b.Property<bool>("aktiv")
                        .HasColumnType("bit");

                    b.HasKey("WerbeID")
                        .IsClustered(false)
                        .HasName("aaaaaWerbeart_PK");

                    b.HasIndex("Institut");

                    b.ToTable("Werbeart");
                });

            // Details of an advertising type. Deleting the type deletes its details.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    b.Property<int>("WerbedetailID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<bool?>("AffiliateLead")
                        .HasColumnType("bit");

                    b.Property<short?>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValueSql("((0))");

                    // Foreign key to Werbeart. It defaults to 0 when no value is given.
                    b.Property<int?>("WerbeID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<string>("Werbeart")
                        .HasMaxLength(80)
                        .HasColumnType("nvarchar(80)");

                    // This flag overrides the one on Werbeart for prospects using this detail.
                    b.Property<bool>("WerbeartFreiText")
                        .HasColumnType("bit")
                        .HasComment("Wahr, wenn 3. Spalte der Werbeart angezeigt werden soll; Dieser Wert \"schlägt\" Wert in Werbeart");

                    b.Property<bool>("aktuell")
                        .HasColumnType("bit");

                    b.Property<bool>("online")
                        .HasColumnType("bit");

                    b.HasKey("WerbedetailID")
                        .IsClustered(false)
                        .HasName("aaaaaWerbeartdetail_PK");

                    b.HasIndex("WerbeID");

                    b.ToTable("Werbeartdetail");
                });

            // Link between a prospect and a course, with mailing flags. Deleting a prospect
            // removes its rows here, while deleting a course is not cascaded.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.intDet", b =>
                {
                    b.Property<int>("INTDetID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<bool?>("AltBrief")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))");

                    // A date held as text up to 50 characters. It is not checked as a date by the
                    // database.
                    b.Property<string>("AltDatum")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    b.Property<DateTime?>("BroschDatum")
                        .HasColumnType("datetime");

                    b.Property<bool?>("Broschuere")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))");

                    b.Property<int?>("INTID")
                        .HasColumnType("int");

                    b.Property<DateTime?>("LBDatum")
                        .HasColumnType("datetime");

                    // At most 2 characters.
                    b.Property<string>("LBflag")
                        .HasMaxLength(2)
                        .HasColumnType("nvarchar(2)");

                    b.Property<bool?>("Lehrgangsbeschreibung")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))");

                    // Course link defaulting to 0. Course id 0 must exist for a row saved without
                    // a value.
                    b.Property<int?>("STUDGANGID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.HasKey("INTDetID")
                        .IsClustered(false)
                        .HasName("aaaaaintDet_PK");

                    b.HasIndex("INTID");

                    b.HasIndex("STUDGANGID");

                    b.ToTable("intDet");
                });

            // The prospect itself. Notes, course links and the change log hang off INTID.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    b.Property<int>("INTID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    // Mixes datetime2 and older datetime columns. Values moved between them lose
                    // precision on the datetime side.
                    b.Property<DateTime?>("Aktualisiert")
                        .HasColumnType("datetime2");

                    b.Property<string>("Anrede")
                        .HasMaxLength(20)
                        .HasColumnType("nvarchar(20)");

                    b.Property<string>("Bemerkung")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Benutzer")
                        .HasMaxLength(150)
                        .HasColumnType("nvarchar(150)");

                    b.Property<int?>("BenutzerId")
                        .HasColumnType("int");

                    b.Property<bool?>("DoubleOptIn")
                        .HasColumnType("bit");

                    b.Property<DateTime?>("DoubleOptInDatum")
                        .HasColumnType("datetime2");

                    b.Property<DateTime?>("DoubleOptInErinnerung")
                        .HasColumnType("datetime2");

                    b.Property<bool?>("DoubleOptInExtern")
                        .HasColumnType("bit");

                    b.Property<Guid?>("DoubleOptInKey")
                        .HasColumnType("uniqueidentifier");

                    b.Property<DateTime?>("DoubleOptInVersandDatum")
                        .HasColumnType("datetime2");

                    b.Property<int?>("Doublette")
                        .HasColumnType("int");

                    // Default keeps only the date part of the insert time: style 1 turns getdate()
                    // into mm/dd/yy text and back, so the time becomes midnight.
                    b.Property<DateTime?>("EintDat")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(CONVERT([datetime],CONVERT([varchar],getdate(),(1)),(1)))");

                    // Default keeps only the time of the insert: style 14 turns getdate() into
                    // hh:mi:ss:mmm text and back, so the date becomes the datetime base date.
                    b.Property<DateTime?>("EintZeit")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(CONVERT([datetime],CONVERT([varchar],getdate(),(14)),(14)))");

                    b.Property<string>("Email")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<bool?>("ErstInteressePerEmail")
                        .HasColumnType("bit");

                    b.Property<string>("Fax")
                        .HasMaxLength(75)
                        .HasColumnType("nvarchar(75)");

                    b.Property<string>("Firma")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.Property<bool?>("FreigabeInformationenPerMail")
                        .HasColumnType("bit");

                    // Blocks the record from mailings. It defaults to not blocked.
                    b.Property<bool?>("Gesperrt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))")
                        .HasComment("Gibt an, ob der Datensatz für Mailings gesperrt ist.");

                    // The CLR type is nullable while the column is required. The default is that a
                    // postal address exists.
                    b.Property<bool?>("HasPostAdresse")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((1))");

                    // Origin defaults to 0, so a Herkunft row with id 0 is needed when none is
                    // given.
                    b.Property<int?>("HerkunftID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<int?>("InteressensTypId")
                        .HasColumnType("int");

                    b.Property<int?>("InteressentSourceId")
                        .HasColumnType("int");

                    b.Property<string>("Internet2")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    b.Property<bool>("IsAZVW")
                        .HasColumnType("bit");

                    b.Property<bool?>("IsAnonymisiert")
                        .HasColumnType("bit");

                    b.Property<bool>("IsKunde")
                        .HasColumnType("bit");

                    b.Property<bool>("IsTeilnehmerInformiert")
                        .HasColumnType("bit");

                    b.Property<bool>("IsVoraussetzungErfuellt")
                        .HasColumnType("bit");

                    b.Property<string>("Land")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("LeadId")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("Mobil")
                        .HasMaxLength(75)
                        .HasColumnType("nvarchar(75)");

                    b.Property<bool>("MultiBereich")
                        .HasColumnType("bit");

                    b.Property<string>("Nachname")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.Property<int?>("Organisation")
                        .HasColumnType("int");

                    b.Property<string>("Ort")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.Property<string>("Plz")
                        .HasMaxLength(20)
                        .HasColumnType("nvarchar(20)");

                    b.Property<bool?>("PostversandGesperrt")
                        .HasColumnType("bit");

                    b.Property<DateTime?>("PrintAnschreiben1")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("PrintAnschreiben2")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("PrintAnschreiben3")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("PrintAnschreiben4")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("PrintAnschreiben5")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("PrintAnschreiben6")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("PrintCRM")
                        .HasColumnType("datetime")
                        .HasComment("Datum des letzten CRM-Mailings");

                    // New prospects get priority 2 when none is set.
                    b.Property<int?>("Prioritaet")
                        .HasColumnType("int")
                        .HasDefaultValueSql("((2))");

                    b.Property<string>("Strasse")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.Property<bool?>("Student")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))");

                    b.Property<string>("Tel")
                        .HasMaxLength(75)
                        .HasColumnType("nvarchar(75)");

                    b.Property<string>("Titel")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    // At most 8 characters.
                    b.Property<string>("Token")
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.Property<string>("Vorname")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    // Werbeart points to Werbeart and Werbeart2 points to Werbeartdetail, despite
                    // the similar names.
                    b.Property<int?>("Werbeart")
                        .HasColumnType("int");

                    b.Property<int?>("Werbeart2")
                        .HasColumnType("int");

                    b.Property<string>("Werbedetail")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.Property<string>("coAdresse")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    // Non-clustered key with the legacy name.
                    b.HasKey("INTID")
                        .IsClustered(false)
                        .HasName("aaaaainteressent_PK");

                    // One index per foreign key of the prospect.
                    b.HasIndex("HerkunftID");

                    b.HasIndex("InteressensTypId");

                    b.HasIndex("InteressentSourceId");

                    b.HasIndex("Prioritaet");

                    b.HasIndex("Werbeart");

                    b.HasIndex("Werbeart2");

                    b.ToTable("interessent");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.IndividuelleAnschreiben", b =>
                {
                    // Required link to the institute. Deleting an institute deletes its custom
                    // letters.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "Institut")
                        .WithMany("IndividuelleAnschreiben")
                        .HasForeignKey("InstitutID")
                        .HasConstraintName("FK_InstitutID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Institut");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentNotizen", b =>
                {
                    // Optional link. Deleting a prospect deletes its notes.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("InteressentNotizen")
                        .HasForeignKey("INTID")
                        .HasConstraintName("FK_InteressentNotizen_interessent")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Required, with no delete behavior set. EF's default for a required link
                    // applies, so a note type still used by notes cannot be deleted in the
                    // database.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.NotizTyp", "NotizTypNavigation")
                        .WithMany("InteressentNotizen")
                        .HasForeignKey("NotizTyp")
                        .HasConstraintName("FK_InteressentNotizen_NotizTyp")
                        .IsRequired();

                    b.Navigation("INT");

                    b.Navigation("NotizTypNavigation");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentProtokoll", b =>
                {
                    // Required, with cascade. This matches the foreign key created in Up.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("InteressentProtokoll")
                        .HasForeignKey("INTID")
                        .HasConstraintName("FK_InteressentProtokoll_Interessent")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("INT");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Studiengang", b =>
                {
                    // Optional link without a delete behavior. An area still used by courses
                    // cannot be deleted.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Bereich", "BereichNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Bereich")
                        .HasConstraintName("Studiengang_FK00");

                    // Deleting an institute deletes its courses. Through intDet this does not
                    // cascade further, because that link has no cascade.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "InstitutNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Institut")
                        .HasConstraintName("Studiengang_FK01")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Material", "MaterialNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Material")
                        .HasConstraintName("Studiengang_Material");

                    // The course's id column links to Kursart, not to another course.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Kursart", "idNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("id")
                        .HasConstraintName("Studiengang_FK02");

                    b.Navigation("BereichNavigation");

                    b.Navigation("idNavigation");

                    b.Navigation("InstitutNavigation");

                    b.Navigation("MaterialNavigation");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
                {
                    // Optional link without cascade. An institute with advertising types cannot be
                    // deleted until they are removed.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "InstitutNavigation")
                        .WithMany("Werbeart")
                        .HasForeignKey("Institut")
                        .HasConstraintName("Werbeart_FK00");

                    b.Navigation("InstitutNavigation");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    // Deleting an advertising type deletes its details.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Werbeart", "Werbe")
                        .WithMany("Werbeartdetail")
                        .HasForeignKey("WerbeID")
                        .HasConstraintName("FK_Werbeartdetail_Werbeart")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.Navigation("Werbe");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.intDet", b =>
                {
                    // Deleting a prospect deletes its course links.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("intDet")
                        .HasForeignKey("INTID")
                        .HasConstraintName("FK_intDet_interessent")
                        .OnDelete(DeleteBehavior.Cascade);

                    // No cascade. A course still linked to prospects cannot be deleted.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Studiengang", "STUDGANG")
                        .WithMany("intDet")
                        .HasForeignKey("STUDGANGID")
                        .HasConstraintName("FK_intDet_Studiengang");

                    b.Navigation("INT");

                    b.Navigation("STUDGANG");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    // All links from a prospect to lookup tables are optional and do not cascade.
                    // A lookup row still in use cannot be deleted.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Herkunft", "Herkunft")
                        .WithMany("interessent")
                        .HasForeignKey("HerkunftID")
                        .HasConstraintName("FK_interessent_Herkunft");

                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.InteressensTyp", "InteressensTyp")
                        .WithMany("interessent")
                        .HasForeignKey("InteressensTypId")
                        .HasConstraintName("FK_interessent_InteressensTyp");

                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.InteressentSource", "InteressentSourceNavigation")
                        .WithMany("interessent")
                        .HasForeignKey("InteressentSourceId")
                        .HasConstraintName("FK_interessent_InteressentSource");

                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Prioritaet", "PrioritaetNavigation")
                        .WithMany("interessent")
                        .HasForeignKey("Prioritaet")
                        .HasConstraintName("FK_interessent_Prioritaet");

                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Werbeart", "WerbeartNavigation")
                        .WithMany("interessent")
                        .HasForeignKey("Werbeart")
                        .HasConstraintName("FK_interessent_Werbeart");

                    // Werbeart2 refers to Werbeartdetail, not to Werbeart.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", "Werbeart2Navigation")
                        .WithMany("interessent")
                        .HasForeignKey("Werbeart2")
                        .HasConstraintName("FK_interessent_Werbeartdetail");

                    b.Navigation("Herkunft");

                    b.Navigation("InteressensTyp");

                    b.Navigation("InteressentSourceNavigation");

                    b.Navigation("PrioritaetNavigation");

                    b.Navigation("Werbeart2Navigation");

                    b.Navigation("WerbeartNavigation");
                });

            // The collection side of each relationship defined above.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Bereich", b =>
                {
                    b.Navigation("Studiengang");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Herkunft", b =>
                {
                    b.Navigation("interessent");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Institut", b =>
                {
                    b.Navigation("IndividuelleAnschreiben");

                    b.Navigation("Studiengang");

                    b.Navigation("Werbeart");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressensTyp", b =>
                {
                    b.Navigation("interessent");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentSource", b =>
                {
                    b.Navigation("interessent");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Kursart", b =>
                {
                    b.Navigation("Studiengang");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Material", b =>
                {
                    b.Navigation("Studiengang");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.NotizTyp", b =>
                {
                    b.Navigation("InteressentNotizen");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Prioritaet", b =>
                {
                    b.Navigation("interessent");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Studiengang", b =>
                {
                    b.Navigation("intDet");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
                {
                    b.Navigation("interessent");

                    b.Navigation("Werbeartdetail");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    b.Navigation("interessent");
                });

            // A prospect's notes, course links and change log are all deleted with it.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    b.Navigation("intDet");

                    b.Navigation("InteressentNotizen");

                    b.Navigation("InteressentProtokoll");
                });
#pragma warning restore 612, 618
        }
    }
}
