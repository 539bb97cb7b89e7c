/*
 * Adds a nullable int column FakultaetsMappingId to the Bereich table and removes it again on
 * rollback, as one step in the Entity Framework Core migration chain for A1InteressentContext. The
 * migrator calls Up when it applies this migration and Down when it reverts to the migration
 * before it. It records the migration ID in its history table so that an applied migration is
 * skipped on later runs. BuildTargetModel does not touch the database. It rebuilds the whole model
 * as it stands after Up has run, listing each table's columns first, then the foreign keys, then
 * the inverse collection navigations.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.Interessent.Model;

namespace lorvirex.AcademyOne.Interessent.Model.Migrations
{
    [DbContext(typeof(A1InteressentContext))]
	[Migration("20210105104744_FakultaetsMapping")]
    public partial class FakultaetsMapping : Migration
    {
        /// <summary>
        /// The column is nullable and has no default, so SQL Server can add it to a Bereich table
        /// that already holds rows, and each existing row gets NULL. No foreign key, index or check
        /// constraint is created with it, which matches the snapshot below, where
        /// FakultaetsMappingId has only a column type.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The name and table given here must stay identical to the DropColumn call in Down, or
            // reverting would fail or remove a different column.
            migrationBuilder.AddColumn<int>(
                name: "FakultaetsMappingId",
                table: "Bereich",
                type: "int",
                nullable: true);
        }

        /// <summary>
        /// Reverts Up by dropping the column. Any values written into FakultaetsMappingId since Up
        /// ran are lost and cannot be restored by running Up again.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "FakultaetsMappingId",
                table: "Bereich");
        }

        /// <summary>
        /// Describes the database as it stands after this migration. Entities are named by strings
        /// rather than CLR types, so this model does not depend on the current entity classes
        /// compiling or keeping their shape. Editing it by hand changes what EF believes the
        /// database already contains when it compares models to produce the next migration.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Makes SQL Server IDENTITY(1,1) the key strategy, so each key below marked
            // UseIdentityColumn(1L, 1) starts at 1 and rises by 1. The value 128 is SQL Server's
            // identifier length limit and bounds the generated constraint and index names.
            modelBuilder
                .UseIdentityColumns(1L, 1)
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("ProductVersion", "5.0.1");

            // Bereich is the table that Up extends. Its key column is the lowercase id.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Bereich", b =>
                {
                    b.Property<int>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    // Anschreiben is the only required letter column in Bereich, so its column is
                    // NOT NULL and saving a null fails. Anschreiben2 to Anschreiben6 follow with
                    // the same length but allow NULL.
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

                    // The CLR property is Bereich1 but the column is Bereich. LINQ queries use the
                    // property name, while raw SQL must use the column name.
                    b.Property<string>("Bereich1")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("Bereich");

                    b.Property<string>("Bilddateiname")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    // This is the column Up adds, declared here so the snapshot matches the
                    // database after this migration. It is a bare nullable int with no
                    // relationship configured anywhere in this model.
                    b.Property<int?>("FakultaetsMappingId")
                        .HasColumnType("int");

                    // With ValueGeneratedOnAdd and a SQL default, EF leaves InstitutID out of the
                    // INSERT when the property is null. The new row then gets 0 rather than NULL,
                    // and an explicit value overrides that.
                    b.Property<int?>("InstitutID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<bool?>("NichtPriorisiert")
                        .HasColumnType("bit");

                    // Ranking is a non-nullable int, so EF treats 0 as unset. An entity inserted
                    // with Ranking 0 omits the column and is stored with 1, while any other value,
                    // such as 5, is written as given.
                    b.Property<int>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((1))");

                    // aktiv is nullable in C# but NOT NULL in the table. A null in the entity
                    // makes EF omit the column so the default 1 applies, while an explicit false
                    // is sent and stored as 0.
                    b.Property<bool?>("aktiv")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((1))");

                    // The primary key has a fixed constraint name and is declared non-clustered,
                    // so SQL Server keeps it as a separate index rather than ordering the table by
                    // it. Most tables below use the same pattern.
                    b.HasKey("id")
                        .HasName("aaaaaBereich_PK")
                        .IsClustered(false);

                    b.ToTable("Bereich");
                });

            // Herkunft is the lookup referenced by interessent.HerkunftID. Herkunft1 maps to a
            // 15-character column named Herkunft, and SQL Server rejects a longer value on save.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Herkunft", b =>
                {
                    b.Property<int>("HerkunftID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<string>("Herkunft1")
                        .HasMaxLength(15)
                        .HasColumnType("nvarchar(15)")
                        .HasColumnName("Herkunft");

                    // gesperrt is NOT NULL with no default, so EF always sends the entity's value,
                    // which is false if it was never set.
                    b.Property<bool>("gesperrt")
                        .HasColumnType("bit");

                    b.HasKey("HerkunftID")
                        .HasName("aaaaaHerkunft_PK")
                        .IsClustered(false);

                    b.ToTable("Herkunft");
                });

            // Stores a required file path of up to 500 characters and a required template name for
            // one Institut. The key DateiID gets EF's conventional constraint name because none is
            // set, and it stays clustered.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.IndividuelleAnschreiben", b =>
                {
                    b.Property<int>("DateiID")
                        .ValueGeneratedOnAdd()
                        .HasComment("ID der Datei (AutoIncr.)")
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<string>("DateiPfad")
                        .IsRequired()
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)")
                        .HasComment("Pfad zur Datei inklusive Dateiname");

                    b.Property<int>("InstitutID")
                        .HasComment("Institut welches diese Datei benutzt")
                        .HasColumnType("int");

                    b.Property<string>("VorlageName")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("nvarchar(150)")
                        .HasComment("Name des Vorlagedokumentes");

                    b.HasKey("DateiID");

                    // Index on the foreign key column InstitutID, which the required relationship
                    // further down uses.
                    b.HasIndex("InstitutID");

                    b.ToTable("IndividuelleAnschreiben");
                });

            // The key column INSTITUTID is written in upper case. Institut is referenced by
            // IndividuelleAnschreiben, Studiengang and Werbeart.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Institut", b =>
                {
                    b.Property<int>("INSTITUTID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    // AddDaysAnschreiben2 to AddDaysAnschreiben6 are NOT NULL ints with no
                    // default, so EF writes 0 for any that are left unset.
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

                    // AddDaysCRMMailing differs from the other day counts. A value of 0 on insert
                    // is treated as unset and the database stores 10, so a new Institut cannot get
                    // 0 through an EF insert, although a later update can set it.
                    b.Property<int>("AddDaysCRMMailing")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((10))");

                    // Anschreiben is limited to 200 characters, while Anschreiben2 to Anschreiben6
                    // and LBAnschreiben allow 500.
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

                    // IsErinnerung1Etikett to IsErinnerung5Etikett are nullable, so NULL is a
                    // third state separate from false.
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

                    // UseAnschreiben2 to UseAnschreiben6 are NOT NULL bits with no default, and
                    // there is no such flag for the first Anschreiben.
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
                        .HasName("aaaaaInstitut_PK")
                        .IsClustered(false);

                    b.ToTable("Institut");
                });

            // Bezeichnung is required and limited to 300 characters, while Beschreibung is
            // nvarchar(max) with no length limit. The key uses the conventional name and stays
            // clustered because nothing else is configured.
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

                    b.HasKey("InteressensTypId");

                    b.ToTable("InteressensTyp");
                });

            // Holds notes for an interessent, each typed by a row in NotizTyp.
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

                    // Datum and Uhrzeit are non-nullable DateTime columns with getdate() defaults.
                    // When the entity holds default(DateTime), EF omits them and both get the
                    // server's current time, so a note saved at 14:05 shows 14:05 in both columns.
                    // Any other value is stored as given.
                    b.Property<DateTime>("Datum")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(getdate())");

                    // INTID is nullable, so a note can exist without an interessent, whereas
                    // NotizTyp below is a required int.
                    b.Property<int?>("INTID")
                        .HasColumnType("int");

                    // NotizText is varbinary(max) mapped to byte[], so it is stored and read as
                    // raw bytes and not as text.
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

                    // This key is named PK_Notizen and, unlike most keys here, is not marked
                    // non-clustered, so SQL Server makes it the clustered index.
                    b.HasKey("NotizId")
                        .HasName("PK_Notizen");

                    // These are indexes on both foreign key columns, matching the two
                    // relationships declared later.
                    b.HasIndex("INTID");

                    b.HasIndex("NotizTyp");

                    b.ToTable("InteressentNotizen");
                });

            // Each row stores WertVorher, WertNachher and Sachbearbeiter as unbounded
            // nvarchar(max) strings for one INTID.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentProtokoll", b =>
                {
                    b.Property<int>("ProtokollId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    // EintragDatum is datetime2 with no default, so the caller has to set it. An
                    // unset value is stored as DateTime.MinValue, which datetime2 accepts but the
                    // datetime columns elsewhere in this model would reject.
                    b.Property<DateTime>("EintragDatum")
                        .HasColumnType("datetime2");

                    // INTID is a non-nullable int here, and the relationship below makes it
                    // required, so every row belongs to an interessent.
                    b.Property<int>("INTID")
                        .HasColumnType("int");

                    b.Property<string>("Sachbearbeiter")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("WertNachher")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("WertVorher")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("ProtokollId")
                        .HasName("PK_Protokoll")
                        .IsClustered(false);

                    b.HasIndex("INTID");

                    b.ToTable("InteressentProtokoll");
                });

            // InteressentSource is a lookup with one required name of up to 200 characters,
            // referenced by interessent.InteressentSourceId.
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
                        .HasName("PK_InteressentSource")
                        .IsClustered(false);

                    b.ToTable("InteressentSource");

                    // Seed rows with fixed Ids 1 to 3. HasData needs explicit key values even on
                    // identity columns. EF compares these rows with the model on the next
                    // migration, so changing, adding or removing one produces UpdateData,
                    // InsertData or DeleteData calls there.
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

            // Kursart is referenced by Studiengang through its column named id. The property
            // Kursart1 maps to the column Kursart.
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
                        .HasName("aaaaaKursart_PK")
                        .IsClustered(false);

                    b.ToTable("Kursart");
                });

            // Kurzform and Name are required. Aktiv has no default, so EF stores false unless it
            // is set.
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

            // The key idNotizTyp is referenced by InteressentNotizen.NotizTyp. NotizTyp1 is
            // required and stored in a column also named NotizTyp.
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

            // Prioritaet is referenced by interessent.Prioritaet. Verkaufschance is a nullable int
            // with no default.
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

                    b.Property<int?>("Verkaufschance")
                        .HasColumnType("int");

                    b.HasKey("idPrio");

                    b.ToTable("Prioritaet");
                });

            // Studiengang points to Bereich, Institut, Material and Kursart and is referenced by
            // intDet. Its foreign key columns are nullable ints named after the principal, without
            // an Id suffix.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Studiengang", b =>
                {
                    b.Property<int>("STUDGANGID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<string>("Anschreiben")
                        .HasMaxLength(400)
                        .HasColumnType("nvarchar(400)");

                    // Bereich, Fakultaet, Institut and Material are plain int columns. Only
                    // Bereich, Institut and Material get a relationship below, and Fakultaet has
                    // none.
                    b.Property<int?>("Bereich")
                        .HasColumnType("int");

                    b.Property<int?>("Fakultaet")
                        .HasColumnType("int");

                    b.Property<int?>("Institut")
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<bool>("Kursbeschreibung")
                        .HasColumnType("bit");

                    b.Property<int?>("Material")
                        .HasColumnType("int");

                    b.Property<bool?>("NichtPriorisiert")
                        .HasColumnType("bit");

                    // Ranking and STUDGANGID_OLD are nullable and default to 0. A null in the
                    // entity makes EF omit them, so the stored value is 0 and not NULL.
                    b.Property<int?>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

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

                    // The column named id is not this table's key, which is STUDGANGID. It is the
                    // foreign key to Kursart and has a 0 default.
                    b.Property<int?>("id")
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    // online is nullable in C# but NOT NULL in SQL with a default of 1, so null on
                    // insert becomes 1. aktiv just above has no default and is always sent.
                    b.Property<bool?>("online")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((1))");

                    b.HasKey("STUDGANGID")
                        .HasName("aaaaaStudiengang_PK")
                        .IsClustered(false);

                    // One index per foreign key column, including id for the Kursart link.
                    b.HasIndex("Bereich");

                    b.HasIndex("Institut");

                    b.HasIndex("Material");

                    b.HasIndex("id");

                    b.ToTable("Studiengang");
                });

            // Ranking is a smallint mapped to short?, so only values from -32768 to 32767 fit.
            // WerbeartFreiText is NOT NULL without a default, so EF stores false unless it is set.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
                {
                    b.Property<int>("WerbeID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    b.Property<bool?>("AffiliateLead")
                        .HasColumnType("bit");

                    b.Property<int?>("Institut")
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<short?>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValueSql("((0))");

                    b.Property<string>("Werbeart1")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("Werbeart");

                    b.Property<bool>("WerbeartFreiText")
                        .HasComment("Wahr, wenn 3. Spalte der Werbeart angezeigt werden soll")
                        .HasColumnType("bit");

                    b.Property<bool>("aktiv")
                        .HasColumnType("bit");

                    b.HasKey("WerbeID")
                        .HasName("aaaaaWerbeart_PK")
                        .IsClustered(false);

                    b.HasIndex("Institut");

                    b.ToTable("Werbeart");
                });

            // Each row points to one Werbeart through WerbeID. Its Werbeart column is free text of
            // up to 80 characters and not a key.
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

                    // A null WerbeID is omitted on insert and stored as 0.
                    // FK_Werbeartdetail_Werbeart accepts that row only if a Werbeart with WerbeID
                    // 0 exists.
                    b.Property<int?>("WerbeID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<string>("Werbeart")
                        .HasMaxLength(80)
                        .HasColumnType("nvarchar(80)");

                    b.Property<bool>("WerbeartFreiText")
                        .HasComment("Wahr, wenn 3. Spalte der Werbeart angezeigt werden soll; Dieser Wert \"schlägt\" Wert in Werbeart")
                        .HasColumnType("bit");

                    // aktuell and online are NOT NULL bits with no default.
                    b.Property<bool>("aktuell")
                        .HasColumnType("bit");

                    b.Property<bool>("online")
                        .HasColumnType("bit");

                    b.HasKey("WerbedetailID")
                        .HasName("aaaaaWerbeartdetail_PK")
                        .IsClustered(false);

                    b.HasIndex("WerbeID");

                    b.ToTable("Werbeartdetail");
                });

            // intDet links an interessent to a Studiengang with per-link flags and dates, and both
            // foreign keys are nullable.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.intDet", b =>
                {
                    b.Property<int>("INTDetID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    // AltBrief, Broschuere and Lehrgangsbeschreibung are stored as 0 when they are
                    // null on insert.
                    b.Property<bool?>("AltBrief")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))");

                    // AltDatum is stored as text of up to 50 characters, unlike BroschDatum and
                    // LBDatum, which are datetime. SQL Server therefore sorts and compares it as a
                    // string.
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

                    // LBflag holds at most two characters.
                    b.Property<string>("LBflag")
                        .HasMaxLength(2)
                        .HasColumnType("nvarchar(2)");

                    b.Property<bool?>("Lehrgangsbeschreibung")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))");

                    // A null STUDGANGID is stored as 0. FK_intDet_Studiengang accepts that value
                    // only if a Studiengang with STUDGANGID 0 exists.
                    b.Property<int?>("STUDGANGID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.HasKey("INTDetID")
                        .HasName("aaaaaintDet_PK")
                        .IsClustered(false);

                    b.HasIndex("INTID");

                    b.HasIndex("STUDGANGID");

                    b.ToTable("intDet");
                });

            // interessent is the central table, holding contact fields, opt-in state and letter
            // print dates for one interessent. It is keyed by INTID and referenced by intDet,
            // InteressentNotizen and InteressentProtokoll.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    b.Property<int>("INTID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn(1L, 1);

                    // Aktualisiert and the DoubleOptIn dates use datetime2, while EintDat,
                    // EintZeit and the Print columns use datetime. The two types differ in range
                    // and precision, so values moved between them can be rejected or rounded.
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

                    // DoubleOptInKey is a nullable uniqueidentifier with no default, so nothing in
                    // the database fills it.
                    b.Property<Guid?>("DoubleOptInKey")
                        .HasColumnType("uniqueidentifier");

                    b.Property<DateTime?>("DoubleOptInVersandDatum")
                        .HasColumnType("datetime2");

                    b.Property<int?>("Doublette")
                        .HasColumnType("int");

                    // The default converts getdate() to a style 1 string (mm/dd/yy) and back to
                    // datetime, which drops the time, so a row inserted at 14:35 gets midnight of
                    // that day. Style 1 has a two-digit year, so SQL Server's two-digit year
                    // cutoff decides the century on the way back.
                    b.Property<DateTime?>("EintDat")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(CONVERT([datetime],CONVERT([varchar],getdate(),(1)),(1)))");

                    // Style 14 keeps only hh:mi:ss:mmm, so converting back yields that time on SQL
                    // Server's base date. EintDat and EintZeit therefore split the insert moment
                    // into a date column and a time column. Both defaults apply only when the
                    // property is null, because both are ValueGeneratedOnAdd.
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

                    // Null in the entity on insert is stored as 0.
                    b.Property<bool?>("Gesperrt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))")
                        .HasComment("Gibt an, ob der Datensatz für Mailings gesperrt ist.");

                    // HasPostAdresse is NOT NULL with a default of 1, so a new interessent gets 1
                    // unless false is set explicitly.
                    b.Property<bool?>("HasPostAdresse")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((1))");

                    // A null HerkunftID is stored as 0, which FK_interessent_Herkunft accepts only
                    // if a Herkunft with HerkunftID 0 exists.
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

                    // IsAZVW, IsKunde, IsTeilnehmerInformiert and IsVoraussetzungErfuellt are NOT
                    // NULL with no default, while IsAnonymisiert among them is nullable.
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

                    // PrintAnschreiben1 to PrintAnschreiben6 are six nullable datetime columns,
                    // numbered like the Anschreiben columns in Bereich and Institut.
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
                        .HasComment("Datum des letzten CRM-Mailings")
                        .HasColumnType("datetime");

                    // The default of 2 applies only to inserts that leave the column out. Such an
                    // insert needs a Prioritaet row with idPrio 2, or FK_interessent_Prioritaet
                    // rejects it.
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

                    // Token is limited to 8 characters.
                    b.Property<string>("Token")
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.Property<string>("Vorname")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    // Werbeart and Werbeart2 are foreign keys to different tables: Werbeart points
                    // to Werbeart.WerbeID and Werbeart2 to Werbeartdetail.WerbedetailID.
                    // Werbedetail below is free text and not a key.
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

                    // Non-clustered key with a fixed name, the same as the other tables with
                    // aaaaa-prefixed key names.
                    b.HasKey("INTID")
                        .HasName("aaaaainteressent_PK")
                        .IsClustered(false);

                    // One index per foreign key column, serving the six relationships declared
                    // further down.
                    b.HasIndex("HerkunftID");

                    b.HasIndex("InteressensTypId");

                    b.HasIndex("InteressentSourceId");

                    b.HasIndex("Prioritaet");

                    b.HasIndex("Werbeart");

                    b.HasIndex("Werbeart2");

                    b.ToTable("interessent");
                });

            // Second pass: relationships. An IndividuelleAnschreiben row requires an Institut, and
            // deleting an Institut deletes its IndividuelleAnschreiben rows in the database
            // through FK_InstitutID.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.IndividuelleAnschreiben", b =>
                {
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
                    // Deleting an interessent removes its notes through ON DELETE CASCADE. INTID
                    // stays optional, so notes without an interessent remain allowed.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("InteressentNotizen")
                        .HasForeignKey("INTID")
                        .HasConstraintName("FK_InteressentNotizen_interessent")
                        .OnDelete(DeleteBehavior.Cascade);

                    // The link to NotizTyp is required and has no cascade, so
                    // FK_InteressentNotizen_NotizTyp rejects deleting a NotizTyp that a note still
                    // uses.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.NotizTyp", "NotizTypNavigation")
                        .WithMany("InteressentNotizen")
                        .HasForeignKey("NotizTyp")
                        .HasConstraintName("FK_InteressentNotizen_NotizTyp")
                        .IsRequired();

                    // Registers the reference navigations named in HasOne so the snapshot model
                    // has the same navigations as the entity classes.
                    b.Navigation("INT");

                    b.Navigation("NotizTypNavigation");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentProtokoll", b =>
                {
                    // Required and cascading: a protocol row cannot exist without its interessent
                    // and is deleted together with it.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("InteressentProtokoll")
                        .HasForeignKey("INTID")
                        .HasConstraintName("FK_InteressentProtokoll_Interessent")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("INT");
                });

            // Only the Institut link cascades, so deleting an Institut deletes its Studiengang
            // rows. FK_intDet_Studiengang has no cascade, so that delete is rejected while intDet
            // still references any of those rows. Deleting a Bereich, Material or Kursart that is
            // still in use is rejected as well.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Studiengang", b =>
                {
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Bereich", "BereichNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Bereich")
                        .HasConstraintName("Studiengang_FK00");

                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "InstitutNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Institut")
                        .HasConstraintName("Studiengang_FK01")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Material", "MaterialNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Material")
                        .HasConstraintName("Studiengang_Material");

                    // The Kursart relationship uses the column id and the navigation idNavigation.
                    // Its constraint name Studiengang_FK02 continues the FK00 and FK01 numbering
                    // of the Bereich and Institut links.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Kursart", "idNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("id")
                        .HasConstraintName("Studiengang_FK02");

                    b.Navigation("BereichNavigation");

                    b.Navigation("idNavigation");

                    b.Navigation("InstitutNavigation");

                    b.Navigation("MaterialNavigation");
                });

            // The link from Werbeart to Institut has no cascade, so an Institut cannot be deleted
            // until its Werbeart rows are removed or point elsewhere.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
                {
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "InstitutNavigation")
                        .WithMany("Werbeart")
                        .HasForeignKey("Institut")
                        .HasConstraintName("Werbeart_FK00");

                    b.Navigation("InstitutNavigation");
                });

            // Deleting a Werbeart cascades to its Werbeartdetail rows.
            // FK_interessent_Werbeartdetail rejects the cascade if interessent.Werbeart2
            // references any of those rows, and FK_interessent_Werbeart rejects the delete if an
            // interessent points at the Werbeart itself.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Werbeart", "Werbe")
                        .WithMany("Werbeartdetail")
                        .HasForeignKey("WerbeID")
                        .HasConstraintName("FK_Werbeartdetail_Werbeart")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.Navigation("Werbe");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.intDet", b =>
                {
                    // intDet rows cascade away with their interessent but not with their
                    // Studiengang, which is why the Studiengang link below blocks deletes.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("intDet")
                        .HasForeignKey("INTID")
                        .HasConstraintName("FK_intDet_interessent")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Studiengang", "STUDGANG")
                        .WithMany("intDet")
                        .HasForeignKey("STUDGANGID")
                        .HasConstraintName("FK_intDet_Studiengang");

                    b.Navigation("INT");

                    b.Navigation("STUDGANG");
                });

            // All six links from interessent are optional and have no cascade. Rows in Herkunft,
            // InteressensTyp, InteressentSource, Prioritaet, Werbeart or Werbeartdetail therefore
            // cannot be deleted while an interessent references them.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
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

            // Third pass: the collection navigations on the principal side, each matching a
            // WithMany name above. Without them, the relationships in the snapshot would be
            // one-sided and differ from the entity classes.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Bereich", b =>
                {
                    b.Navigation("Studiengang");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Herkunft", b =>
                {
                    b.Navigation("interessent");
                });

            // Institut is the principal for three collections, of which IndividuelleAnschreiben
            // and Studiengang cascade on delete and Werbeart does not.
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

            // Werbeart is the principal both for interessent rows directly and for Werbeartdetail
            // rows, which interessent also references through Werbeart2.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
                {
                    b.Navigation("interessent");

                    b.Navigation("Werbeartdetail");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    b.Navigation("interessent");
                });

            // interessent is the principal for three collections, and all of them cascade on
            // delete. Deleting one interessent in the database also removes its intDet, note and
            // protocol rows.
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
