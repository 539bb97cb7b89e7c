/*
 * Records the SQL Server schema of the A1InteressentContext model as it stood at the latest
 * migration. EF Core's migrations tooling compares this recorded model with the current one to
 * work out what the next migration must change. BuildModel makes three passes over the same entity
 * names. The first declares each table's columns, keys, indexes and seed rows. The second adds
 * each dependent's foreign keys, delete behavior and constraint names. The third names the
 * collection navigations on the principal side. Entities are referenced by full type name as
 * strings, so this code compiles whatever the entity classes look like.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using lorvirex.AcademyOne.Interessent.Model;

#nullable disable

namespace lorvirex.AcademyOne.Interessent.Model.Migrations
{
    [DbContext(typeof(A1InteressentContext))]
    partial class A1InteressentContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// EF Core calls this to rebuild the prior model in memory; nothing here touches the
        /// database. Editing it by hand changes what the next migration diff assumes already
        /// exists, so a column changed only here would be silently left out of the next migration.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // MaxIdentifierLength 128 is SQL Server's identifier limit. EF Core shortens names it
            // builds itself, such as default index and foreign key names, to fit within it.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Makes an identity with seed 1 and increment 1 the model-wide default for integer
            // keys. The per-property UseIdentityColumn calls below repeat the same values, so on a
            // freshly created table the first inserted row gets key 1 and the next gets 2.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder, 1L, 1);

            // Action definitions. Each row holds a name, an e-mail subject and body, a send flag
            // and two free-text command columns, and may point to an AktionSchedule. Attachments,
            // text blocks and per-interessent records refer back to it through the relationships
            // in the second pass.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Aktion", b =>
                {
                    // ValueGeneratedOnAdd on an identity key makes EF leave AktionId out of the
                    // INSERT. EF then reads the value the database assigned back into the entity
                    // during SaveChanges.
                    b.Property<int>("AktionId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AktionId"), 1L, 1);

                    // This nullable int is the foreign key to AktionSchedule. The HasIndex below
                    // and the HasForeignKey call in the second pass both name AktionSchduleId
                    // exactly as written, so renaming the property means changing all three places
                    // together.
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

                    // Both command columns are plain nvarchar(max) text. The schema neither limits
                    // nor interprets what they hold.
                    b.Property<string>("LINQCommand")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Name")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("SQLCommand")
                        .HasColumnType("nvarchar(max)");

                    // This is a non-nullable bool with no database default, so EF writes it on
                    // every insert. An entity that never set it is stored as 0.
                    b.Property<bool>("SendEMail")
                        .HasColumnType("bit");

                    // HasName pins the constraint name to Aktion_PK instead of EF's default
                    // PK_Aktion. Later migrations that alter or drop the key must address the
                    // constraint by this exact name.
                    b.HasKey("AktionId")
                        .HasName("Aktion_PK");

                    // Follows the convention of indexing foreign key columns, which speeds joins
                    // and deletes on AktionSchedule.
                    b.HasIndex("AktionSchduleId");

                    // A null schema leaves the table in the connection's default schema. Every
                    // ToTable call in this model passes null.
                    b.ToTable("Aktion", (string)null);
                });

            // File attachments of an Aktion. Each row stores the complete file bytes with a
            // display name, plus an Aktiv flag. The required AktionId in the second pass cascades,
            // so deleting an Aktion also deletes its attachments.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionAnhang", b =>
                {
                    b.Property<int>("AktionAnhangId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AktionAnhangId"), 1L, 1);

                    b.Property<int>("AktionId")
                        .HasColumnType("int");

                    b.Property<bool>("Aktiv")
                        .HasColumnType("bit");

                    // varbinary(max) keeps the whole file inside the row. Loading an AktionAnhang
                    // entity therefore loads the full blob unless the query projects only the
                    // other columns.
                    b.Property<byte[]>("Anhang")
                        .HasColumnType("varbinary(max)");

                    // The max length reaches the database only as nvarchar(255). EF itself does
                    // not check it, so a longer name fails at SaveChanges with a SQL Server
                    // truncation error.
                    b.Property<string>("Name")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    b.HasKey("AktionAnhangId")
                        .HasName("AktionAnhang_PK");

                    b.HasIndex("AktionId");

                    b.ToTable("AktionAnhang", (string)null);
                });

            // Named text blocks belonging to an Aktion. Each row pairs a Name of up to 255
            // characters with an unbounded Wert.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionBaustein", b =>
                {
                    b.Property<int>("AktionBausteinId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AktionBausteinId"), 1L, 1);

                    // AktionId is a non-nullable int and the relationship is required with
                    // cascade. Each Baustein therefore belongs to exactly one Aktion and is
                    // removed with it.
                    b.Property<int>("AktionId")
                        .HasColumnType("int");

                    b.Property<string>("Name")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    b.Property<string>("Wert")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("AktionBausteinId")
                        .HasName("AktionBaustein_PK");

                    b.HasIndex("AktionId");

                    b.ToTable("AktionBaustein", (string)null);
                });

            // Scheduling windows for actions. Start and Ende are both optional, so a schedule may
            // be open at either end. An optional AktionScheduleTyp classifies it.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionSchedule", b =>
                {
                    b.Property<int>("AktionScheduleId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AktionScheduleId"), 1L, 1);

                    b.Property<int?>("AktionScheduleTypId")
                        .HasColumnType("int");

                    // datetime2 keeps the full .NET DateTime range and precision. Several other
                    // tables use the older datetime type, which has a narrower range and only
                    // about 3 ms precision.
                    b.Property<DateTime?>("Ende")
                        .HasColumnType("datetime2");

                    b.Property<DateTime?>("Start")
                        .HasColumnType("datetime2");

                    b.HasKey("AktionScheduleId")
                        .HasName("AktionSchedule_PK");

                    b.HasIndex("AktionScheduleTypId");

                    b.ToTable("AktionSchedule", (string)null);
                });

            // Interval rows belonging to an AktionSchedule. Both the schedule reference and the
            // Intervall value are nullable, so a row can exist with neither set.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionScheduleIntervall", b =>
                {
                    b.Property<int>("AktionScheduleIntervallId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AktionScheduleIntervallId"), 1L, 1);

                    b.Property<int?>("AktionScheduleId")
                        .HasColumnType("int");

                    b.Property<int?>("Intervall")
                        .HasColumnType("int");

                    b.HasKey("AktionScheduleIntervallId")
                        .HasName("AktionScheduleIntervall_PK");

                    b.HasIndex("AktionScheduleId");

                    b.ToTable("AktionScheduleIntervall", (string)null);
                });

            // Lookup of schedule types holding only a Name. AktionSchedule rows refer to it
            // through an optional foreign key.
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

            // Standalone scheduling table with no foreign keys in or out. Its key is named
            // IntervallId rather than after the table, and it carries an active flag, a mandatory
            // Datum, an optional day offset and a three-state IsHochschule flag.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AnschreibenScheduleIntervall", b =>
                {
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

                    // Non-nullable DateTime with no default, so EF always sends a value. An unset
                    // property is written as DateTime.MinValue, which datetime2 accepts.
                    b.Property<DateTime>("Datum")
                        .HasColumnType("datetime2");

                    // bool? over a nullable bit gives three states. Null stays distinct from false
                    // in the database.
                    b.Property<bool?>("IsHochschule")
                        .HasColumnType("bit");

                    // No HasName is given, so the primary key gets EF's default name
                    // PK_AnschreibenScheduleIntervall.
                    b.HasKey("IntervallId");

                    b.ToTable("AnschreibenScheduleIntervall", (string)null);
                });

            // Subject areas. Each row carries up to six letter template names, a picture file
            // name, a ranking and links to a Material. Studiengang rows refer to it through their
            // Bereich column.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Bereich", b =>
                {
                    // The key property is the lowercase id, and every reference to this entity's
                    // key must use that casing.
                    b.Property<int>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("id"), 1L, 1);

                    // IsRequired makes this column NOT NULL, while Anschreiben2 to Anschreiben6
                    // stay nullable. HasComment stores the German text as the column's description
                    // in SQL Server, where database tools show it.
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

                    // A C# member may not share its enclosing type's name, so the property is
                    // called Bereich1. HasColumnName keeps the database column as Bereich. Queries
                    // in C# use Bereich1, raw SQL uses Bereich.
                    b.Property<string>("Bereich1")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("Bereich");

                    b.Property<string>("Bilddateiname")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    // A nullable int with no relationship or index in this model. The database
                    // does not check its values against any table.
                    b.Property<int?>("FakultaetsMappingId")
                        .HasColumnType("int");

                    // InstitutID is int?, so null is EF's marker for "not set". With
                    // ValueGeneratedOnAdd a null value is left out of the INSERT and the database
                    // writes 0. An explicit 5 is sent and stored as 5. No relationship to Institut
                    // is declared for this column.
                    b.Property<int?>("InstitutID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<int?>("MaterialId")
                        .HasColumnType("int");

                    b.Property<bool?>("NichtPriorisiert")
                        .HasColumnType("bit");

                    // Ranking is a non-nullable int, so EF treats 0 as "not set". An entity
                    // inserted with Ranking 0 omits the column and gets the database default 1.
                    // Ranking 3 is written as 3. Later updates write whatever value is set, 0
                    // included.
                    b.Property<int>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((1))");

                    // The CLR type is bool? but IsRequired makes the column NOT NULL. Null on
                    // insert omits the column, so the database default 1 applies. An explicit
                    // false is written as 0.
                    b.Property<bool?>("aktiv")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((1))");

                    // Constraint names with the aaaaa prefix appear on several tables. Migrations
                    // that touch these keys must use the names exactly as written.
                    b.HasKey("id")
                        .HasName("aaaaaBereich_PK");

                    // IsClustered false makes the primary key a nonclustered index. The table's
                    // physical row order is not tied to id, and no clustered index is declared for
                    // it in this model.
                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("id"), false);

                    // Supports the optional Bereich_Material foreign key declared in the second
                    // pass.
                    b.HasIndex("MaterialId");

                    b.ToTable("Bereich", (string)null);
                });

            // Release notes with a required description and version string, an optional type, a
            // date and a Released flag. No other table refers to it.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.ChangeLog", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id"), 1L, 1);

                    b.Property<string>("Beschreibung")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<DateTime>("Datum")
                        .HasColumnType("datetime2");

                    b.Property<bool>("Released")
                        .HasColumnType("bit");

                    b.Property<string>("Typ")
                        .HasMaxLength(300)
                        .HasColumnType("nvarchar(300)");

                    // Required and capped at 300 characters. Together with Beschreibung it is one
                    // of the two text columns that must be non-null on insert.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasMaxLength(300)
                        .HasColumnType("nvarchar(300)");

                    b.HasKey("Id")
                        .HasName("ChangeLog_PK");

                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("Id"), false);

                    b.ToTable("ChangeLog", (string)null);
                });

            // Origin lookup for interessent rows. It holds a short label and a gesperrt flag, and
            // interessent.HerkunftID refers to it optionally.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Herkunft", b =>
                {
                    b.Property<int>("HerkunftID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("HerkunftID"), 1L, 1);

                    // The label is limited to 15 characters. The property carries the suffix 1
                    // because the class is also named Herkunft, and the column stays Herkunft.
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

            // Per-Institut letter templates stored as file paths. Each row names a template and
            // the full path to its file. The HasComment texts become column descriptions in the
            // database.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.IndividuelleAnschreiben", b =>
                {
                    b.Property<int>("DateiID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasComment("ID der Datei (AutoIncr.)");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("DateiID"), 1L, 1);

                    b.Property<string>("DateiPfad")
                        .IsRequired()
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)")
                        .HasComment("Pfad zur Datei inklusive Dateiname");

                    // A required int foreign key to Institut with cascade in the second pass.
                    // Deleting an Institut removes all of its individual templates.
                    b.Property<int>("InstitutID")
                        .HasColumnType("int")
                        .HasComment("Institut welches diese Datei benutzt");

                    b.Property<string>("VorlageName")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("nvarchar(150)")
                        .HasComment("Name des Vorlagedokumentes");

                    // No HasName is given, so the primary key keeps EF's default name
                    // PK_IndividuelleAnschreiben.
                    b.HasKey("DateiID");

                    b.HasIndex("InstitutID");

                    b.ToTable("IndividuelleAnschreiben", (string)null);
                });

            // Institutes. The six template columns Anschreiben and Anschreiben2 to Anschreiben6
            // line up by number with the day offsets AddDaysAnschreiben2 to AddDaysAnschreiben6
            // and the UseAnschreiben2 to UseAnschreiben6 flags. The first template has neither an
            // offset nor a flag. Bereich, Studiengang, Werbeart and IndividuelleAnschreiben rows
            // all refer to it.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Institut", b =>
                {
                    b.Property<int>("INSTITUTID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("INSTITUTID"), 1L, 1);

                    // The five day offsets are non-nullable ints with no default. EF always writes
                    // them, and an unset offset is stored as 0.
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

                    // As a non-nullable int with ValueGeneratedOnAdd, 0 counts as "not set". An
                    // Institut inserted with AddDaysCRMMailing 0 gets 10 from the database. One
                    // inserted with 7 keeps 7.
                    b.Property<int>("AddDaysCRMMailing")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((10))");

                    // The first template column is capped at 200 characters, while Anschreiben2 to
                    // Anschreiben6 and LBAnschreiben allow 500.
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

                    // The property is Institut1 because the class is Institut, and the database
                    // column keeps the name Institut.
                    b.Property<string>("Institut1")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)")
                        .HasColumnName("Institut");

                    // Five nullable reminder flags numbered 1 to 5, unlike the template columns,
                    // which run up to 6. Each one can be null, false or true.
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

                    // The UseAnschreiben flags are non-nullable bits without defaults, so an unset
                    // flag is stored as 0.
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

                    // Nonclustered primary key named aaaaaInstitut_PK, set up like the other
                    // lookup tables with the aaaaa prefix.
                    b.HasKey("INSTITUTID")
                        .HasName("aaaaaInstitut_PK");

                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("INSTITUTID"), false);

                    b.ToTable("Institut", (string)null);
                });

            // Interest types with a required name of up to 300 characters and an optional
            // description. interessent.InteressensTypId refers to it optionally.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressensTyp", b =>
                {
                    b.Property<int>("InteressensTypId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("InteressensTypId"), 1L, 1);

                    b.Property<string>("Beschreibung")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasMaxLength(300)
                        .HasColumnType("nvarchar(300)");

                    b.HasKey("InteressensTypId");

                    b.ToTable("InteressensTyp", (string)null);
                });

            // Links one interessent to one Aktion and stores a free Value and whether the e-mail
            // was sent. Both foreign keys are required and cascade, so deleting either the
            // interessent or the Aktion removes the link rows.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentAktion", b =>
                {
                    b.Property<int>("InteressentAktionId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("InteressentAktionId"), 1L, 1);

                    b.Property<int>("AktionId")
                        .HasColumnType("int");

                    // Three states: null, false and true are stored separately, so "not yet
                    // decided" stays distinct from "not sent".
                    b.Property<bool?>("EMailSent")
                        .HasColumnType("bit");

                    b.Property<DateTime?>("EintragDatum")
                        .HasColumnType("datetime2");

                    // Required foreign key to interessent.INTID. The column is named INTID rather
                    // than after the interessent entity.
                    b.Property<int>("INTID")
                        .HasColumnType("int");

                    b.Property<string>("Value")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("InteressentAktionId")
                        .HasName("PK_InteressentAktion");

                    b.HasIndex("AktionId");

                    // The table has two single-column indexes and no composite or unique index.
                    // The same interessent and Aktion pair may therefore appear in more than one
                    // row.
                    b.HasIndex("INTID");

                    b.ToTable("InteressentAktion", (string)null);
                });

            // Notes about an interessent. Each note has a required subject, body bytes, a note
            // type, a closed flag and a flag for a created Outlook task. Datum and Uhrzeit are
            // filled by the server when left unset.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentNotizen", b =>
                {
                    b.Property<int>("NotizId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("NotizId"), 1L, 1);

                    // Required and capped at 500 characters; a null subject fails as a NOT NULL
                    // violation.
                    b.Property<string>("Betreff")
                        .IsRequired()
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)");

                    // A non-nullable DateTime with ValueGeneratedOnAdd, so DateTime's default
                    // value counts as "not set". That value is omitted and the server's getdate()
                    // is stored. The column is datetime, so explicitly set values are rounded to
                    // its roughly 3 ms precision.
                    b.Property<DateTime>("Datum")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(getdate())");

                    // Optional foreign key that still cascades. Notes with a null INTID belong to
                    // no interessent and are untouched when any interessent is deleted.
                    b.Property<int?>("INTID")
                        .HasColumnType("int");

                    // The body is kept as raw bytes. Any text encoding is decided by the code that
                    // writes and reads it, not by the database.
                    b.Property<byte[]>("NotizText")
                        .HasColumnType("varbinary(max)");

                    // Required int foreign key to the NotizTyp table. The scalar property takes
                    // the name NotizTyp, so the reference navigation is called NotizTypNavigation.
                    b.Property<int>("NotizTyp")
                        .HasColumnType("int");

                    b.Property<bool>("OutlookTaskCreated")
                        .HasColumnType("bit");

                    // Set up the same way as Datum. Both default to the full getdate() value, so
                    // an unset Uhrzeit also holds the date part.
                    b.Property<DateTime>("Uhrzeit")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(getdate())");

                    b.Property<bool>("abgeschlossen")
                        .HasColumnType("bit");

                    // The constraint is named PK_Notizen, not after the table. Migrations that
                    // touch the key must use this name.
                    b.HasKey("NotizId")
                        .HasName("PK_Notizen");

                    b.HasIndex("INTID");

                    b.HasIndex("NotizTyp");

                    b.ToTable("InteressentNotizen", (string)null);
                });

            // Change history per interessent. Each row keeps the values before and after a change,
            // the name of the Sachbearbeiter and when the entry was made. The required INTID
            // cascades, so the history is deleted together with its interessent.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentProtokoll", b =>
                {
                    b.Property<int>("ProtokollId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("ProtokollId"), 1L, 1);

                    // A non-nullable DateTime without a database default. The caller must set it,
                    // otherwise DateTime.MinValue is stored, which datetime2 accepts.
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
                        .HasName("PK_Protokoll");

                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("ProtokollId"), false);

                    b.HasIndex("INTID");

                    b.ToTable("InteressentProtokoll", (string)null);
                });

            // Lookup of lead sources with a required name. interessent.InteressentSourceId refers
            // to it optionally.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentSource", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id"), 1L, 1);

                    b.Property<string>("SourceName")
                        .IsRequired()
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.HasKey("Id")
                        .HasName("PK_InteressentSource");

                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("Id"), false);

                    b.ToTable("InteressentSource", (string)null);

                    // Seed rows belonging to the model. Migrations insert these three rows with
                    // explicit Ids 1 to 3 even though the key is an identity column. Changing or
                    // removing an entry here produces update or delete statements in the next
                    // migration. Code that relies on these Ids breaks if they change.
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

            // Course types. Studiengang.id is an optional foreign key to this table's id.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Kursart", b =>
                {
                    b.Property<int>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("id"), 1L, 1);

                    // The property is named Kursart1 because the class is Kursart, and the column
                    // stays Kursart.
                    b.Property<string>("Kursart1")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)")
                        .HasColumnName("Kursart");

                    b.HasKey("id")
                        .HasName("aaaaaKursart_PK");

                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("id"), false);

                    b.ToTable("Kursart", (string)null);
                });

            // Materials with a required short form of up to 50 characters, a required name of up
            // to 500 and an Aktiv flag. Bereich and Studiengang refer to it through optional
            // foreign keys that do not cascade.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Material", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id"), 1L, 1);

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

            // Note types referenced by InteressentNotizen.NotizTyp. The required relationship has
            // no cascade, so a type still in use cannot be deleted.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.NotizTyp", b =>
                {
                    b.Property<int>("idNotizTyp")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("idNotizTyp"), 1L, 1);

                    // The property is NotizTyp1 because the class is NotizTyp, and the column
                    // stays NotizTyp.
                    b.Property<string>("NotizTyp1")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("nvarchar(150)")
                        .HasColumnName("NotizTyp");

                    b.HasKey("idNotizTyp");

                    b.ToTable("NotizTyp", (string)null);
                });

            // Priorities with a required label and an optional Verkaufschance number.
            // interessent.Prioritaet points here, and new interessent rows default to idPrio 2.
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

                    b.Property<int?>("Verkaufschance")
                        .HasColumnType("int");

                    b.HasKey("idPrio");

                    b.ToTable("Prioritaet", (string)null);
                });

            // Study programs. The scalar properties Bereich, Institut, Material and id are foreign
            // key columns wired up in the second pass. Each has a separate navigation with the
            // Navigation suffix, so id here is a reference to Kursart and not the key; the key is
            // STUDGANGID.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Studiengang", b =>
                {
                    b.Property<int>("STUDGANGID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("STUDGANGID"), 1L, 1);

                    b.Property<string>("Anschreiben")
                        .HasMaxLength(400)
                        .HasColumnType("nvarchar(400)");

                    b.Property<int?>("Bereich")
                        .HasColumnType("int");

                    b.Property<int?>("Fakultaet")
                        .HasColumnType("int");

                    // Nullable foreign key to Institut with default 0. Null on insert is left to
                    // the database, which writes 0, and the Studiengang_FK01 constraint then
                    // checks that 0 against Institut.INSTITUTID.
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

                    // int? with default 0, so only null triggers the default: null becomes 0 and
                    // explicit values are kept. This differs from Bereich.Ranking, which is a
                    // non-nullable int with default 1.
                    b.Property<int?>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    // Nullable int with default 0 that has no relationship and no index. The
                    // database does not check it against any table.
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

                    // Despite its name, this nullable id is the foreign key to Kursart.id,
                    // constraint Studiengang_FK02. A null id on insert lets the database write 0.
                    b.Property<int?>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    // The CLR type is bool? but the column is NOT NULL with default 1. Null on
                    // insert becomes 1, and an explicit false is stored as 0.
                    b.Property<bool?>("online")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((1))");

                    b.HasKey("STUDGANGID")
                        .HasName("aaaaaStudiengang_PK");

                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("STUDGANGID"), false);

                    // One single-column index per foreign key: Bereich, Institut, Material and id.
                    b.HasIndex("Bereich");

                    b.HasIndex("Institut");

                    b.HasIndex("Material");

                    b.HasIndex("id");

                    b.ToTable("Studiengang", (string)null);
                });

            // Advertising types per institute. Each row has a label, a ranking, an active flag and
            // flags for affiliate leads and free-text display. Werbeartdetail rows hang under it,
            // and interessent.Werbeart refers to it.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
                {
                    b.Property<int>("WerbeID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("WerbeID"), 1L, 1);

                    b.Property<bool?>("AffiliateLead")
                        .HasColumnType("bit");

                    // Nullable foreign key to Institut with default 0. Unlike Studiengang's link
                    // to Institut it does not cascade, so deleting an Institut is refused by the
                    // database while Werbeart rows still point to it.
                    b.Property<int?>("Institut")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    // A short? mapped to smallint, so rankings must fit in -32768 to 32767. Null
                    // on insert becomes 0.
                    b.Property<short?>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValueSql("((0))");

                    // The property is Werbeart1 because the class is Werbeart, and the column
                    // stays Werbeart, capped at 50 characters.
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
                        .HasName("aaaaaWerbeart_PK");

                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("WerbeID"), false);

                    b.HasIndex("Institut");

                    b.ToTable("Werbeart", (string)null);
                });

            // Detail entries under a Werbeart, each with its own label, ranking, flags and a
            // free-text switch. interessent.Werbeart2 refers to this table, not to Werbeart.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    b.Property<int>("WerbedetailID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("WerbedetailID"), 1L, 1);

                    b.Property<bool?>("AffiliateLead")
                        .HasColumnType("bit");

                    b.Property<short?>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValueSql("((0))");

                    // Nullable foreign key to Werbeart that cascades. Null on insert lets the
                    // database write 0, and the FK_Werbeartdetail_Werbeart constraint then checks
                    // that value against Werbeart.WerbeID.
                    b.Property<int?>("WerbeID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    // The class is Werbeartdetail, so this property can keep the name Werbeart
                    // without renaming. It allows 80 characters, where the Werbeart table's label
                    // allows 50.
                    b.Property<string>("Werbeart")
                        .HasMaxLength(80)
                        .HasColumnType("nvarchar(80)");

                    b.Property<bool>("WerbeartFreiText")
                        .HasColumnType("bit")
                        .HasComment("Wahr, wenn 3. Spalte der Werbeart angezeigt werden soll; Dieser Wert \"schlägt\" Wert in Werbeart");

                    // Two more non-nullable bits without defaults, written as 0 when unset.
                    b.Property<bool>("aktuell")
                        .HasColumnType("bit");

                    b.Property<bool>("online")
                        .HasColumnType("bit");

                    b.HasKey("WerbedetailID")
                        .HasName("aaaaaWerbeartdetail_PK");

                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("WerbedetailID"), false);

                    b.HasIndex("WerbeID");

                    b.ToTable("Werbeartdetail", (string)null);
                });

            // Per-interessent detail rows linking one interessent to one Studiengang. Each row
            // holds flags and dates for brochure, course description and letter handling, plus a
            // rank. Both links are optional, and only the interessent link cascades.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.intDet", b =>
                {
                    b.Property<int>("INTDetID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("INTDetID"), 1L, 1);

                    // The three flags AltBrief, Broschuere and Lehrgangsbeschreibung are bool?
                    // with default 0. Null on insert becomes 0, and an explicit true is stored as
                    // 1.
                    b.Property<bool?>("AltBrief")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))");

                    // Unlike BroschDatum and LBDatum this is text of up to 50 characters, so the
                    // database does no date checking on it.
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

                    // Holds at most 2 characters; longer values fail at SaveChanges with a SQL
                    // Server truncation error.
                    b.Property<string>("LBflag")
                        .HasMaxLength(2)
                        .HasColumnType("nvarchar(2)");

                    b.Property<bool?>("Lehrgangsbeschreibung")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))");

                    b.Property<int?>("Rank")
                        .HasColumnType("int");

                    // Nullable foreign key to Studiengang with default 0. Null on insert becomes
                    // 0, which FK_intDet_Studiengang checks against Studiengang.STUDGANGID. The
                    // link does not cascade.
                    b.Property<int?>("STUDGANGID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.HasKey("INTDetID")
                        .HasName("aaaaaintDet_PK");

                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("INTDetID"), false);

                    b.HasIndex("INTID");

                    b.HasIndex("STUDGANGID");

                    b.ToTable("intDet", (string)null);
                });

            // The central interessent table: contact data, opt-in state, letter print dates, lead
            // origin and classification. Notes, protocol entries, action links and intDet rows all
            // depend on it and are deleted with it. Its own links to lookup tables are optional
            // and never cascade.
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

                    // A nullable Guid mapped to uniqueidentifier. It has no index or unique
                    // constraint here, so lookups by this key scan the table.
                    b.Property<Guid?>("DoubleOptInKey")
                        .HasColumnType("uniqueidentifier");

                    b.Property<DateTime?>("DoubleOptInVersandDatum")
                        .HasColumnType("datetime2");

                    b.Property<int?>("Doublette")
                        .HasColumnType("int");

                    // The default converts getdate() to a string in SQL Server style 1 (mm/dd/yy)
                    // and back. This drops the time, so an unset EintDat is stored as midnight of
                    // the current day. Being DateTime?, only null triggers it.
                    b.Property<DateTime?>("EintDat")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(CONVERT([datetime],CONVERT([varchar],getdate(),(1)),(1)))");

                    // Style 14 keeps only hh:mi:ss:mmm, so converting back yields the current time
                    // of day on SQL Server's zero date. Together EintDat and EintZeit split the
                    // entry moment into a date column and a time column.
                    b.Property<DateTime?>("EintZeit")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(CONVERT([datetime],CONVERT([varchar],getdate(),(14)),(14)))");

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

                    // bool? with default 0: null on insert becomes 0, and explicit values are
                    // kept. The HasComment text is stored as the column description.
                    b.Property<bool?>("Gesperrt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))")
                        .HasComment("Gibt an, ob der Datensatz für Mailings gesperrt ist.");

                    // The CLR type is bool? but the column is NOT NULL with default 1. Null on
                    // insert stores 1, and an explicit false stores 0.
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

                    // IsAZVW, IsKunde, IsTeilnehmerInformiert and IsVoraussetzungErfuellt are
                    // non-nullable bits without defaults. EF writes them on every insert, as 0 if
                    // unset.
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

                    b.Property<DateTime?>("LastAnschreibenScheduleIntervall")
                        .HasColumnType("datetime2");

                    b.Property<string>("LeadId")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    // Here Material is free text in nvarchar(max), not a foreign key. The Material
                    // table is linked only from Bereich and Studiengang.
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

                    // Six nullable datetime columns numbered 1 to 6, matching the six template
                    // columns of Institut and Bereich by count. Null means no print is recorded.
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

                    // Foreign key to Prioritaet.idPrio with default 2. Null on insert becomes 2,
                    // so a Prioritaet row with idPrio 2 must exist or FK_interessent_Prioritaet
                    // rejects the insert.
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

                    // Capped at 8 characters, and longer values fail at SaveChanges with a SQL
                    // Server truncation error. The column has no index or unique constraint.
                    b.Property<string>("Token")
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.Property<DateTime?>("VersanddatumPersonalverantwortlich")
                        .HasColumnType("datetime2");

                    b.Property<string>("Vorname")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    // Werbeart points to Werbeart.WerbeID, while Werbeart2 points to
                    // Werbeartdetail.WerbedetailID, not to a second Werbeart. Both are optional
                    // and do not cascade.
                    b.Property<int?>("Werbeart")
                        .HasColumnType("int");

                    b.Property<int?>("Werbeart2")
                        .HasColumnType("int");

                    // Free text of up to 200 characters, separate from the Werbeart2 link to
                    // Werbeartdetail.
                    b.Property<string>("Werbedetail")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.Property<string>("coAdresse")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    // Nonclustered primary key named aaaaainteressent_PK. Every dependent table's
                    // INTID column refers to it.
                    b.HasKey("INTID")
                        .HasName("aaaaainteressent_PK");

                    SqlServerKeyBuilderExtensions.IsClustered(b.HasKey("INTID"), false);

                    // One single-column index for each of the six optional lookup foreign keys
                    // declared for this entity in the second pass.
                    b.HasIndex("HerkunftID");

                    b.HasIndex("InteressensTypId");

                    b.HasIndex("InteressentSourceId");

                    b.HasIndex("Prioritaet");

                    b.HasIndex("Werbeart");

                    b.HasIndex("Werbeart2");

                    b.ToTable("interessent", (string)null);
                });

            // Second pass: each block below reopens an entity already declared above and adds its
            // foreign keys on the dependent side. EF merges these settings into the same entity
            // types.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Aktion", b =>
                {
                    // Optional and without OnDelete, so EF's default ClientSetNull applies. When
                    // an AktionSchedule is deleted, EF nulls AktionSchduleId only on Aktion rows
                    // it is tracking. The database constraint itself takes no cascading action and
                    // refuses the delete while untracked rows still refer to the schedule.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.AktionSchedule", "AktionSchedule")
                        .WithMany("Aktionen")
                        .HasForeignKey("AktionSchduleId")
                        .HasConstraintName("FK_Aktion_Schedule");

                    b.Navigation("AktionSchedule");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionAnhang", b =>
                {
                    // A required relationship with cascade, written to the database as ON DELETE
                    // CASCADE under the name FK_AktionAnhang_Aktion.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Aktion", "Aktion")
                        .WithMany("AktionAnhaenge")
                        .HasForeignKey("AktionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_AktionAnhang_Aktion");

                    // Registers Aktion as the reference navigation of this relationship; the
                    // matching collection AktionAnhaenge is declared in the third pass.
                    b.Navigation("Aktion");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionBaustein", b =>
                {
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Aktion", "Aktion")
                        .WithMany("AktionBausteine")
                        .HasForeignKey("AktionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_AktionBaustein_Aktion");

                    b.Navigation("Aktion");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionSchedule", b =>
                {
                    // Optional and not cascading, like the Aktion-to-schedule link. A type still
                    // used by schedules cannot be deleted at the database level.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.AktionScheduleTyp", "AktionScheduleTyp")
                        .WithMany("AktionSchedules")
                        .HasForeignKey("AktionScheduleTypId")
                        .HasConstraintName("FK_AktionSchedule_AktionScheduleTyp");

                    b.Navigation("AktionScheduleTyp");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.AktionScheduleIntervall", b =>
                {
                    // Optional link to AktionSchedule without cascade. Interval rows must be
                    // nulled or removed before their schedule can be deleted.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.AktionSchedule", "AktionSchedule")
                        .WithMany("AktionScheduleIntervalls")
                        .HasForeignKey("AktionScheduleId")
                        .HasConstraintName("FK_AktionScheduleIntervall_AktionSchedule");

                    b.Navigation("AktionSchedule");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Bereich", b =>
                {
                    // Optional Material reference without cascade. The constraint name
                    // Bereich_Material is given explicitly instead of EF's FK_ default.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Material", "MaterialNavigation")
                        .WithMany("Bereich")
                        .HasForeignKey("MaterialId")
                        .HasConstraintName("Bereich_Material");

                    b.Navigation("MaterialNavigation");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.IndividuelleAnschreiben", b =>
                {
                    // Required with cascade: deleting an Institut removes its
                    // IndividuelleAnschreiben rows through the database constraint FK_InstitutID.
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
                    // Both links of InteressentAktion are required and cascade. The row is removed
                    // when either its Aktion or its interessent is deleted.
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
                    // Optional yet cascading: notes with a null INTID survive any deletion, while
                    // notes pointing to an interessent are deleted with it.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("InteressentNotizen")
                        .HasForeignKey("INTID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("FK_InteressentNotizen_interessent");

                    // Required with no OnDelete, so no cascade applies. A required foreign key
                    // cannot be nulled, so deleting a NotizTyp that notes still use fails, either
                    // in EF for tracked notes or at the database constraint.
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
                    // Required with cascade: an interessent's protocol history is deleted together
                    // with it.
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
                    // Studiengang has four foreign keys. Only the Institut link cascades, while
                    // Bereich, Material and the Kursart link through id are optional and leave
                    // dependents in place, so their principals cannot be deleted while referenced.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Bereich", "BereichNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Bereich")
                        .HasConstraintName("Studiengang_FK00");

                    // Deleting an Institut deletes its Studiengang rows. intDet rows that point to
                    // those programs have a non-cascading link, so the database refuses the delete
                    // while such intDet rows exist.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "InstitutNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Institut")
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("Studiengang_FK01");

                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Material", "MaterialNavigation")
                        .WithMany("Studiengang")
                        .HasForeignKey("Material")
                        .HasConstraintName("Studiengang_Material");

                    // The scalar id column is the foreign key to Kursart, and its navigation is
                    // named idNavigation to keep it apart from the column.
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
                    // Optional and not cascading, unlike Studiengang's Institut link. Werbeart
                    // rows keep an Institut from being deleted until they are moved or removed.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "InstitutNavigation")
                        .WithMany("Werbeart")
                        .HasForeignKey("Institut")
                        .HasConstraintName("Werbeart_FK00");

                    b.Navigation("InstitutNavigation");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    // Deleting a Werbeart cascades to its Werbeartdetail rows. Those rows are also
                    // referenced by interessent.Werbeart2 without cascade, so the delete fails
                    // while any interessent still points to one of the details.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Werbeart", "Werbe")
                        .WithMany("Werbeartdetail")
                        .HasForeignKey("WerbeID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("FK_Werbeartdetail_Werbeart");

                    b.Navigation("Werbe");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.intDet", b =>
                {
                    // Optional yet cascading: intDet rows with an INTID are deleted with their
                    // interessent.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("intDet")
                        .HasForeignKey("INTID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("FK_intDet_interessent");

                    // Optional link to Studiengang without cascade. The STUDGANG navigation lets
                    // queries reach the program directly.
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Studiengang", "STUDGANG")
                        .WithMany("intDet")
                        .HasForeignKey("STUDGANGID")
                        .HasConstraintName("FK_intDet_Studiengang");

                    b.Navigation("INT");

                    b.Navigation("STUDGANG");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    // All six lookup links of interessent are optional and declare no OnDelete. A
                    // lookup row referenced by any interessent cannot be deleted in the database
                    // until those references are cleared.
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

                    // The Werbeart2 column links to Werbeartdetail under the constraint name
                    // FK_interessent_Werbeartdetail, and its navigation is named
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

            // Third pass: declares the principal-side collection navigations. Each name here must
            // match a WithMany argument in the second pass, so renaming a collection property on
            // an entity class means changing both places.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Aktion", b =>
                {
                    // All three collections of Aktion cascade: deleting an Aktion removes its
                    // attachments, text blocks and interessent links.
                    b.Navigation("AktionAnhaenge");

                    b.Navigation("AktionBausteine");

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

            // Of Institut's three dependent collections, IndividuelleAnschreiben and Studiengang
            // cascade, while Werbeart blocks the delete while rows remain.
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

            // Neither Bereich nor Studiengang cascades from Material, so a Material in use by
            // either cannot be deleted.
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

            // Werbeartdetail cascades from Werbeart, while interessent rows referencing the
            // Werbeart do not, so the delete is refused while any remain.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
                {
                    b.Navigation("Werbeartdetail");

                    b.Navigation("interessent");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    b.Navigation("interessent");
                });

            // All four dependent collections of interessent cascade. Deleting one interessent
            // removes its action links, notes, protocol entries and intDet rows in a single
            // database operation.
            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    b.Navigation("InteressentAktions");

                    b.Navigation("InteressentNotizen");

                    b.Navigation("InteressentProtokoll");

                    b.Navigation("intDet");
                });
#pragma warning restore 612, 618
        }
    }
}
