/*
 * Adds the nullable datetime2 column VersanddatumPersonalverantwortlich to interessent and a
 * nullable nvarchar(max) column AnschreibenPersonalverantwortlich to both Institut and Bereich,
 * and removes them again on rollback. Up and Down mirror each other: Down drops exactly the three
 * columns Up adds, so the rest of the schema is untouched either way, but values stored in those
 * columns are lost when reverting. BuildTargetModel describes the whole entity model as it stands
 * once Up has run. It first declares each entity's columns and key, then its foreign keys, then
 * the collection navigations on the principal side. The migrations runtime reads that description
 * as the state this step leads to.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace lorvirex.AcademyOne.Interessent.Model.Migrations;

/// <summary>
/// The context attribute ties this step to A1InteressentContext. The migration id fixes its place
/// in the ordered sequence of migrations. Once the step is applied, that id is written to the
/// database's migrations history, so changing it afterwards makes the step look unapplied and it
/// would run again.
/// </summary>
[DbContext(typeof(A1InteressentContext))]
[Migration("20210505134005_Personalverantwortlich")]
public class Personalverantwortlich : Migration
{
    /// <summary>
    /// All three columns are nullable and have no default, so they can be added to tables that
    /// already hold rows: existing rows simply read NULL until the application writes a value.
    /// Making one of them non-nullable here would need a default value for those existing rows.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The datetime2 type matches the DateTime? property VersanddatumPersonalverantwortlich in
        // the target model below. It differs from the older datetime columns on interessent, such
        // as PrintAnschreiben1 to 6.
        migrationBuilder.AddColumn<DateTime>(
            name: "VersanddatumPersonalverantwortlich",
            table: "interessent",
            type: "datetime2",
            nullable: true);

        // Unlike the other letter columns on Institut, which are capped at 200 or 500 characters,
        // this one is nvarchar(max), so it has no length limit enforced by the schema.
        migrationBuilder.AddColumn<string>(
            name: "AnschreibenPersonalverantwortlich",
            table: "Institut",
            type: "nvarchar(max)",
            nullable: true);

        // Bereich gets the same column name and type as Institut. Its fixed-slot letter columns,
        // Anschreiben to Anschreiben6, are limited to 255 characters, while this one is not.
        migrationBuilder.AddColumn<string>(
            name: "AnschreibenPersonalverantwortlich",
            table: "Bereich",
            type: "nvarchar(max)",
            nullable: true);
    }

    /// <summary>
    /// Reverses Up column by column. Dropping is destructive: dates and texts written into these
    /// three columns after Up ran are discarded, and reapplying Up brings back empty NULL columns,
    /// not the old values.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropColumn(
            name: "VersanddatumPersonalverantwortlich",
            table: "interessent");

        // These drops are independent of each other and of the interessent drop, because no index,
        // key or foreign key in the model refers to any of the three columns. Their order can
        // change without effect.
        migrationBuilder.DropColumn(
            name: "AnschreibenPersonalverantwortlich",
            table: "Institut");

        migrationBuilder.DropColumn(
            name: "AnschreibenPersonalverantwortlich",
            table: "Bereich");
    }

    /// <summary>
    /// Builds the full model after this step, not just the three new columns. Every entity below is
    /// addressed by its type name as a string rather than by a CLR type, so the description stays
    /// valid even if the matching class is later renamed or removed.
    /// </summary>
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
#pragma warning disable 612, 618
        modelBuilder
            .HasAnnotation("Relational:MaxIdentifierLength", 128)
            .HasAnnotation("ProductVersion", "5.0.5")
            .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

        // First of two blocks for Bereich: this one sets its columns, key and index, and a later
        // block adds the foreign key to Material.
        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Bereich", b =>
        {
            b.Property<int>("id")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // IsRequired makes the first letter column NOT NULL, so saving a Bereich with a null
            // Anschreiben fails. Anschreiben2 to Anschreiben6 carry no IsRequired and accept NULL.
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

            // With no max length the column maps to nvarchar(max), and with no IsRequired it is
            // nullable, which matches what Up adds.
            b.Property<string>("AnschreibenPersonalverantwortlich")
                .HasColumnType("nvarchar(max)");

            // The property is named Bereich1 but maps to the column Bereich, because C# forbids a
            // member with the same name as its enclosing type. Herkunft1, Institut1, Kursart1,
            // NotizTyp1, Studiengang1 and Werbeart1 follow the same pattern.
            b.Property<string>("Bereich1")
                .HasMaxLength(50)
                .HasColumnType("nvarchar(50)")
                .HasColumnName("Bereich");

            b.Property<string>("Bilddateiname")
                .HasMaxLength(50)
                .HasColumnType("nvarchar(50)");

            b.Property<int?>("FakultaetsMappingId")
                .HasColumnType("int");

            // Generated on add with a database default, so a null InstitutID is left out of the
            // INSERT and SQL Server stores 0. A non-null value such as 4 is written as given.
            b.Property<int?>("InstitutID")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasDefaultValueSql("((0))");

            b.Property<int?>("MaterialId")
                .HasColumnType("int");

            b.Property<bool?>("NichtPriorisiert")
                .HasColumnType("bit");

            // For a non-nullable int that is generated on add, the CLR default counts as unset. A
            // new Bereich with Ranking 0 is therefore inserted without the column and ends up with
            // 1 from the database default, while Ranking 3 is stored as 3.
            b.Property<int>("Ranking")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasDefaultValueSql("((1))");

            // The CLR type is bool? but the column is NOT NULL. A null aktiv on insert means the
            // column is omitted and the database default makes it 1; an explicit false is sent and
            // stored as 0.
            b.Property<bool?>("aktiv")
                .IsRequired()
                .ValueGeneratedOnAdd()
                .HasColumnType("bit")
                .HasDefaultValueSql("((1))");

            // The primary key gets an explicit constraint name and is created nonclustered, so SQL
            // Server keeps it as a separate index instead of ordering the table rows by id.
            b.HasKey("id")
                .HasName("aaaaaBereich_PK")
                .IsClustered(false);

            // The index backs the optional foreign key from MaterialId to Material, which is
            // declared in the relationship block further down.
            b.HasIndex("MaterialId");

            b.ToTable("Bereich");
        });

        // ChangeLog stands alone: no foreign key in the model points to it or from it.
        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.ChangeLog", b =>
        {
            b.Property<int>("Id")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            b.Property<string>("Beschreibung")
                .IsRequired()
                .HasColumnType("nvarchar(max)");

            // Datum is a non-nullable datetime2 with no default. An entry saved without setting it
            // stores DateTime.MinValue, which datetime2 can hold, instead of raising an error.
            b.Property<DateTime>("Datum")
                .HasColumnType("datetime2");

            b.Property<bool>("Released")
                .HasColumnType("bit");

            b.Property<string>("Typ")
                .HasMaxLength(300)
                .HasColumnType("nvarchar(300)");

            // Version is NOT NULL and capped at 300 characters, while Typ, with the same cap, is
            // nullable.
            b.Property<string>("Version")
                .IsRequired()
                .HasMaxLength(300)
                .HasColumnType("nvarchar(300)");

            b.HasKey("Id")
                .HasName("ChangeLog_PK")
                .IsClustered(false);

            b.ToTable("ChangeLog");
        });

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Herkunft", b =>
        {
            // Herkunft is a lookup table. interessent.HerkunftID refers to this key through
            // FK_interessent_Herkunft.
            b.Property<int>("HerkunftID")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            b.Property<string>("Herkunft1")
                .HasMaxLength(15)
                .HasColumnType("nvarchar(15)")
                .HasColumnName("Herkunft");

            // gesperrt is a non-nullable bit with no default, so new rows get false unless it is
            // set.
            b.Property<bool>("gesperrt")
                .HasColumnType("bit");

            b.HasKey("HerkunftID")
                .HasName("aaaaaHerkunft_PK")
                .IsClustered(false);

            b.ToTable("Herkunft");
        });

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.IndividuelleAnschreiben", b =>
        {
            // DateiID is an identity key. The key call below gives no name and no clustering flag,
            // so the constraint takes the default name PK_IndividuelleAnschreiben and SQL Server's
            // default clustered primary key.
            b.Property<int>("DateiID")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasComment("ID der Datei (AutoIncr.)")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            b.Property<string>("DateiPfad")
                .IsRequired()
                .HasMaxLength(500)
                .HasColumnType("nvarchar(500)")
                .HasComment("Pfad zur Datei inklusive Dateiname");

            // InstitutID is a non-nullable int and, in the relationship block below, a required
            // cascading foreign key. Each row must point to an existing Institut and is deleted
            // along with it.
            b.Property<int>("InstitutID")
                .HasColumnType("int")
                .HasComment("Institut welches diese Datei benutzt");

            // DateiPfad and VorlageName are both NOT NULL. The path allows up to 500 characters,
            // the template name up to 150.
            b.Property<string>("VorlageName")
                .IsRequired()
                .HasMaxLength(150)
                .HasColumnType("nvarchar(150)")
                .HasComment("Name des Vorlagedokumentes");

            b.HasKey("DateiID");

            // The index on InstitutID backs FK_InstitutID and speeds up the cascade lookup when an
            // Institut is deleted.
            b.HasIndex("InstitutID");

            b.ToTable("IndividuelleAnschreiben");
        });

        // Institut is the principal for IndividuelleAnschreiben, Studiengang and Werbeart, as
        // listed in its navigation block at the end.
        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Institut", b =>
        {
            b.Property<int>("INSTITUTID")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // AddDaysAnschreiben2 to AddDaysAnschreiben6 are non-nullable ints with no database
            // default, so an Institut inserted without them stores 0 in each.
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

            // Generated on add with default 10, so a new Institut whose AddDaysCRMMailing is still
            // 0 is inserted without the column and receives 10. A value such as 7 is sent and
            // stored as 7.
            b.Property<int>("AddDaysCRMMailing")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasDefaultValueSql("((10))");

            // The first letter column allows 200 characters, while Anschreiben2 to Anschreiben6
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

            // This is the column Up adds to Institut: nullable and with no length limit.
            b.Property<string>("AnschreibenPersonalverantwortlich")
                .HasColumnType("nvarchar(max)");

            b.Property<string>("Institut1")
                .HasMaxLength(200)
                .HasColumnType("nvarchar(200)")
                .HasColumnName("Institut");

            // IsErinnerung1Etikett to IsErinnerung5Etikett are nullable bits with no default, so
            // new rows hold NULL rather than false until they are set.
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

            // UseAnschreiben2 to UseAnschreiben6 are non-nullable bits without a default, so they
            // start as false on insert unless the entity sets them.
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

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressensTyp", b =>
        {
            // The key is named by convention and clustered by default, as no key name or
            // clustering flag is given.
            b.Property<int>("InteressensTypId")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            b.Property<string>("Beschreibung")
                .HasColumnType("nvarchar(max)");

            // Bezeichnung is required and capped at 300 characters, while Beschreibung is nullable
            // nvarchar(max).
            b.Property<string>("Bezeichnung")
                .IsRequired()
                .HasMaxLength(300)
                .HasColumnType("nvarchar(300)");

            b.HasKey("InteressensTypId");

            b.ToTable("InteressensTyp");
        });

        // InteressentNotizen holds notes for an interessent. Each note must carry a NotizTyp,
        // while its link to an interessent is optional.
        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentNotizen", b =>
        {
            b.Property<int>("NotizId")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            b.Property<string>("Betreff")
                .IsRequired()
                .HasMaxLength(500)
                .HasColumnType("nvarchar(500)");

            // Datum and Uhrzeit are non-nullable DateTime properties generated on add. An unset
            // value, DateTime.MinValue, counts as unset, so both columns receive the full current
            // date and time from getdate(). Unlike interessent.EintDat and EintZeit, neither is
            // split into a date part and a time part.
            b.Property<DateTime>("Datum")
                .ValueGeneratedOnAdd()
                .HasColumnType("datetime")
                .HasDefaultValueSql("(getdate())");

            // INTID is nullable, so a note can exist without an interessent. If it does point to
            // one, the cascade below deletes the note together with that interessent.
            b.Property<int?>("INTID")
                .HasColumnType("int");

            // NotizText is stored as raw bytes in varbinary(max), not as text. Whatever encoding
            // produced it has to be reversed by the reader.
            b.Property<byte[]>("NotizText")
                .HasColumnType("varbinary(max)");

            // NotizTyp is a non-nullable int and a required foreign key to NotizTyp.idNotizTyp.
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

            // The key has a custom name but no IsClustered(false), so it stays SQL Server's
            // default clustered primary key, unlike most tables here.
            b.HasKey("NotizId")
                .HasName("PK_Notizen");

            b.HasIndex("INTID");

            b.HasIndex("NotizTyp");

            b.ToTable("InteressentNotizen");
        });

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentProtokoll", b =>
        {
            // InteressentProtokoll records before-and-after values for an interessent. Its key is
            // nonclustered, like those of Bereich and Institut.
            b.Property<int>("ProtokollId")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // EintragDatum is a non-nullable datetime2 without a default, so the application must
            // supply it, or DateTime.MinValue is stored.
            b.Property<DateTime>("EintragDatum")
                .HasColumnType("datetime2");

            // INTID is NOT NULL and, further down, a required cascading foreign key, so protocol
            // rows disappear with their interessent.
            b.Property<int>("INTID")
                .HasColumnType("int");

            b.Property<string>("Sachbearbeiter")
                .HasColumnType("nvarchar(max)");

            // WertVorher and WertNachher are unbounded nullable text columns, so any value can be
            // recorded as a string, including NULL on either side.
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

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentSource", b =>
        {
            b.Property<int>("Id")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // SourceName is required and limited to 200 characters.
            b.Property<string>("SourceName")
                .IsRequired()
                .HasMaxLength(200)
                .HasColumnType("nvarchar(200)");

            b.HasKey("Id")
                .HasName("PK_InteressentSource")
                .IsClustered(false);

            b.ToTable("InteressentSource");

            // Seeds three rows with fixed key values into an identity column. Changing, adding or
            // removing an entry here makes the next migration emit matching data insert, update or
            // delete operations. interessent.InteressentSourceId may refer to these ids, so
            // removing a seeded row that is still referenced fails on
            // FK_interessent_InteressentSource.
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

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Kursart", b =>
        {
            // Kursart is referenced by Studiengang through that table's column named id, not
            // through a column named after Kursart.
            b.Property<int>("id")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            b.Property<string>("Kursart1")
                .HasMaxLength(100)
                .HasColumnType("nvarchar(100)")
                .HasColumnName("Kursart");

            b.HasKey("id")
                .HasName("aaaaaKursart_PK")
                .IsClustered(false);

            b.ToTable("Kursart");
        });

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Material", b =>
        {
            // The key is named by convention and clustered by default. Bereich.MaterialId and
            // Studiengang.Material both refer to it.
            b.Property<int>("Id")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Aktiv is a non-nullable bit with no default, and Kurzform and Name are both NOT
            // NULL.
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

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.NotizTyp", b =>
        {
            b.Property<int>("idNotizTyp")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // The property NotizTyp1 maps to the column NotizTyp, which is required and capped at
            // 150 characters.
            b.Property<string>("NotizTyp1")
                .IsRequired()
                .HasMaxLength(150)
                .HasColumnType("nvarchar(150)")
                .HasColumnName("NotizTyp");

            b.HasKey("idNotizTyp");

            b.ToTable("NotizTyp");
        });

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Prioritaet", b =>
        {
            // idPrio is the target of interessent.Prioritaet. That column's database default of 2
            // refers to whichever row has idPrio 2.
            b.Property<int>("idPrio")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            b.Property<string>("Bezeichnung")
                .IsRequired()
                .HasMaxLength(50)
                .HasColumnType("nvarchar(50)");

            // Verkaufschance is a nullable int with no default.
            b.Property<int?>("Verkaufschance")
                .HasColumnType("int");

            b.HasKey("idPrio");

            b.ToTable("Prioritaet");
        });

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Studiengang", b =>
        {
            // STUDGANGID is the identity key. The property named id further down is a foreign key
            // to Kursart, not this table's key.
            b.Property<int>("STUDGANGID")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            b.Property<string>("Anschreiben")
                .HasMaxLength(400)
                .HasColumnType("nvarchar(400)");

            b.Property<int?>("Bereich")
                .HasColumnType("int");

            b.Property<int?>("Fakultaet")
                .HasColumnType("int");

            // The database default 0 applies only to inserts that leave the column out. The
            // property is not marked as generated on add, so an insert through EF writes the
            // property's own value, including null. The same holds for the id column below and for
            // Werbeart.Institut.
            b.Property<int?>("Institut")
                .HasColumnType("int")
                .HasDefaultValueSql("((0))");

            b.Property<bool>("Kursbeschreibung")
                .HasColumnType("bit");

            b.Property<int?>("Material")
                .HasColumnType("int");

            b.Property<bool?>("NichtPriorisiert")
                .HasColumnType("bit");

            // Ranking and STUDGANGID_OLD are generated on add with default 0, so a null value on
            // insert is omitted and stored as 0.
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

            // aktiv is a plain non-nullable bit without a default, whereas online is a required
            // bool? whose null on insert lets the database store 1.
            b.Property<bool>("aktiv")
                .HasColumnType("bit");

            b.Property<int?>("id")
                .HasColumnType("int")
                .HasDefaultValueSql("((0))");

            b.Property<bool?>("online")
                .IsRequired()
                .ValueGeneratedOnAdd()
                .HasColumnType("bit")
                .HasDefaultValueSql("((1))");

            // Four indexes follow, one per foreign key column: Bereich, Institut, Material and id.
            b.HasKey("STUDGANGID")
                .HasName("aaaaaStudiengang_PK")
                .IsClustered(false);

            b.HasIndex("Bereich");

            b.HasIndex("Institut");

            b.HasIndex("Material");

            b.HasIndex("id");

            b.ToTable("Studiengang");
        });

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
        {
            b.Property<int>("WerbeID")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // AffiliateLead also appears on Werbeartdetail. The column comment on WerbeartFreiText
            // there defines how the two levels relate.
            b.Property<bool?>("AffiliateLead")
                .HasColumnType("bit");

            // Institut is an optional foreign key to Institut with no cascade, so an Institut that
            // still has Werbeart rows cannot be deleted by the database.
            b.Property<int?>("Institut")
                .HasColumnType("int")
                .HasDefaultValueSql("((0))");

            // Ranking is a nullable smallint generated on add: a null on insert is omitted and the
            // database stores 0.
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
                .HasName("aaaaaWerbeart_PK")
                .IsClustered(false);

            b.HasIndex("Institut");

            b.ToTable("Werbeart");
        });

        // Werbeartdetail rows belong to a Werbeart through WerbeID and are deleted with it by the
        // cascade further down.
        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
        {
            b.Property<int>("WerbedetailID")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            b.Property<bool?>("AffiliateLead")
                .HasColumnType("bit");

            b.Property<short?>("Ranking")
                .ValueGeneratedOnAdd()
                .HasColumnType("smallint")
                .HasDefaultValueSql("((0))");

            // WerbeID is generated on add with default 0, so a detail row inserted with a null
            // WerbeID gets 0 from the database instead of NULL.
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

            // aktuell and online are non-nullable bits without defaults, so both start as false on
            // insert unless set.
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

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.intDet", b =>
        {
            // intDet links an interessent to a Studiengang, with per-link flags and dates for what
            // was sent.
            b.Property<int>("INTDetID")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // AltBrief, Broschuere and Lehrgangsbeschreibung are nullable bits generated on add
            // with default 0: null on insert becomes false in the database.
            b.Property<bool?>("AltBrief")
                .ValueGeneratedOnAdd()
                .HasColumnType("bit")
                .HasDefaultValueSql("((0))");

            // AltDatum is stored as text of up to 50 characters, not as a date type, so no date
            // validation or ordering happens in the database.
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

            // LBflag holds at most 2 characters.
            b.Property<string>("LBflag")
                .HasMaxLength(2)
                .HasColumnType("nvarchar(2)");

            b.Property<bool?>("Lehrgangsbeschreibung")
                .ValueGeneratedOnAdd()
                .HasColumnType("bit")
                .HasDefaultValueSql("((0))");

            b.Property<int?>("Rank")
                .HasColumnType("int");

            // STUDGANGID is generated on add with default 0, so a link inserted with a null
            // STUDGANGID gets 0 instead of NULL.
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

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
        {
            // INTID is the identity key that notes, protocol rows and intDet rows refer to, each
            // through a foreign key column also named INTID.
            b.Property<int>("INTID")
                .ValueGeneratedOnAdd()
                .HasColumnType("int")
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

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

            // DoubleOptInKey is a nullable uniqueidentifier without a default, so no key is
            // created by the database. It stays NULL until the application assigns one.
            b.Property<Guid?>("DoubleOptInKey")
                .HasColumnType("uniqueidentifier");

            b.Property<DateTime?>("DoubleOptInVersandDatum")
                .HasColumnType("datetime2");

            b.Property<int?>("Doublette")
                .HasColumnType("int");

            // The default turns getdate() into text with conversion style 1, which keeps only the
            // date, and then back to datetime. EintDat therefore holds the insert day at midnight:
            // a row inserted at 14:30 stores that day at 00:00.
            b.Property<DateTime?>("EintDat")
                .ValueGeneratedOnAdd()
                .HasColumnType("datetime")
                .HasDefaultValueSql("(CONVERT([datetime],CONVERT([varchar],getdate(),(1)),(1)))");

            // Style 14 keeps only the time of day, so converting back yields that time on the
            // datetime type's base date. A row inserted at 14:30:05 stores 14:30:05 with no
            // meaningful date part. EintDat and EintZeit together give the full insert moment.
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

            // Gesperrt is generated on add with default 0: null on insert is stored as false.
            b.Property<bool?>("Gesperrt")
                .ValueGeneratedOnAdd()
                .HasColumnType("bit")
                .HasDefaultValueSql("((0))")
                .HasComment("Gibt an, ob der Datensatz für Mailings gesperrt ist.");

            // HasPostAdresse is a required bool? with default 1: a null on insert is omitted and
            // the database stores true, while an explicit false is stored as false.
            b.Property<bool?>("HasPostAdresse")
                .IsRequired()
                .ValueGeneratedOnAdd()
                .HasColumnType("bit")
                .HasDefaultValueSql("((1))");

            // HerkunftID, InteressensTypId and InteressentSourceId are optional foreign keys, each
            // with an index below.
            b.Property<int?>("HerkunftID")
                .HasColumnType("int");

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

            // Material here is unbounded free text, and no foreign key links it to the Material
            // table, unlike Bereich.MaterialId and Studiengang.Material.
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

            // PrintAnschreiben1 to PrintAnschreiben6 and PrintCRM are nullable datetime columns
            // without defaults, so they stay NULL until a value is written.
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

            // As with Studiengang.Institut, the default 2 is used only when an insert omits the
            // column. An insert through EF sends the property value, so a null Prioritaet is
            // stored as NULL.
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

            // This property mirrors the column Up adds: a nullable datetime2 that reads NULL for
            // rows that existed before this step.
            b.Property<DateTime?>("VersanddatumPersonalverantwortlich")
                .HasColumnType("datetime2");

            b.Property<string>("Vorname")
                .HasMaxLength(200)
                .HasColumnType("nvarchar(200)");

            // Werbeart refers to the Werbeart table, but Werbeart2 refers to Werbeartdetail
            // through FK_interessent_Werbeartdetail, not to a second Werbeart row.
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

            // The primary key is nonclustered. Six indexes follow, one for each foreign key column
            // of interessent.
            b.HasKey("INTID")
                .HasName("aaaaainteressent_PK")
                .IsClustered(false);

            b.HasIndex("HerkunftID");

            b.HasIndex("InteressensTypId");

            b.HasIndex("InteressentSourceId");

            b.HasIndex("Prioritaet");

            b.HasIndex("Werbeart");

            b.HasIndex("Werbeart2");

            b.ToTable("interessent");
        });

        // Relationship blocks follow, each placed after every entity's columns and key have been
        // declared. Material is optional here and has no delete behavior set, so the database
        // constraint does not cascade: deleting a Material that a Bereich still references is
        // rejected unless the tracked references were set to null first.
        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Bereich", b =>
        {
            b.HasOne("lorvirex.AcademyOne.Interessent.Model.Material", "MaterialNavigation")
                .WithMany("Bereich")
                .HasForeignKey("MaterialId")
                .HasConstraintName("Bereich_Material");

            b.Navigation("MaterialNavigation");
        });

        // This is a required relationship with cascade delete: deleting an Institut removes its
        // IndividuelleAnschreiben rows in the same statement.
        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.IndividuelleAnschreiben", b =>
        {
            b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "Institut")
                .WithMany("IndividuelleAnschreiben")
                .HasForeignKey("InstitutID")
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired()
                .HasConstraintName("FK_InstitutID");

            b.Navigation("Institut");
        });

        // The link to interessent is optional but cascading, so deleting an interessent deletes
        // its notes. The NotizTyp link is required but has no delete behavior set, so a NotizTyp
        // that is still used by notes cannot be deleted.
        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentNotizen", b =>
        {
            b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                .WithMany("InteressentNotizen")
                .HasForeignKey("INTID")
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("FK_InteressentNotizen_interessent");

            b.HasOne("lorvirex.AcademyOne.Interessent.Model.NotizTyp", "NotizTypNavigation")
                .WithMany("InteressentNotizen")
                .HasForeignKey("NotizTyp")
                .IsRequired()
                .HasConstraintName("FK_InteressentNotizen_NotizTyp");

            b.Navigation("INT");

            b.Navigation("NotizTypNavigation");
        });

        // This is required and cascading, like the notes link. A protocol row cannot exist without
        // its interessent and goes with it.
        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentProtokoll", b =>
        {
            b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                .WithMany("InteressentProtokoll")
                .HasForeignKey("INTID")
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired()
                .HasConstraintName("FK_InteressentProtokoll_Interessent");

            b.Navigation("INT");
        });

        // Only the Institut link cascades. Deleting an Institut also deletes its Studiengang rows,
        // but intDet has no cascade to Studiengang, so that delete is rejected if any of those
        // Studiengang rows is still linked from intDet. Deleting a Bereich, Material or Kursart
        // that is still referenced here is rejected as well.
        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Studiengang", b =>
        {
            b.HasOne("lorvirex.AcademyOne.Interessent.Model.Bereich", "BereichNavigation")
                .WithMany("Studiengang")
                .HasForeignKey("Bereich")
                .HasConstraintName("Studiengang_FK00");

            b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "InstitutNavigation")
                .WithMany("Studiengang")
                .HasForeignKey("Institut")
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("Studiengang_FK01");

            b.HasOne("lorvirex.AcademyOne.Interessent.Model.Material", "MaterialNavigation")
                .WithMany("Studiengang")
                .HasForeignKey("Material")
                .HasConstraintName("Studiengang_Material");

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
            // There is no cascade from Institut to Werbeart. Together with the Studiengang cascade
            // above, deleting an Institut therefore needs its Werbeart rows to be removed or
            // reassigned first.
            b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "InstitutNavigation")
                .WithMany("Werbeart")
                .HasForeignKey("Institut")
                .HasConstraintName("Werbeart_FK00");

            b.Navigation("InstitutNavigation");
        });

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
        {
            // Deleting a Werbeart cascades to its Werbeartdetail rows. That cascade is rejected if
            // any of those detail rows is still referenced by interessent.Werbeart2, because that
            // foreign key does not cascade.
            b.HasOne("lorvirex.AcademyOne.Interessent.Model.Werbeart", "Werbe")
                .WithMany("Werbeartdetail")
                .HasForeignKey("WerbeID")
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("FK_Werbeartdetail_Werbeart");

            b.Navigation("Werbe");
        });

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.intDet", b =>
        {
            // Deleting an interessent cascades to its intDet rows, while deleting a Studiengang is
            // blocked while intDet rows still point to it.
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

        // Every relationship in this block is optional and has no delete behavior set. A lookup
        // row, whether Herkunft, InteressensTyp, InteressentSource, Prioritaet, Werbeart or
        // Werbeartdetail, cannot be deleted while an interessent still refers to it.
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

        // The remaining blocks only register collection navigations on the principal side. Their
        // names must match the WithMany names used in the relationship blocks above, or the two
        // ends would not be paired.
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

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeart", b =>
        {
            b.Navigation("interessent");

            b.Navigation("Werbeartdetail");
        });

        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
        {
            b.Navigation("interessent");
        });

        // interessent is the principal for three dependent tables, and all three relationships
        // cascade on delete, as declared in the notes, protocol and intDet blocks above.
        modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
        {
            b.Navigation("intDet");

            b.Navigation("InteressentNotizen");

            b.Navigation("InteressentProtokoll");
        });
#pragma warning restore 612, 618
    }
}
