/*
 * Changes a SQL Server database used by A1InteressentContext and records the entity model it
 * should match afterwards. Up drops the foreign key FK_AktionScheduleIntervall_AktionSchedule,
 * indexes the AktionScheduleId column, and creates the constraint again under the same name on
 * that column. Up also adds a nullable bit column ErstInteressePerDownload to interessent. Down
 * removes the index and the column and puts the constraint back on AktionScheduleIntervallId with
 * cascade delete. BuildTargetModel lists every entity's columns, keys, indexes, defaults, seed
 * rows and relationships as they stand after Up, and ends with the inverse collection navigations.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace lorvirex.AcademyOne.Interessent.Model.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to A1InteressentContext. The Migration attribute
    /// gives it its ID. EF Core applies pending migrations in ID order and writes the ID to its
    /// history table once Up succeeds. Renaming the ID after the migration has run on a database
    /// would make EF Core treat it as pending there again.
    /// </summary>
    [DbContext(typeof(A1InteressentContext))]
    [Migration("20221018141545_ErstInteresseDownload")]
    public class ErstInteresseDownload : Migration
    {
        /// <summary>
        /// Moves one foreign key to another column and adds one column. The constraint keeps its
        /// name but cannot be moved in place, so it is dropped and created again. The order of the
        /// calls matters: drop first, then index, then add.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping by name frees FK_AktionScheduleIntervall_AktionSchedule for reuse below.
            // SQL Server requires constraint names to be unique within a schema, so adding the new
            // constraint while the old one still exists would fail.
            migrationBuilder.DropForeignKey(
                name: "FK_AktionScheduleIntervall_AktionSchedule",
                table: "AktionScheduleIntervall");

            // The column is nullable and has no default, so rows already in interessent get NULL
            // and the statement succeeds on a filled table. Reading code has to handle NULL as a
            // third state next to true and false, matching the bool? property in the target model.
            migrationBuilder.AddColumn<bool>(
                name: "ErstInteressePerDownload",
                table: "interessent",
                type: "bit",
                nullable: true);

            // Indexes the column the new constraint uses, matching HasIndex("AktionScheduleId") in
            // the target model. Lookups of intervals by schedule can use this index. So can SQL
            // Server's check for referencing rows when an AktionSchedule row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_AktionScheduleIntervall_AktionScheduleId",
                table: "AktionScheduleIntervall",
                column: "AktionScheduleId");

            // No onDelete argument is passed, so the constraint gets ReferentialAction.NoAction.
            // Deleting an AktionSchedule that still has interval rows pointing to it is rejected
            // by the database rather than removing them. Intervals whose AktionScheduleId is NULL
            // are not checked at all.
            migrationBuilder.AddForeignKey(
                name: "FK_AktionScheduleIntervall_AktionSchedule",
                table: "AktionScheduleIntervall",
                column: "AktionScheduleId",
                principalTable: "AktionSchedule",
                principalColumn: "AktionScheduleId");
        }

        /// <summary>
        /// Reverses Up in the opposite order. First the constraint created by Up goes, then its
        /// index and the added column. Last, the constraint returns under the same name on the
        /// AktionScheduleIntervallId column.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint has to be removed before the index on its column is dropped and
            // before its name can be used again further down.
            migrationBuilder.DropForeignKey(
                name: "FK_AktionScheduleIntervall_AktionSchedule",
                table: "AktionScheduleIntervall");

            migrationBuilder.DropIndex(
                name: "IX_AktionScheduleIntervall_AktionScheduleId",
                table: "AktionScheduleIntervall");

            // Drops any ErstInteressePerDownload values written since Up ran. Running Up again
            // brings the column back with NULL in every row.
            migrationBuilder.DropColumn(
                name: "ErstInteressePerDownload",
                table: "interessent");

            // After Down, each interval row's own key AktionScheduleIntervallId must match an
            // AktionSchedule.AktionScheduleId. With cascade delete, deleting schedule 7 also
            // deletes the interval row whose key is 7. An insert whose key has no matching
            // schedule is rejected.
            migrationBuilder.AddForeignKey(
                name: "FK_AktionScheduleIntervall_AktionSchedule",
                table: "AktionScheduleIntervall",
                column: "AktionScheduleIntervallId",
                principalTable: "AktionSchedule",
                principalColumn: "AktionScheduleId",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// Builds the model through the string-based API: entities are named by full type name and
        /// properties by name and CLR type. The description therefore does not depend on the
        /// current entity classes. It lists every table first, then the relationships, then the
        /// inverse collections.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "6.0.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Makes IDENTITY the value strategy for integer keys marked ValueGeneratedOnAdd. An
            // INSERT leaves the key out, SQL Server assigns the next number, and EF Core reads it
            // back into the entity.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // Aktion holds a name, description, mail subject and text, a send flag, two free-text
            // command columns and an optional schedule link. The foreign key property is spelled
            // AktionSchduleId, and the column carries that exact spelling. Raw SQL and LINQ over
            // this table must use it as it stands.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Aktion", b =>
                {
                    b.Property<int>("AktionId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    // Sets identity explicitly on this key. Each entity below repeats the same
                    // call on its own integer key.
                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AktionId"));

                    b.Property<int?>("AktionSchduleId")
                        .HasColumnType("int");

                    b.Property<bool>("Aktiv")
                        .HasColumnType("bit");

                    b.Property<string>("Beschreibung")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("EMailBetreff")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("EMailText")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("LINQCommand")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Name")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("SQLCommand")
                        .HasColumnType("nvarchar(max)");

                    b.Property<bool>("SendEMail")
                        .HasColumnType("bit");

                    // Named keys such as Aktion_PK are created and dropped under that name. Keys
                    // without HasName, such as those of InteressensTyp and Material, get EF Core's
                    // default name PK_ followed by the table name.
                    b.HasKey("AktionId")
                        .HasName("Aktion_PK");

                    b.HasIndex("AktionSchduleId");

                    // The null schema argument leaves the schema unset, so the table is created in
                    // the database user's default schema. Every ToTable call in this model does
                    // the same.
                    b.ToTable("Aktion", (string)null);
                });

            // A schedule has optional Start and Ende values in datetime2 and an optional type. The
            // relationship entries further down attach its Aktionen and AktionScheduleIntervalls
            // collections.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionSchedule", b =>
                {
                    b.Property<int>("AktionScheduleId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AktionScheduleId"));

                    b.Property<int?>("AktionScheduleTypId")
                        .HasColumnType("int");

                    b.Property<DateTime?>("Ende")
                        .HasColumnType("datetime2");

                    b.Property<DateTime?>("Start")
                        .HasColumnType("datetime2");

                    b.HasKey("AktionScheduleId")
                        .HasName("AktionSchedule_PK");

                    b.HasIndex("AktionScheduleTypId");

                    b.ToTable("AktionSchedule", (string)null);
                });

            // The schedule link is the separate int? column AktionScheduleId with its own index,
            // which is the state Up produces. The key AktionScheduleIntervallId takes part in no
            // relationship in this model.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionScheduleIntervall", b =>
                {
                    b.Property<int>("AktionScheduleIntervallId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AktionScheduleIntervallId"));

                    b.Property<int?>("AktionScheduleId")
                        .HasColumnType("int");

                    b.Property<int?>("Intervall")
                        .HasColumnType("int");

                    b.HasKey("AktionScheduleIntervallId")
                        .HasName("AktionScheduleIntervall_PK");

                    b.HasIndex("AktionScheduleId");

                    b.ToTable("AktionScheduleIntervall", (string)null);
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionScheduleTyp", b =>
                {
                    b.Property<int>("AktionScheduleTypId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AktionScheduleTypId"));

                    b.Property<string>("Name")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("AktionScheduleTypId")
                        .HasName("AktionScheduleTyp_PK");

                    b.ToTable("AktionScheduleTyp", (string)null);
                });

            // Bereich has six letter-text slots. Anschreiben is required, and Anschreiben2 to
            // Anschreiben6 may be NULL. All six are capped at 255 characters. EF Core does not
            // check that length before saving, so a longer value fails at SQL Server during the
            // insert or update.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Bereich", b =>
                {
                    b.Property<int>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("id"));

                    // On SQL Server, EF Core stores HasComment text as a column description
                    // (extended property) in the database. Changing the text only alters metadata
                    // and leaves the data as it is.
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

                    b.Property<string>("AnschreibenPersonalverantwortlich")
                        .HasColumnType("nvarchar(max)");

                    // A C# member cannot have the same name as its enclosing class. So Bereich1
                    // carries a suffix, and HasColumnName maps it back to the column Bereich.
                    // Herkunft1, Institut1, Kursart1, NotizTyp1, Studiengang1 and Werbeart1 below
                    // follow the same pattern.
                    b.Property<string>("Bereich1")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("Bereich");

                    b.Property<string>("Bilddateiname")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    b.Property<int?>("FakultaetsMappingId")
                        .HasColumnType("int");

                    // InstitutID has a database default and is marked ValueGeneratedOnAdd. When it
                    // is null on a new Bereich, EF Core leaves it out of the INSERT and SQL Server
                    // stores 0. Any other value is sent as given. In this model it is a plain
                    // column with no relationship.
                    b.Property<int?>("InstitutID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<int?>("MaterialId")
                        .HasColumnType("int");

                    b.Property<bool?>("NichtPriorisiert")
                        .HasColumnType("bit");

                    // Ranking is a non-nullable int with default 1. EF Core treats the CLR default
                    // 0 as not set and omits the column. A new Bereich saved with Ranking 0 is
                    // therefore stored with 1, while Ranking 5 is stored as 5. Storing 0 requires
                    // a later update.
                    b.Property<int>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((1))");

                    // A bool? marked IsRequired gives a NOT NULL column whose CLR value can still
                    // be null. On insert, null means "use the default", so the row gets 1 (true),
                    // while false is sent and stored as false. An update that sets it to null
                    // fails.
                    b.Property<bool?>("aktiv")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((1))");

                    // IsClustered(false) creates the primary key as a nonclustered index. No
                    // clustered index is declared for this table in the model.
                    b.HasKey("id")
                        .IsClustered(false)
                        .HasName("aaaaaBereich_PK");

                    // Indexes the optional foreign key to Material, which is set up in the
                    // relationship entries below under the constraint Bereich_Material.
                    b.HasIndex("MaterialId");

                    b.ToTable("Bereich", (string)null);
                });

            // Change log rows require Beschreibung and Version; an insert with null in either is
            // rejected. Typ may be NULL. Released is a plain bit with no default, so it is stored
            // as false unless code sets it.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.ChangeLog", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id"));

                    b.Property<string>("Beschreibung")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // Datum has no database default. An entity saved without setting it stores
                    // DateTime's minimum value, which datetime2 can hold.
                    b.Property<DateTime>("Datum")
                        .HasColumnType("datetime2");

                    b.Property<bool>("Released")
                        .HasColumnType("bit");

                    b.Property<string>("Typ")
                        .HasMaxLength(300)
                        .HasColumnType("nvarchar(300)");

                    b.Property<string>("Version")
                        .IsRequired()
                        .HasMaxLength(300)
                        .HasColumnType("nvarchar(300)");

                    b.HasKey("Id")
                        .IsClustered(false)
                        .HasName("ChangeLog_PK");

                    b.ToTable("ChangeLog", (string)null);
                });

            // Herkunft entries are capped at 15 characters. gesperrt is a NOT NULL bit with no
            // default. interessent refers to this table through HerkunftID.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Herkunft", b =>
                {
                    b.Property<int>("HerkunftID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("HerkunftID"));

                    b.Property<string>("Herkunft1")
                        .HasMaxLength(15)
                        .HasColumnType("nvarchar(15)")
                        .HasColumnName("Herkunft");

                    b.Property<bool>("gesperrt")
                        .HasColumnType("bit");

                    b.HasKey("HerkunftID")
                        .IsClustered(false)
                        .HasName("aaaaaHerkunft_PK");

                    b.ToTable("Herkunft", (string)null);
                });

            // Holds a file path and template name per Institut. InstitutID is a required foreign
            // key with cascade delete (see the relationship entries), so deleting an Institut also
            // removes its rows here. A path longer than 500 characters is rejected.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.IndividuelleAnschreiben", b =>
                {
                    b.Property<int>("DateiID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasComment("ID der Datei (AutoIncr.)");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("DateiID"));

                    b.Property<string>("DateiPfad")
                        .IsRequired()
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)")
                        .HasComment("Pfad zur Datei inklusive Dateiname");

                    b.Property<int>("InstitutID")
                        .HasColumnType("int")
                        .HasComment("Institut welches diese Datei benutzt");

                    b.Property<string>("VorlageName")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("nvarchar(150)")
                        .HasComment("Name des Vorlagedokumentes");

                    // No HasName here, so the key constraint uses EF Core's default name for this
                    // table.
                    b.HasKey("DateiID");

                    b.HasIndex("InstitutID");

                    b.ToTable("IndividuelleAnschreiben", (string)null);
                });

            // Institut carries letter texts with matching UseAnschreiben switches and
            // AddDaysAnschreiben values for slots 2 to 6. The AddDays columns are NOT NULL ints
            // without defaults, so a value not set in code is stored as 0.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Institut", b =>
                {
                    b.Property<int>("INSTITUTID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("INSTITUTID"));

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

                    // Follows the same rule as Bereich.Ranking. A new Institut saved with
                    // AddDaysCRMMailing 0 gets 10 from the database, and any other value, say 14,
                    // is stored as given.
                    b.Property<int>("AddDaysCRMMailing")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((10))");

                    // Anschreiben allows 200 characters, Anschreiben2 to Anschreiben6 and
                    // LBAnschreiben allow 500, and AnschreibenPersonalverantwortlich is unbounded.
                    // Copying text from a 500-character slot into Anschreiben can exceed its
                    // limit.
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

                    b.Property<string>("AnschreibenPersonalverantwortlich")
                        .HasColumnType("nvarchar(max)");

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

                    // The UseAnschreiben flags for slots 2 to 6 are NOT NULL bits without
                    // defaults, so each is stored as false unless set.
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

                    b.ToTable("Institut", (string)null);
                });

            // intDet links one interessent (INTID) to one Studiengang (STUDGANGID) with per-link
            // flags, dates and a rank. Its date columns use the older datetime type. That type
            // covers a shorter range than datetime2 and rounds times to steps of .000, .003 and
            // .007 seconds, so 12:00:00.005 is stored as 12:00:00.007.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.intDet", b =>
                {
                    b.Property<int>("INTDetID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("INTDetID"));

                    // AltBrief, Broschuere and Lehrgangsbeschreibung are bool? with default 0. An
                    // EF Core insert with null stores false, though the columns themselves still
                    // accept NULL from other writers.
                    b.Property<bool?>("AltBrief")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))");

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

                    b.Property<int?>("Rank")
                        .HasColumnType("int");

                    // A new intDet with STUDGANGID null gets 0 from the database default.
                    // STUDGANGID is also the foreign key to Studiengang, so that insert only
                    // succeeds when a Studiengang row with key 0 exists.
                    b.Property<int?>("STUDGANGID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    // The key is nonclustered, as for most tables here.
                    b.HasKey("INTDetID")
                        .IsClustered(false)
                        .HasName("aaaaaintDet_PK");

                    // Both foreign key columns are indexed. Loading all links of one interessent
                    // or one Studiengang, and the constraint checks on delete, can use these
                    // indexes.
                    b.HasIndex("INTID");

                    b.HasIndex("STUDGANGID");

                    b.ToTable("intDet", (string)null);
                });

            // Interest types require Bezeichnung of up to 300 characters. The key has no explicit
            // name.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressensTyp", b =>
                {
                    b.Property<int>("InteressensTypId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("InteressensTypId"));

                    b.Property<string>("Beschreibung")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasMaxLength(300)
                        .HasColumnType("nvarchar(300)");

                    b.HasKey("InteressensTypId");

                    b.ToTable("InteressensTyp", (string)null);
                });

            // This is the central entity: contact data, consent and opt-in state, letter print
            // dates, flags, and lookups for origin, type, source, priority and two advertising
            // fields. All four dependent tables, intDet, InteressentAktion, InteressentNotizen and
            // InteressentProtokoll, cascade on delete. Removing one interessent therefore removes
            // its rows in each of them.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    b.Property<int>("INTID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("INTID"));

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

                    // DoubleOptInKey has no database default, so it stays NULL until code assigns
                    // a Guid.
                    b.Property<Guid?>("DoubleOptInKey")
                        .HasColumnType("uniqueidentifier");

                    b.Property<DateTime?>("DoubleOptInVersandDatum")
                        .HasColumnType("datetime2");

                    b.Property<int?>("Doublette")
                        .HasColumnType("int");

                    // CONVERT style 1 formats getdate() as month/day/two-digit year and drops the
                    // time. Converting back yields the current day at 00:00:00. A row inserted at
                    // 14:35:10.123 gets that day at midnight. The default applies only when the
                    // value is null on insert.
                    b.Property<DateTime?>("EintDat")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(CONVERT([datetime],CONVERT([varchar],getdate(),(1)),(1)))");

                    // CONVERT style 14 keeps only hh:mi:ss:mmm. Converting back puts that time on
                    // datetime's base date. The row above gets 14:35:10.123 on the base date, so
                    // date and time of entry live in separate columns.
                    b.Property<DateTime?>("EintZeit")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(CONVERT([datetime],CONVERT([varchar],getdate(),(14)),(14)))");

                    b.Property<string>("Email")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    // This is the column Up adds. It is bool? to match the nullable bit, with no
                    // default.
                    b.Property<bool?>("ErstInteressePerDownload")
                        .HasColumnType("bit");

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

                    // A null value on insert stores false via the default 0.
                    b.Property<bool?>("Gesperrt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))")
                        .HasComment("Gibt an, ob der Datensatz für Mailings gesperrt ist.");

                    // HasPostAdresse is NOT NULL. Null on insert stores true; false is sent as
                    // false.
                    b.Property<bool?>("HasPostAdresse")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((1))");

                    b.Property<int?>("HerkunftID")
                        .HasColumnType("int");

                    b.Property<int?>("InteressensTypId")
                        .HasColumnType("int");

                    b.Property<int?>("InteressentSourceId")
                        .HasColumnType("int");

                    b.Property<string>("Internet2")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    // IsAZVW, IsKunde, IsTeilnehmerInformiert and IsVoraussetzungErfuellt are NOT
                    // NULL bits without defaults. Unset values are stored as false.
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

                    b.Property<string>("Material")
                        .HasColumnType("nvarchar(max)");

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

                    // The six print dates and PrintCRM use datetime, so they get that type's range
                    // and rounding, unlike the datetime2 columns above.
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

                    // A new interessent with Prioritaet null gets 2. Prioritaet is also the
                    // foreign key to the Prioritaet table, so the insert succeeds only if a row
                    // with idPrio 2 exists. Any explicit value must likewise match an existing
                    // idPrio.
                    b.Property<int?>("Prioritaet")
                        .ValueGeneratedOnAdd()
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

                    // Token holds at most eight characters.
                    b.Property<string>("Token")
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.Property<DateTime?>("VersanddatumPersonalverantwortlich")
                        .HasColumnType("datetime2");

                    b.Property<string>("Vorname")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    // Werbeart refers to a Werbeart row and Werbeart2 to a Werbeartdetail row. The
                    // relationship entries below set this up with constraints
                    // FK_interessent_Werbeart and FK_interessent_Werbeartdetail.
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

                    b.HasKey("INTID")
                        .IsClustered(false)
                        .HasName("aaaaainteressent_PK");

                    // Each foreign key column of interessent has its own non-unique index, used by
                    // joins to the lookup tables and by constraint checks when a lookup row is
                    // deleted.
                    b.HasIndex("HerkunftID");

                    b.HasIndex("InteressensTypId");

                    b.HasIndex("InteressentSourceId");

                    b.HasIndex("Prioritaet");

                    b.HasIndex("Werbeart");

                    b.HasIndex("Werbeart2");

                    b.ToTable("interessent", (string)null);
                });

            // InteressentAktion is a row per interessent and Aktion with a text Value, a sent flag
            // and an entry date. Both foreign keys are required ints. Neither index is unique, so
            // the same pair can appear more than once.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentAktion", b =>
                {
                    b.Property<int>("InteressentAktionId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("InteressentAktionId"));

                    b.Property<int>("AktionId")
                        .HasColumnType("int");

                    b.Property<bool?>("EMailSent")
                        .HasColumnType("bit");

                    b.Property<DateTime?>("EintragDatum")
                        .HasColumnType("datetime2");

                    b.Property<int>("INTID")
                        .HasColumnType("int");

                    b.Property<string>("Value")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("InteressentAktionId")
                        .HasName("PK_InteressentAktion");

                    b.HasIndex("AktionId");

                    b.HasIndex("INTID");

                    b.ToTable("InteressentAktion", (string)null);
                });

            // Notes are stored per interessent. NotizText is raw bytes in varbinary(max), and
            // Betreff is required.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentNotizen", b =>
                {
                    b.Property<int>("NotizId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("NotizId"));

                    b.Property<string>("Betreff")
                        .IsRequired()
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)");

                    // Datum and Uhrzeit are non-nullable DateTime with getdate() as default. Left
                    // at default(DateTime), EF Core omits them and both get the server's current
                    // time. Any other value is stored as given.
                    b.Property<DateTime>("Datum")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(getdate())");

                    // INTID is nullable, so a note may exist without an interessent. When it is
                    // set, the cascade below deletes the note with its interessent.
                    b.Property<int?>("INTID")
                        .HasColumnType("int");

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

                    b.HasKey("NotizId")
                        .HasName("PK_Notizen");

                    b.HasIndex("INTID");

                    b.HasIndex("NotizTyp");

                    b.ToTable("InteressentNotizen", (string)null);
                });

            // InteressentProtokoll stores before and after values as free text for one
            // interessent, with a required entry date that has no default.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentProtokoll", b =>
                {
                    b.Property<int>("ProtokollId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("ProtokollId"));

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

                    b.HasKey("ProtokollId")
                        .IsClustered(false)
                        .HasName("PK_Protokoll");

                    b.HasIndex("INTID");

                    b.ToTable("InteressentProtokoll", (string)null);
                });

            // Source names are capped at 200 characters and required. interessent refers to them
            // through InteressentSourceId.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentSource", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id"));

                    b.Property<string>("SourceName")
                        .IsRequired()
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.HasKey("Id")
                        .IsClustered(false)
                        .HasName("PK_InteressentSource");

                    b.ToTable("InteressentSource", (string)null);

                    // HasData makes these three rows part of the model, matched by Id. Migrations
                    // insert, update or delete rows so that the table matches. Their explicit Ids
                    // 1 to 3 are written into the identity column. A changed seed entry shows up
                    // as a data change in the next migration.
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

            // Kursart is the lookup behind Studiengang.id.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Kursart", b =>
                {
                    b.Property<int>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("id"));

                    b.Property<string>("Kursart1")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)")
                        .HasColumnName("Kursart");

                    b.HasKey("id")
                        .IsClustered(false)
                        .HasName("aaaaaKursart_PK");

                    b.ToTable("Kursart", (string)null);
                });

            // Material requires Kurzform (50 characters) and Name (500 characters).
            // Bereich.MaterialId and Studiengang.Material both point here.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Material", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id"));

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

                    b.ToTable("Material", (string)null);
                });

            // NotizTyp's key idNotizTyp is what InteressentNotizen.NotizTyp refers to. The text
            // sits in the column NotizTyp.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.NotizTyp", b =>
                {
                    b.Property<int>("idNotizTyp")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("idNotizTyp"));

                    b.Property<string>("NotizTyp1")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("nvarchar(150)")
                        .HasColumnName("NotizTyp");

                    b.HasKey("idNotizTyp");

                    b.ToTable("NotizTyp", (string)null);
                });

            // The key idPrio is the target of interessent.Prioritaet, including that column's
            // default 2.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Prioritaet", b =>
                {
                    b.Property<int>("idPrio")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("idPrio"));

                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    b.Property<int?>("Verkaufschance")
                        .HasColumnType("int");

                    b.HasKey("idPrio");

                    b.ToTable("Prioritaet", (string)null);
                });

            // Studiengang's key is STUDGANGID. The property named id is not the key but a nullable
            // foreign key to Kursart, and Bereich, Institut and Material are foreign keys as well.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Studiengang", b =>
                {
                    b.Property<int>("STUDGANGID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("STUDGANGID"));

                    b.Property<string>("Anschreiben")
                        .HasMaxLength(400)
                        .HasColumnType("nvarchar(400)");

                    b.Property<int?>("Bereich")
                        .HasColumnType("int");

                    b.Property<int?>("Fakultaet")
                        .HasColumnType("int");

                    // Institut, Ranking, STUDGANGID_OLD and id all default to 0 when null on
                    // insert. Because Institut and id are also foreign keys, a default 0 requires
                    // a matching row with key 0 in Institut or Kursart.
                    b.Property<int?>("Institut")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<bool>("Kursbeschreibung")
                        .HasColumnType("bit");

                    b.Property<int?>("Material")
                        .HasColumnType("int");

                    b.Property<bool?>("NichtPriorisiert")
                        .HasColumnType("bit");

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

                    b.Property<int?>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    // online is NOT NULL. Null on insert stores true; false is sent as false.
                    b.Property<bool?>("online")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((1))");

                    b.HasKey("STUDGANGID")
                        .IsClustered(false)
                        .HasName("aaaaaStudiengang_PK");

                    // Each of the four foreign key columns gets its own non-unique index.
                    b.HasIndex("Bereich");

                    b.HasIndex("Institut");

                    b.HasIndex("Material");

                    b.HasIndex("id");

                    b.ToTable("Studiengang", (string)null);
                });

            // Werbeart has a smallint Ranking (short? in C#) and an optional Institut link. Both
            // default to 0 when null on insert. For Institut, 0 must then exist as an Institut
            // key.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
                {
                    b.Property<int>("WerbeID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("WerbeID"));

                    b.Property<bool?>("AffiliateLead")
                        .HasColumnType("bit");

                    b.Property<int?>("Institut")
                        .ValueGeneratedOnAdd()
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
                        .HasColumnType("bit")
                        .HasComment("Wahr, wenn 3. Spalte der Werbeart angezeigt werden soll");

                    b.Property<bool>("aktiv")
                        .HasColumnType("bit");

                    b.HasKey("WerbeID")
                        .IsClustered(false)
                        .HasName("aaaaaWerbeart_PK");

                    b.HasIndex("Institut");

                    b.ToTable("Werbeart", (string)null);
                });

            // Werbeartdetail rows belong to a Werbeart through WerbeID, which defaults to 0 when
            // null on insert and is deleted with that Werbeart by cascade.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    b.Property<int>("WerbedetailID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("WerbedetailID"));

                    b.Property<bool?>("AffiliateLead")
                        .HasColumnType("bit");

                    b.Property<short?>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValueSql("((0))");

                    b.Property<int?>("WerbeID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<string>("Werbeart")
                        .HasMaxLength(80)
                        .HasColumnType("nvarchar(80)");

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

                    b.ToTable("Werbeartdetail", (string)null);
                });

            // From here on, each entry adds relationships to entities declared above. HasOne and
            // WithMany name the navigation on each side, HasForeignKey names the column, and
            // HasConstraintName the database constraint. OnDelete(DeleteBehavior.Cascade) makes
            // the database delete dependent rows with their principal.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Aktion", b =>
                {
                    // The link is optional because AktionSchduleId is int?. An Aktion may have no
                    // schedule.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.AktionSchedule", "AktionSchedule")
                        .WithMany("Aktionen")
                        .HasForeignKey("AktionSchduleId")
                        .HasConstraintName("FK_Aktion_Schedule");

                    b.Navigation("AktionSchedule");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionSchedule", b =>
                {
                    // The link is optional. A schedule may have no type.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.AktionScheduleTyp", "AktionScheduleTyp")
                        .WithMany("AktionSchedules")
                        .HasForeignKey("AktionScheduleTypId")
                        .HasConstraintName("FK_AktionSchedule_AktionScheduleTyp");

                    b.Navigation("AktionScheduleTyp");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionScheduleIntervall", b =>
                {
                    // This is the relationship Up creates: constraint
                    // FK_AktionScheduleIntervall_AktionSchedule on the AktionScheduleId column.
                    // Any change here needs a matching change to the constraint in a later
                    // migration.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.AktionSchedule", "AktionSchedule")
                        .WithMany("AktionScheduleIntervalls")
                        .HasForeignKey("AktionScheduleId")
                        .HasConstraintName("FK_AktionScheduleIntervall_AktionSchedule");

                    b.Navigation("AktionSchedule");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Bereich", b =>
                {
                    // The navigation is named MaterialNavigation because the class already has a
                    // MaterialId property. The same suffix pattern is used for Studiengang and
                    // interessent.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Material", "MaterialNavigation")
                        .WithMany("Bereich")
                        .HasForeignKey("MaterialId")
                        .HasConstraintName("Bereich_Material");

                    b.Navigation("MaterialNavigation");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.IndividuelleAnschreiben", b =>
                {
                    // This relationship is required and cascades. Deleting Institut 3 deletes
                    // every IndividuelleAnschreiben row with InstitutID 3.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "Institut")
                        .WithMany("IndividuelleAnschreiben")
                        .HasForeignKey("InstitutID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_InstitutID");

                    b.Navigation("Institut");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.intDet", b =>
                {
                    // Deleting an interessent deletes its intDet rows. The Studiengang
                    // relationship below declares no cascade.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("intDet")
                        .HasForeignKey("INTID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("FK_intDet_interessent");

                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Studiengang", "STUDGANG")
                        .WithMany("intDet")
                        .HasForeignKey("STUDGANGID")
                        .HasConstraintName("FK_intDet_Studiengang");

                    b.Navigation("INT");

                    b.Navigation("STUDGANG");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    // All six lookups of interessent are optional links on nullable int columns,
                    // and none declares a cascade.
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

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentAktion", b =>
                {
                    // Both sides are required and cascade. Deleting an Aktion removes all its
                    // InteressentAktion rows, and so does deleting an interessent.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Aktion", "Aktion")
                        .WithMany("InteressentAktions")
                        .HasForeignKey("AktionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_InteressentAktion_Aktion");

                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "Interessent")
                        .WithMany("InteressentAktions")
                        .HasForeignKey("INTID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_InteressentAktion_interessent");

                    b.Navigation("Aktion");

                    b.Navigation("Interessent");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentNotizen", b =>
                {
                    // The foreign key is optional but still cascades. Notes with an INTID are
                    // deleted with their interessent, and notes without one are unaffected.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("InteressentNotizen")
                        .HasForeignKey("INTID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("FK_InteressentNotizen_interessent");

                    // NotizTyp is a required foreign key. Each note must point to an existing
                    // NotizTyp row.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.NotizTyp", "NotizTypNavigation")
                        .WithMany("InteressentNotizen")
                        .HasForeignKey("NotizTyp")
                        .IsRequired()
                        .HasConstraintName("FK_InteressentNotizen_NotizTyp");

                    b.Navigation("INT");

                    b.Navigation("NotizTypNavigation");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentProtokoll", b =>
                {
                    // The link is required and cascades, so protocol rows never outlive their
                    // interessent.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("InteressentProtokoll")
                        .HasForeignKey("INTID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_InteressentProtokoll_Interessent");

                    b.Navigation("INT");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Studiengang", b =>
                {
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Bereich", "BereichNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Bereich")
                        .HasConstraintName("Studiengang_FK00");

                    // Deleting an Institut deletes its Studiengang rows by cascade, alongside its
                    // IndividuelleAnschreiben rows above.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "InstitutNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Institut")
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("Studiengang_FK01");

                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Material", "MaterialNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Material")
                        .HasConstraintName("Studiengang_Material");

                    // The Kursart link runs through the property id, which is why its navigation
                    // is called idNavigation.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Kursart", "idNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("id")
                        .HasConstraintName("Studiengang_FK02");

                    b.Navigation("BereichNavigation");

                    b.Navigation("InstitutNavigation");

                    b.Navigation("MaterialNavigation");

                    b.Navigation("idNavigation");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
                {
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "InstitutNavigation")
                        .WithMany("Werbeart")
                        .HasForeignKey("Institut")
                        .HasConstraintName("Werbeart_FK00");

                    b.Navigation("InstitutNavigation");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    // Deleting a Werbeart deletes its Werbeartdetail rows by cascade.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Werbeart", "Werbe")
                        .WithMany("Werbeartdetail")
                        .HasForeignKey("WerbeID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("FK_Werbeartdetail_Werbeart");

                    b.Navigation("Werbe");
                });

            // These last entries only name the collection navigations on the principal side of the
            // relationships above. They add no columns, indexes or constraints.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Aktion", b =>
                {
                    b.Navigation("InteressentAktions");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionSchedule", b =>
                {
                    b.Navigation("AktionScheduleIntervalls");

                    b.Navigation("Aktionen");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionScheduleTyp", b =>
                {
                    b.Navigation("AktionSchedules");
                });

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

            // interessent has four collections, one for each table that cascades from it.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    b.Navigation("InteressentAktions");

                    b.Navigation("InteressentNotizen");

                    b.Navigation("InteressentProtokoll");

                    b.Navigation("intDet");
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
                    b.Navigation("Bereich");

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

            // Werbeart has two collections: its detail rows and the interessent rows that point to
            // it through the Werbeart column.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
                {
                    b.Navigation("Werbeartdetail");

                    b.Navigation("interessent");
                });

            // This collection holds the interessent rows that point to this detail row through
            // Werbeart2.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    b.Navigation("interessent");
                });
#pragma warning restore 612, 618
        }
    }
}
