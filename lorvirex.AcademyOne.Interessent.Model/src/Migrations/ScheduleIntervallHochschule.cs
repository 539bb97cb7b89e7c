/*
 * Extends the AnschreibenScheduleIntervall table with three nullable columns and records the whole
 * entity model as it stands once those columns exist. Up adds the columns and Down drops the same
 * three, so applying and reverting mirror each other; reverting discards any values stored in
 * them. BuildTargetModel describes the model in three passes over entities named by string: first
 * each entity's columns, keys, indexes and table, then the foreign keys between entities, then the
 * collection navigations on the principal side. The DbContext and Migration attributes bind the
 * class to A1InteressentContext and fix its place in the migration order.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Interessent.Model.Migrations
{
    /// <summary>
    /// The DbContext attribute tells the EF Core tools which context this migration belongs to, so
    /// commands run for A1InteressentContext pick it up. The Migration attribute supplies the id
    /// that EF Core sorts migrations by and writes into its history table once Up has run. Changing
    /// that id makes an already migrated database treat this migration as not yet applied and try
    /// to add the columns again.
    /// </summary>
    [DbContext(typeof(A1InteressentContext))]
    [Migration("20230424080012_ScheduleIntervallHochschule")]
    public class ScheduleIntervallHochschule : Migration
    {
        /// <summary>
        /// All three columns are nullable, so SQL Server can add them to a table that already holds
        /// rows without needing a default value. Every existing row gets NULL in each new column
        /// and no existing data is rewritten.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable int, so an interval row may leave the day offset unset; code reading it
            // must handle null rather than assume zero.
            migrationBuilder.AddColumn<int>(
                name: "AddDaysLastAnschreiben",
                table: "AnschreibenScheduleIntervall",
                type: "int",
                nullable: true);

            // nvarchar(max) puts no length limit on this free-text column.
            migrationBuilder.AddColumn<string>(
                name: "Bemerkung",
                table: "AnschreibenScheduleIntervall",
                type: "nvarchar(max)",
                nullable: true);

            // Maps to a nullable bool. Existing rows start as NULL, which is neither true nor
            // false in SQL, so a query filtering on IsHochschule == false does not match them;
            // only rows explicitly set to false do.
            migrationBuilder.AddColumn<bool>(
                name: "IsHochschule",
                table: "AnschreibenScheduleIntervall",
                type: "bit",
                nullable: true);
        }

        /// <summary>
        /// Drops the three columns that Up added. No key, index or relationship in the model refers
        /// to them, so the three drops are independent and their order does not matter. Whatever
        /// was stored in them is lost, and running Up again brings the columns back empty.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "AddDaysLastAnschreiben",
                table: "AnschreibenScheduleIntervall");

            migrationBuilder.DropColumn(
                name: "Bemerkung",
                table: "AnschreibenScheduleIntervall");

            migrationBuilder.DropColumn(
                name: "IsHochschule",
                table: "AnschreibenScheduleIntervall");
        }

        /// <summary>
        /// Describes the complete model after this migration, including every table this migration
        /// leaves alone. EF Core takes it as the migration's target model, so it has to agree with
        /// the state Up leaves behind: the AnschreibenScheduleIntervall entity below lists the
        /// three new columns next to its older ones. Entities and properties are named by string,
        /// so this description does not depend on the entity classes as they are later changed.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // ProductVersion records the EF Core version this model was described with.
            // MaxIdentifierLength 128 is SQL Server's limit on identifier length; EF Core shortens
            // the key, index and constraint names it derives so they fit within it.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.5")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Sets IDENTITY(1,1) as the model-wide default for integer keys: the first row gets 1
            // and each later row the next higher value. The per-entity UseIdentityColumn calls
            // repeat the same seed 1 and increment 1 for each key.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder, 1L, 1);

            // Aktion maps to its own table with an identity key, nvarchar(max) text columns and
            // two non-null bit flags. AktionSchduleId, spelled as it stands so it matches the
            // database column, is the nullable foreign key to AktionSchedule that the relationship
            // section names FK_Aktion_Schedule.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Aktion", b =>
                {
                    // ValueGeneratedOnAdd together with UseIdentityColumn lets the database assign
                    // AktionId on insert, and EF Core reads the new value back into the entity
                    // after SaveChanges. New rows must leave the key at 0, since SQL Server
                    // rejects explicit values for an identity column unless IDENTITY_INSERT is on.
                    b.Property<int>("AktionId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AktionId"), 1L, 1);

                    b.Property<int?>("AktionSchduleId")
                        .HasColumnType("int");

                    // A non-nullable bool with no database default: the column is NOT NULL and a
                    // new row stores false unless the property is set.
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

                    // HasName gives the primary key constraint a fixed name instead of EF Core's
                    // convention name PK_Aktion, so the model matches a constraint that already
                    // exists under this name.
                    b.HasKey("AktionId")
                        .HasName("Aktion_PK");

                    // EF Core indexes each foreign key column by convention; this index serves
                    // joins to AktionSchedule and the lookup of dependent rows when a schedule is
                    // deleted.
                    b.HasIndex("AktionSchduleId");

                    // A null schema places the table in the database's default schema; every
                    // entity here is mapped the same way.
                    b.ToTable("Aktion", (string)null);
                });

            // AktionSchedule holds an optional window with nullable Start and Ende and an optional
            // AktionScheduleTyp. It is the principal for both Aktion and AktionScheduleIntervall.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionSchedule", b =>
                {
                    b.Property<int>("AktionScheduleId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AktionScheduleId"), 1L, 1);

                    b.Property<int?>("AktionScheduleTypId")
                        .HasColumnType("int");

                    // datetime2 covers the whole DateTime range, unlike datetime, so any DateTime
                    // value, DateTime.MinValue included, can be stored.
                    b.Property<DateTime?>("Ende")
                        .HasColumnType("datetime2");

                    b.Property<DateTime?>("Start")
                        .HasColumnType("datetime2");

                    // Fixed key constraint name, as for Aktion.
                    b.HasKey("AktionScheduleId")
                        .HasName("AktionSchedule_PK");

                    b.HasIndex("AktionScheduleTypId");

                    b.ToTable("AktionSchedule", (string)null);
                });

            // AktionScheduleIntervall is a child of AktionSchedule with a nullable int Intervall;
            // both the parent reference and the value may be null.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionScheduleIntervall", b =>
                {
                    b.Property<int>("AktionScheduleIntervallId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AktionScheduleIntervallId"), 1L, 1);

                    b.Property<int?>("AktionScheduleId")
                        .HasColumnType("int");

                    // Nullable int, so an interval row may exist without a value.
                    b.Property<int?>("Intervall")
                        .HasColumnType("int");

                    b.HasKey("AktionScheduleIntervallId")
                        .HasName("AktionScheduleIntervall_PK");

                    b.HasIndex("AktionScheduleId");

                    b.ToTable("AktionScheduleIntervall", (string)null);
                });

            // AktionScheduleTyp is a lookup table with an identity key and a name; AktionSchedule
            // rows refer to it through AktionScheduleTypId.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionScheduleTyp", b =>
                {
                    b.Property<int>("AktionScheduleTypId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AktionScheduleTypId"), 1L, 1);

                    b.Property<string>("Name")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("AktionScheduleTypId")
                        .HasName("AktionScheduleTyp_PK");

                    b.ToTable("AktionScheduleTyp", (string)null);
                });

            // The only entity this migration changes: AddDaysLastAnschreiben, Bemerkung and
            // IsHochschule are the three columns Up adds, while IntervallId, Aktiv and Datum were
            // already there. No relationship refers to this entity, so it stands alone in the
            // schema.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AnschreibenScheduleIntervall", b =>
                {
                    // Identity key under the name IntervallId.
                    b.Property<int>("IntervallId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("IntervallId"), 1L, 1);

                    b.Property<int?>("AddDaysLastAnschreiben")
                        .HasColumnType("int");

                    b.Property<bool>("Aktiv")
                        .HasColumnType("bit");

                    b.Property<string>("Bemerkung")
                        .HasColumnType("nvarchar(max)");

                    // A non-nullable DateTime with no database default: a row saved without
                    // setting Datum stores DateTime.MinValue, which datetime2 accepts.
                    b.Property<DateTime>("Datum")
                        .HasColumnType("datetime2");

                    b.Property<bool?>("IsHochschule")
                        .HasColumnType("bit");

                    // Without HasName the constraint carries EF Core's convention name
                    // PK_AnschreibenScheduleIntervall.
                    b.HasKey("IntervallId");

                    b.ToTable("AnschreibenScheduleIntervall", (string)null);
                });

            // Bereich holds up to six template names, an optional Material link and several
            // columns whose database defaults change what EF Core writes on insert, as described
            // at each of them.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Bereich", b =>
                {
                    b.Property<int>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("id"), 1L, 1);

                    // IsRequired makes the column NOT NULL, so a Bereich cannot be saved with
                    // Anschreiben null. HasComment stores the text as a column description in SQL
                    // Server; it appears in database tools but has no effect on queries.
                    b.Property<string>("Anschreiben")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)")
                        .HasComment("Standardanschreiben des Bereiches");

                    // Anschreiben2 to Anschreiben6 share the length and description of Anschreiben
                    // but are nullable, so only the first template is mandatory.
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

                    // Unlimited text, unlike the six 255-character template columns above.
                    b.Property<string>("AnschreibenPersonalverantwortlich")
                        .HasColumnType("nvarchar(max)");

                    // The property is called Bereich1 because C# does not allow a member to share
                    // the name of its enclosing type; HasColumnName keeps the database column
                    // named Bereich. Herkunft, Institut, Kursart, NotizTyp, Studiengang and
                    // Werbeart map a property with a 1 suffix to their own name in the same way.
                    b.Property<string>("Bereich1")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("Bereich");

                    b.Property<string>("Bilddateiname")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    // Plain nullable int; no relationship is configured for it.
                    b.Property<int?>("FakultaetsMappingId")
                        .HasColumnType("int");

                    // A database default together with ValueGeneratedOnAdd makes EF Core leave the
                    // column out of the INSERT whenever the property holds its CLR default. For
                    // this int? that default is null, so a new Bereich with InstitutID null is
                    // stored with 0, not NULL; NULL can only be written by a later update.
                    b.Property<int?>("InstitutID")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("int");

                    b.Property<int?>("MaterialId")
                        .HasColumnType("int");

                    // Nullable flag with no default, so it keeps three states: true, false or
                    // unset.
                    b.Property<bool?>("NichtPriorisiert")
                        .HasColumnType("bit");

                    // The same insert rule on a non-nullable int, whose CLR default is 0: a new
                    // Bereich with Ranking left at 0, or set to 0 on purpose, is stored as 1,
                    // while a value such as 5 is sent and stored unchanged. To keep 0, set it by
                    // an update after the insert.
                    b.Property<int>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((1))")
                        .HasColumnType("int");

                    // A bool? marked IsRequired gives a NOT NULL column. Null on insert is the CLR
                    // default, so the column is omitted and the database default stores true; an
                    // explicit false is sent and stays false.
                    b.Property<bool?>("aktiv")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((1))")
                        .HasColumnType("bit");

                    // Fixed key constraint name matching the existing database constraint.
                    b.HasKey("id")
                        .HasName("aaaaaBereich_PK");

                    // Makes the primary key non-clustered, so SQL Server keeps it in a separate
                    // index and the key does not decide the physical order of the rows.
                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("id"), false);

                    // Index on the foreign key to Material.
                    b.HasIndex("MaterialId");

                    b.ToTable("Bereich", (string)null);
                });

            // ChangeLog stands alone with no relationships: required Beschreibung and Version, an
            // optional Typ, a date and a Released flag.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.ChangeLog", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id"), 1L, 1);

                    // IsRequired with nvarchar(max): NOT NULL but without a length limit.
                    b.Property<string>("Beschreibung")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<DateTime>("Datum")
                        .HasColumnType("datetime2");

                    // Non-nullable flag with no default; new entries store false unless set.
                    b.Property<bool>("Released")
                        .HasColumnType("bit");

                    b.Property<string>("Typ")
                        .HasMaxLength(300)
                        .HasColumnType("nvarchar(300)");

                    // Required and capped at 300 characters; a longer value is rejected by SQL
                    // Server when the row is saved.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasMaxLength(300)
                        .HasColumnType("nvarchar(300)");

                    b.HasKey("Id")
                        .HasName("ChangeLog_PK");

                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("Id"), false);

                    b.ToTable("ChangeLog", (string)null);
                });

            // Herkunft is a lookup of short names with a gesperrt flag; interessent refers to it
            // through HerkunftID.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Herkunft", b =>
                {
                    b.Property<int>("HerkunftID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("HerkunftID"), 1L, 1);

                    // Only 15 characters, the shortest name column in this model; longer values
                    // are rejected on save.
                    b.Property<string>("Herkunft1")
                        .HasMaxLength(15)
                        .HasColumnType("nvarchar(15)")
                        .HasColumnName("Herkunft");

                    b.Property<bool>("gesperrt")
                        .HasColumnType("bit");

                    b.HasKey("HerkunftID")
                        .HasName("aaaaaHerkunft_PK");

                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("HerkunftID"), false);

                    b.ToTable("Herkunft", (string)null);
                });

            // IndividuelleAnschreiben holds a template name and a file path for one Institut.
            // Every row must name an Institut, and deleting that Institut deletes its rows, as
            // configured in the relationship section.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.IndividuelleAnschreiben", b =>
                {
                    b.Property<int>("DateiID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasComment("ID der Datei (AutoIncr.)");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("DateiID"), 1L, 1);

                    // Required path up to 500 characters including the file name, as the column
                    // description says.
                    b.Property<string>("DateiPfad")
                        .IsRequired()
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)")
                        .HasComment("Pfad zur Datei inklusive Dateiname");

                    // Non-nullable, which makes the relationship to Institut required.
                    b.Property<int>("InstitutID")
                        .HasColumnType("int")
                        .HasComment("Institut welches diese Datei benutzt");

                    b.Property<string>("VorlageName")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("nvarchar(150)")
                        .HasComment("Name des Vorlagedokumentes");

                    // Convention key name, PK_IndividuelleAnschreiben.
                    b.HasKey("DateiID");

                    // Index on the foreign key to Institut.
                    b.HasIndex("InstitutID");

                    b.ToTable("IndividuelleAnschreiben", (string)null);
                });

            // Institut holds the template columns Anschreiben to Anschreiben6, day offsets and Use
            // flags numbered 2 to 6, five reminder label flags and a CRM mailing offset. It is the
            // principal for IndividuelleAnschreiben, Studiengang and Werbeart.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Institut", b =>
                {
                    b.Property<int>("INSTITUTID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("INSTITUTID"), 1L, 1);

                    // AddDaysAnschreiben2 to AddDaysAnschreiben6 are NOT NULL with no default, so
                    // a new Institut stores 0 in each unless they are set.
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

                    // Default 10 with ValueGeneratedOnAdd: an AddDaysCRMMailing of 0 on insert is
                    // left out and stored as 10, while a value of 7 is stored as 7. Keeping 0
                    // takes an update after the insert.
                    b.Property<int>("AddDaysCRMMailing")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((10))")
                        .HasColumnType("int");

                    // The first template allows 200 characters, the numbered ones 500.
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

                    // Unlimited text, as in Bereich.
                    b.Property<string>("AnschreibenPersonalverantwortlich")
                        .HasColumnType("nvarchar(max)");

                    // Institut1 maps to the column Institut, for the reason given at Bereich1.
                    b.Property<string>("Institut1")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)")
                        .HasColumnName("Institut");

                    // IsErinnerung1Etikett to IsErinnerung5Etikett are nullable, so each has an
                    // unset state besides true and false.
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

                    // Separate template column with its own description, capped at 500 characters.
                    b.Property<string>("LBAnschreiben")
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)")
                        .HasComment("Anschreiben für Studienbeschreibungen");

                    // UseAnschreiben2 to UseAnschreiben6 are NOT NULL with no default, so a new
                    // Institut stores false in each unless set.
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

                    // Fixed key constraint name.
                    b.HasKey("INSTITUTID")
                        .HasName("aaaaaInstitut_PK");

                    // Non-clustered primary key, as in Bereich.
                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("INSTITUTID"), false);

                    b.ToTable("Institut", (string)null);
                });

            // InteressensTyp is a lookup with a required Bezeichnung and free-text Beschreibung;
            // interessent refers to it through InteressensTypId.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressensTyp", b =>
                {
                    b.Property<int>("InteressensTypId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("InteressensTypId"), 1L, 1);

                    b.Property<string>("Beschreibung")
                        .HasColumnType("nvarchar(max)");

                    // Required, capped at 300 characters.
                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasMaxLength(300)
                        .HasColumnType("nvarchar(300)");

                    // Convention key name, PK_InteressensTyp.
                    b.HasKey("InteressensTypId");

                    b.ToTable("InteressensTyp", (string)null);
                });

            // InteressentAktion connects one interessent with one Aktion and carries Value,
            // EintragDatum and EMailSent for that pair. Both foreign keys are required and
            // cascade, so deleting either side deletes these rows. The two indexes are not unique,
            // so the same pair may occur in several rows.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentAktion", b =>
                {
                    b.Property<int>("InteressentAktionId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("InteressentAktionId"), 1L, 1);

                    // Non-nullable, so every row must reference an existing Aktion.
                    b.Property<int>("AktionId")
                        .HasColumnType("int");

                    // Nullable flag with no default; a new row leaves it NULL unless set.
                    b.Property<bool?>("EMailSent")
                        .HasColumnType("bit");

                    b.Property<DateTime?>("EintragDatum")
                        .HasColumnType("datetime2");

                    // Non-nullable, so every row must reference an existing interessent.
                    b.Property<int>("INTID")
                        .HasColumnType("int");

                    // Free-text payload with no length limit.
                    b.Property<string>("Value")
                        .HasColumnType("nvarchar(max)");

                    // Fixed key constraint name.
                    b.HasKey("InteressentAktionId")
                        .HasName("PK_InteressentAktion");

                    // Separate indexes on each foreign key, one per side of the pair.
                    b.HasIndex("AktionId");

                    b.HasIndex("INTID");

                    b.ToTable("InteressentAktion", (string)null);
                });

            // InteressentNotizen holds notes with a required subject, a binary body, a note type
            // and a completion flag. The link to interessent is optional but cascades on delete;
            // the link to NotizTyp is required.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentNotizen", b =>
                {
                    b.Property<int>("NotizId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("NotizId"), 1L, 1);

                    // Required subject, up to 500 characters.
                    b.Property<string>("Betreff")
                        .IsRequired()
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)");

                    // getdate() as default with ValueGeneratedOnAdd: left at DateTime's default on
                    // insert, the column is omitted and the server's current date and time are
                    // stored. This matters because a datetime column cannot hold
                    // DateTime.MinValue, so sending the CLR default would fail.
                    b.Property<DateTime>("Datum")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("(getdate())")
                        .HasColumnType("datetime");

                    // Nullable here, unlike in InteressentAktion and InteressentProtokoll, so a
                    // note can exist without an interessent.
                    b.Property<int?>("INTID")
                        .HasColumnType("int");

                    // The body is stored as bytes rather than text, so the database cannot search
                    // or compare its content as a string.
                    b.Property<byte[]>("NotizText")
                        .HasColumnType("varbinary(max)");

                    // NotizTyp is the int foreign key to the NotizTyp table; the related entity is
                    // reached through NotizTypNavigation.
                    b.Property<int>("NotizTyp")
                        .HasColumnType("int");

                    // Non-nullable flags with no default: OutlookTaskCreated and abgeschlossen
                    // start as false unless set.
                    b.Property<bool>("OutlookTaskCreated")
                        .HasColumnType("bit");

                    // Same default as Datum, on a separate column.
                    b.Property<DateTime>("Uhrzeit")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("(getdate())")
                        .HasColumnType("datetime");

                    b.Property<bool>("abgeschlossen")
                        .HasColumnType("bit");

                    // Fixed key constraint name.
                    b.HasKey("NotizId")
                        .HasName("PK_Notizen");

                    // Indexes on both foreign keys.
                    b.HasIndex("INTID");

                    b.HasIndex("NotizTyp");

                    b.ToTable("InteressentNotizen", (string)null);
                });

            // InteressentProtokoll records a before and after value, a clerk name and a timestamp
            // for one interessent. The link is required and cascades, so deleting an interessent
            // deletes its protocol rows.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentProtokoll", b =>
                {
                    b.Property<int>("ProtokollId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("ProtokollId"), 1L, 1);

                    // Non-nullable with no default: an entry saved without a time stores
                    // DateTime.MinValue.
                    b.Property<DateTime>("EintragDatum")
                        .HasColumnType("datetime2");

                    b.Property<int>("INTID")
                        .HasColumnType("int");

                    b.Property<string>("Sachbearbeiter")
                        .HasColumnType("nvarchar(max)");

                    // WertNachher and WertVorher are unlimited text, so values of any type are
                    // kept as strings.
                    b.Property<string>("WertNachher")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("WertVorher")
                        .HasColumnType("nvarchar(max)");

                    // Fixed key constraint name.
                    b.HasKey("ProtokollId")
                        .HasName("PK_Protokoll");

                    // Non-clustered primary key.
                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("ProtokollId"), false);

                    // Index on the foreign key to interessent.
                    b.HasIndex("INTID");

                    b.ToTable("InteressentProtokoll", (string)null);
                });

            // InteressentSource is a lookup with a required name; interessent refers to it through
            // InteressentSourceId, and its first rows are seeded below.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentSource", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id"), 1L, 1);

                    // Required, up to 200 characters.
                    b.Property<string>("SourceName")
                        .IsRequired()
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    // Fixed key constraint name.
                    b.HasKey("Id")
                        .HasName("PK_InteressentSource");

                    // Non-clustered primary key.
                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("Id"), false);

                    b.ToTable("InteressentSource", (string)null);

                    // HasData seeds three rows with fixed ids 1 to 3. EF Core inserts them with
                    // explicit key values despite the identity column and matches them by key
                    // whenever the model changes: editing a SourceName turns into an update of
                    // that row, while changing or removing an Id turns into a delete. SQL Server
                    // moves the identity counter past explicitly inserted keys, so rows the
                    // application adds later do not collide with 1 to 3.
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

            // Kursart is a lookup of course kinds; Studiengang refers to it through its id column.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Kursart", b =>
                {
                    b.Property<int>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("id"), 1L, 1);

                    // Kursart1 maps to the column Kursart, for the reason given at Bereich1.
                    b.Property<string>("Kursart1")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)")
                        .HasColumnName("Kursart");

                    // Fixed key constraint name.
                    b.HasKey("id")
                        .HasName("aaaaaKursart_PK");

                    // Non-clustered primary key.
                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("id"), false);

                    b.ToTable("Kursart", (string)null);
                });

            // Material has an Aktiv flag, a required short form and a required name; it is the
            // principal for both Bereich and Studiengang.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Material", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id"), 1L, 1);

                    b.Property<bool>("Aktiv")
                        .HasColumnType("bit");

                    // Required short form, capped at 50 characters.
                    b.Property<string>("Kurzform")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    // Required name, capped at 500 characters.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)");

                    // Convention key name, PK_Material.
                    b.HasKey("Id");

                    b.ToTable("Material", (string)null);
                });

            // NotizTyp is a lookup whose key property is idNotizTyp; InteressentNotizen requires a
            // reference to it.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.NotizTyp", b =>
                {
                    b.Property<int>("idNotizTyp")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("idNotizTyp"), 1L, 1);

                    // NotizTyp1 maps to the column NotizTyp and is required.
                    b.Property<string>("NotizTyp1")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("nvarchar(150)")
                        .HasColumnName("NotizTyp");

                    // Convention key name, PK_NotizTyp.
                    b.HasKey("idNotizTyp");

                    b.ToTable("NotizTyp", (string)null);
                });

            // Prioritaet is a lookup with a required Bezeichnung and an optional Verkaufschance;
            // interessent refers to it through its Prioritaet column.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Prioritaet", b =>
                {
                    b.Property<int>("idPrio")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("idPrio"), 1L, 1);

                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    // Nullable int, so a priority may leave the value unset.
                    b.Property<int?>("Verkaufschance")
                        .HasColumnType("int");

                    // Convention key name, PK_Prioritaet.
                    b.HasKey("idPrio");

                    b.ToTable("Prioritaet", (string)null);
                });

            // Studiengang refers to Bereich, Institut, Material and Kursart through nullable int
            // columns; the first three carry the names of the entities they point to, while the
            // Kursart link uses the column id. The related entities are reached through properties
            // with a Navigation suffix, idNavigation for Kursart.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Studiengang", b =>
                {
                    b.Property<int>("STUDGANGID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("STUDGANGID"), 1L, 1);

                    // Up to 400 characters.
                    b.Property<string>("Anschreiben")
                        .HasMaxLength(400)
                        .HasColumnType("nvarchar(400)");

                    // Foreign key to Bereich, stored under the entity's name.
                    b.Property<int?>("Bereich")
                        .HasColumnType("int");

                    b.Property<int?>("Fakultaet")
                        .HasColumnType("int");

                    // Default 0 with ValueGeneratedOnAdd: an Institut left null on insert is
                    // stored as 0, as explained at Bereich.InstitutID.
                    b.Property<int?>("Institut")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("int");

                    // Non-nullable with no default; a new row stores false unless set.
                    b.Property<bool>("Kursbeschreibung")
                        .HasColumnType("bit");

                    b.Property<int?>("Material")
                        .HasColumnType("int");

                    b.Property<bool?>("NichtPriorisiert")
                        .HasColumnType("bit");

                    // Ranking and STUDGANGID_OLD follow the same rule: null on insert is replaced
                    // by 0.
                    b.Property<int?>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("int");

                    b.Property<int?>("STUDGANGID_OLD")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("int");

                    // Studiengang1 maps to the column Studiengang, for the reason given at
                    // Bereich1.
                    b.Property<string>("Studiengang1")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)")
                        .HasColumnName("Studiengang");

                    // Unlike Bereich.aktiv this flag is a plain bool with no default, so a new
                    // Studiengang is stored as inactive unless set.
                    b.Property<bool>("aktiv")
                        .HasColumnType("bit");

                    // id is the foreign key to Kursart configured as Studiengang_FK02, not this
                    // table's key, which is STUDGANGID; a null on insert is replaced by 0 like the
                    // columns above.
                    b.Property<int?>("id")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("int");

                    // NOT NULL with default 1: null on insert is omitted and stored as true, while
                    // an explicit false stays false.
                    b.Property<bool?>("online")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((1))")
                        .HasColumnType("bit");
                    
                    // Fixed key constraint name.
                    b.HasKey("STUDGANGID")
                        .HasName("aaaaaStudiengang_PK");

                    // Non-clustered primary key.
                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("STUDGANGID"), false);

                    // One index for each of the four foreign keys.
                    b.HasIndex("Bereich");

                    b.HasIndex("Institut");

                    b.HasIndex("Material");

                    b.HasIndex("id");

                    b.ToTable("Studiengang", (string)null);
                });

            // Werbeart belongs to an Institut and is the parent of Werbeartdetail; interessent
            // refers to it through its Werbeart column.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
                {
                    b.Property<int>("WerbeID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("WerbeID"), 1L, 1);

                    // Nullable flag, unset unless written.
                    b.Property<bool?>("AffiliateLead")
                        .HasColumnType("bit");

                    // Default 0: an Institut left null on insert is stored as 0.
                    b.Property<int?>("Institut")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("int");

                    // smallint maps to short?, so values must fit between -32768 and 32767; null
                    // on insert is stored as 0.
                    b.Property<short?>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("smallint");

                    // Werbeart1 maps to the column Werbeart, for the reason given at Bereich1.
                    b.Property<string>("Werbeart1")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("Werbeart");

                    // NOT NULL with no default; the text stored as the column description travels
                    // with the database.
                    b.Property<bool>("WerbeartFreiText")
                        .HasColumnType("bit")
                        .HasComment("Wahr, wenn 3. Spalte der Werbeart angezeigt werden soll");

                    b.Property<bool>("aktiv")
                        .HasColumnType("bit");

                    // Fixed key constraint name.
                    b.HasKey("WerbeID")
                        .HasName("aaaaaWerbeart_PK");

                    // Non-clustered primary key.
                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("WerbeID"), false);

                    // Index on the foreign key to Institut.
                    b.HasIndex("Institut");

                    b.ToTable("Werbeart", (string)null);
                });

            // Werbeartdetail is a child of Werbeart through WerbeID and is deleted with it;
            // interessent refers to it through Werbeart2.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    b.Property<int>("WerbedetailID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("WerbedetailID"), 1L, 1);

                    b.Property<bool?>("AffiliateLead")
                        .HasColumnType("bit");

                    // Same smallint range and default rule as Werbeart.Ranking.
                    b.Property<short?>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("smallint");

                    // Default 0: a WerbeID left null on insert is stored as 0.
                    b.Property<int?>("WerbeID")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("int");

                    // Plain text, up to 80 characters; it is not a foreign key.
                    b.Property<string>("Werbeart")
                        .HasMaxLength(80)
                        .HasColumnType("nvarchar(80)");

                    // The column description says this flag takes precedence over the one in
                    // Werbeart; nothing in the model enforces that, so code combining the two must
                    // apply it.
                    b.Property<bool>("WerbeartFreiText")
                        .HasColumnType("bit")
                        .HasComment("Wahr, wenn 3. Spalte der Werbeart angezeigt werden soll; Dieser Wert \"schlägt\" Wert in Werbeart");

                    // aktuell and online are NOT NULL with no default and start as false.
                    b.Property<bool>("aktuell")
                        .HasColumnType("bit");

                    b.Property<bool>("online")
                        .HasColumnType("bit");

                    // Fixed key constraint name.
                    b.HasKey("WerbedetailID")
                        .HasName("aaaaaWerbeartdetail_PK");

                    // Non-clustered primary key.
                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("WerbedetailID"), false);

                    // Index on the foreign key to Werbeart.
                    b.HasIndex("WerbeID");

                    b.ToTable("Werbeartdetail", (string)null);
                });

            // intDet links an interessent to a Studiengang and keeps flags, dates and a rank for
            // that link. Deleting the interessent deletes these rows; the Studiengang link has no
            // cascade.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.intDet", b =>
                {
                    b.Property<int>("INTDetID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("INTDetID"), 1L, 1);

                    // AltBrief, Broschuere and Lehrgangsbeschreibung share this pattern: null on
                    // insert is omitted and stored as false, while an explicit true or false is
                    // sent as given.
                    b.Property<bool?>("AltBrief")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("bit");

                    // Stored as text of up to 50 characters, not as a date type, so the database
                    // sorts and compares it as a string.
                    b.Property<string>("AltDatum")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    // BroschDatum and LBDatum use datetime, whose range is smaller than
                    // DateTime's, unlike the datetime2 columns elsewhere in this model.
                    b.Property<DateTime?>("BroschDatum")
                        .HasColumnType("datetime");

                    b.Property<bool?>("Broschuere")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("bit");

                    b.Property<int?>("INTID")
                        .HasColumnType("int");

                    b.Property<DateTime?>("LBDatum")
                        .HasColumnType("datetime");

                    // At most two characters.
                    b.Property<string>("LBflag")
                        .HasMaxLength(2)
                        .HasColumnType("nvarchar(2)");

                    b.Property<bool?>("Lehrgangsbeschreibung")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("bit");

                    b.Property<int?>("Rank")
                        .HasColumnType("int");

                    // Default 0: a STUDGANGID left null on insert is stored as 0.
                    b.Property<int?>("STUDGANGID")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("int");

                    // Fixed key constraint name.
                    b.HasKey("INTDetID")
                        .HasName("aaaaaintDet_PK");

                    // Non-clustered primary key.
                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("INTDetID"), false);

                    // Indexes on both foreign keys.
                    b.HasIndex("INTID");

                    b.HasIndex("STUDGANGID");

                    b.ToTable("intDet", (string)null);
                });

            // interessent is the central person record: it refers to six lookup tables (Herkunft,
            // InteressensTyp, InteressentSource, Prioritaet, Werbeart, Werbeartdetail) and is the
            // principal for InteressentAktion, InteressentNotizen, InteressentProtokoll and
            // intDet, all four of which cascade on delete.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    b.Property<int>("INTID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("INTID"), 1L, 1);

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

                    // Nullable uniqueidentifier; no index or unique constraint is configured on
                    // it.
                    b.Property<Guid?>("DoubleOptInKey")
                        .HasColumnType("uniqueidentifier");

                    b.Property<DateTime?>("DoubleOptInVersandDatum")
                        .HasColumnType("datetime2");

                    // Plain nullable int; no relationship is configured for it.
                    b.Property<int?>("Doublette")
                        .HasColumnType("int");

                    // Converting getdate() to varchar with style 1 keeps only the date as
                    // mm/dd/yy, and converting back yields midnight of that day. A row inserted at
                    // 14:35:12 therefore stores that day at 00:00:00. Like the other defaults, it
                    // applies only when EintDat is null on insert.
                    b.Property<DateTime?>("EintDat")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("(CONVERT([datetime],CONVERT([varchar],getdate(),(1)),(1)))")
                        .HasColumnType("datetime");

                    // Style 14 keeps only hh:mi:ss:mmm, and turning a time-only string back into
                    // datetime fills in SQL Server's base date. A row inserted at 14:35:12.347
                    // therefore stores the base date with 14:35:12.347, so EintDat and EintZeit
                    // hold the date and the time of the insert in separate columns.
                    b.Property<DateTime?>("EintZeit")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("(CONVERT([datetime],CONVERT([varchar],getdate(),(14)),(14)))")
                        .HasColumnType("datetime");

                    b.Property<string>("Email")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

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

                    // Default 0: null on insert is stored as false, so new records are not blocked
                    // for mailings unless set.
                    b.Property<bool?>("Gesperrt")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("bit")
                        .HasComment("Gibt an, ob der Datensatz für Mailings gesperrt ist.");

                    // NOT NULL with default 1: null on insert is stored as true, while an explicit
                    // false stays false.
                    b.Property<bool?>("HasPostAdresse")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((1))")
                        .HasColumnType("bit");

                    // HerkunftID, InteressensTypId and InteressentSourceId are optional foreign
                    // keys to their lookup tables.
                    b.Property<int?>("HerkunftID")
                        .HasColumnType("int");

                    b.Property<int?>("InteressensTypId")
                        .HasColumnType("int");

                    b.Property<int?>("InteressentSourceId")
                        .HasColumnType("int");

                    b.Property<string>("Internet2")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    // IsAZVW, IsKunde, IsTeilnehmerInformiert and IsVoraussetzungErfuellt are
                    // plain bools with no default and start as false.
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

                    // Nullable datetime2, unset until written.
                    b.Property<DateTime?>("LastAnschreibenScheduleIntervall")
                        .HasColumnType("datetime2");

                    b.Property<string>("LeadId")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    // Free text with no length limit; it is not a foreign key to the Material
                    // table, since no relationship is configured for it.
                    b.Property<string>("Material")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Mobil")
                        .HasMaxLength(75)
                        .HasColumnType("nvarchar(75)");

                    // Non-nullable flag with no default.
                    b.Property<bool>("MultiBereich")
                        .HasColumnType("bit");

                    b.Property<string>("Nachname")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    // Plain nullable int; no relationship is configured for it.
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

                    // PrintAnschreiben1 to PrintAnschreiben6 are nullable datetime columns, null
                    // until a value is written.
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

                    // The column description says this holds the date of the last CRM mailing.
                    b.Property<DateTime?>("PrintCRM")
                        .HasColumnType("datetime")
                        .HasComment("Datum des letzten CRM-Mailings");

                    // Default 2 and also the foreign key FK_interessent_Prioritaet: a new
                    // interessent with Prioritaet null is stored with 2, so a Prioritaet row with
                    // idPrio 2 must exist or the insert fails the foreign key check.
                    b.Property<int?>("Prioritaet")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((2))")
                        .HasColumnType("int");

                    b.Property<string>("Strasse")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    // Default 0: null on insert is stored as false.
                    b.Property<bool?>("Student")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValueSql("((0))")
                        .HasColumnType("bit");

                    b.Property<string>("Tel")
                        .HasMaxLength(75)
                        .HasColumnType("nvarchar(75)");

                    b.Property<string>("Titel")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    // At most eight characters.
                    b.Property<string>("Token")
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.Property<DateTime?>("VersanddatumPersonalverantwortlich")
                        .HasColumnType("datetime2");

                    b.Property<string>("Vorname")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    // Werbeart points to Werbeart.WerbeID and Werbeart2 to
                    // Werbeartdetail.WerbedetailID, as configured in the relationship section.
                    b.Property<int?>("Werbeart")
                        .HasColumnType("int");

                    b.Property<int?>("Werbeart2")
                        .HasColumnType("int");

                    // Plain text up to 200 characters, not a foreign key.
                    b.Property<string>("Werbedetail")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.Property<string>("coAdresse")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    // Fixed key constraint name.
                    b.HasKey("INTID")
                        .HasName("aaaaainteressent_PK");

                    // Non-clustered primary key.
                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("INTID"), false);

                    // One index for each of the six foreign keys.
                    b.HasIndex("HerkunftID");

                    b.HasIndex("InteressensTypId");

                    b.HasIndex("InteressentSourceId");

                    b.HasIndex("Prioritaet");

                    b.HasIndex("Werbeart");

                    b.HasIndex("Werbeart2");

                    b.ToTable("interessent", (string)null);
                });

            // Second pass: foreign keys. Each HasOne names the principal type and this side's
            // navigation, WithMany the inverse collection, HasForeignKey the column and
            // HasConstraintName the constraint. Where no OnDelete is given, EF Core uses
            // ClientSetNull: the database constraint takes no action, so deleting a principal that
            // is still referenced fails unless the dependents are loaded and their keys cleared
            // first.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Aktion", b =>
                {
                    // Optional link from Aktion to its schedule through AktionSchduleId; a
                    // schedule with actions cannot be deleted in the database while they still
                    // refer to it.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.AktionSchedule", "AktionSchedule")
                        .WithMany("Aktionen")
                        .HasForeignKey("AktionSchduleId")
                        .HasConstraintName("FK_Aktion_Schedule");

                    b.Navigation("AktionSchedule");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionSchedule", b =>
                {
                    // Optional link to the schedule type, with no cascade.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.AktionScheduleTyp", "AktionScheduleTyp")
                        .WithMany("AktionSchedules")
                        .HasForeignKey("AktionScheduleTypId")
                        .HasConstraintName("FK_AktionSchedule_AktionScheduleTyp");

                    b.Navigation("AktionScheduleTyp");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionScheduleIntervall", b =>
                {
                    // Optional link from an interval to its schedule, with no cascade.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.AktionSchedule", "AktionSchedule")
                        .WithMany("AktionScheduleIntervalls")
                        .HasForeignKey("AktionScheduleId")
                        .HasConstraintName("FK_AktionScheduleIntervall_AktionSchedule");

                    b.Navigation("AktionSchedule");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Bereich", b =>
                {
                    // Optional link to Material under the constraint Bereich_Material, with no
                    // cascade.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Material", "MaterialNavigation")
                        .WithMany("Bereich")
                        .HasForeignKey("MaterialId")
                        .HasConstraintName("Bereich_Material");

                    b.Navigation("MaterialNavigation");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.IndividuelleAnschreiben", b =>
                {
                    // Required and cascading: deleting an Institut deletes its
                    // IndividuelleAnschreiben rows in the database. IsRequired matches the
                    // non-nullable InstitutID.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "Institut")
                        .WithMany("IndividuelleAnschreiben")
                        .HasForeignKey("InstitutID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_InstitutID");

                    b.Navigation("Institut");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentAktion", b =>
                {
                    // Both sides cascade, so deleting an Aktion or an interessent removes every
                    // InteressentAktion row that refers to it.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Aktion", "Aktion")
                        .WithMany("InteressentAktions")
                        .HasForeignKey("AktionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_InteressentAktion_Aktion");

                    // Required link to interessent, likewise cascading.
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
                    // Optional because INTID is nullable, but still cascading: deleting an
                    // interessent deletes its notes, while notes with INTID null belong to no
                    // interessent and are unaffected.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("InteressentNotizen")
                        .HasForeignKey("INTID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("FK_InteressentNotizen_interessent");

                    // Required without OnDelete, so a NotizTyp that notes still refer to cannot be
                    // deleted.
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
                    // Required and cascading: protocol rows are deleted with their interessent.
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
                    // Optional link to Bereich with no cascade; a Bereich used by a Studiengang
                    // cannot be deleted in the database.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Bereich", "BereichNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Bereich")
                        .HasConstraintName("Studiengang_FK00");

                    // The only cascading link of Studiengang: deleting an Institut deletes its
                    // Studiengang rows. Because FK_intDet_Studiengang has no cascade, the whole
                    // delete fails while any intDet row still points at one of those Studiengang
                    // rows.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "InstitutNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Institut")
                        .HasConstraintName("Studiengang_FK01")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Optional link to Material, with no cascade.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Material", "MaterialNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Material")
                        .HasConstraintName("Studiengang_Material");

                    // The Kursart link runs through the id column, with no cascade.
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
                    // Optional link to Institut with no cascade, so an Institut that still has
                    // Werbeart rows cannot be deleted.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "InstitutNavigation")
                        .WithMany("Werbeart")
                        .HasForeignKey("Institut")
                        .HasConstraintName("Werbeart_FK00");

                    b.Navigation("InstitutNavigation");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    // Cascading: deleting a Werbeart deletes its details. Because interessent
                    // refers to details through Werbeart2 without cascade, that delete fails while
                    // any interessent still points at one of them.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Werbeart", "Werbe")
                        .WithMany("Werbeartdetail")
                        .HasForeignKey("WerbeID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("FK_Werbeartdetail_Werbeart");

                    b.Navigation("Werbe");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.intDet", b =>
                {
                    // Deleting an interessent deletes its intDet rows even though INTID is
                    // nullable.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("intDet")
                        .HasForeignKey("INTID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("FK_intDet_interessent");

                    // Optional link to Studiengang with no cascade.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Studiengang", "STUDGANG")
                        .WithMany("intDet")
                        .HasForeignKey("STUDGANGID")
                        .HasConstraintName("FK_intDet_Studiengang");

                    b.Navigation("INT");

                    b.Navigation("STUDGANG");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    // The six lookup links of interessent, none of them cascading: a lookup row
                    // still referenced by an interessent cannot be deleted in the database.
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

                    // Werbeart2 points to Werbeartdetail, not to Werbeart, and is reached through
                    // Werbeart2Navigation.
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

            // Third pass: the collection navigations on each principal, each naming the inverse
            // given in a WithMany call above, so both ends of every relationship are known to the
            // model.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Aktion", b =>
                {
                    b.Navigation("InteressentAktions");
                });

            // Two collections, one for each relationship that names AktionSchedule as principal.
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

            // Three collections, matching the three relationships that point to Institut.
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

            // Material is the principal for both Bereich and Studiengang.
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

            // Werbeart has its details and the interessent rows that refer to it directly.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
                {
                    b.Navigation("Werbeartdetail");

                    b.Navigation("interessent");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    b.Navigation("interessent");
                });

            // The four child collections of interessent; all four relationships cascade, so
            // deleting an interessent removes its rows in InteressentAktion, InteressentNotizen,
            // InteressentProtokoll and intDet.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    b.Navigation("InteressentAktions");

                    b.Navigation("InteressentNotizen");

                    b.Navigation("InteressentProtokoll");

                    b.Navigation("intDet");
                });
        }
    }
}
