using System;
using lorvirex.AcademyOne.Interessent.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace lorvirex.AcademyOne.Interessent.Model.Migrations
{
    [DbContext(typeof(A1InteressentContext))]
    [Migration("20201214153934_priorisiert")]
    partial class priorisiert
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .UseIdentityColumns()
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("ProductVersion", "5.0.1");

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Bereich", b =>
                {
                    b.Property<int>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn();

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
                        .HasColumnName("Bereich")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    b.Property<string>("Bilddateiname")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    b.Property<int?>("InstitutID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<int>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((1))");

                    b.Property<bool?>("aktiv")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((1))");

                    b.HasKey("id")
                        .IsClustered(false)
                        .HasName("aaaaaBereich_PK");

                    b.ToTable("Bereich");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Herkunft", b =>
                {
                    b.Property<int>("HerkunftID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn();

                    b.Property<string>("Herkunft1")
                        .HasColumnName("Herkunft")
                        .HasMaxLength(15)
                        .HasColumnType("nvarchar(15)");

                    b.Property<bool>("gesperrt")
                        .HasColumnType("bit");

                    b.HasKey("HerkunftID")
                        .IsClustered(false)
                        .HasName("aaaaaHerkunft_PK");

                    b.ToTable("Herkunft");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.IndividuelleAnschreiben", b =>
                {
                    b.Property<int>("DateiID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasComment("ID der Datei (AutoIncr.)")
                        .UseIdentityColumn();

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

                    b.HasKey("DateiID");

                    b.HasIndex("InstitutID");

                    b.ToTable("IndividuelleAnschreiben");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Institut", b =>
                {
                    b.Property<int>("INSTITUTID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn();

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

                    b.Property<int>("AddDaysCRMMailing")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((10))");

                    b.Property<string>("Anschreiben")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)")
                        .HasComment("Anschreiben für Interessenten");

                    b.Property<string>("Anschreiben2")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.Property<string>("Anschreiben3")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.Property<string>("Anschreiben4")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.Property<string>("Anschreiben5")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.Property<string>("Anschreiben6")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

                    b.Property<string>("Institut1")
                        .HasColumnName("Institut")
                        .HasMaxLength(80)
                        .HasColumnType("nvarchar(80)");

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
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)")
                        .HasComment("Anschreiben für Studienbeschreibungen");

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

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressenArt", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnType("int");

                    b.Property<string>("ArtName")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.HasKey("Id");

                    b.ToTable("InteressenArt");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressensTyp", b =>
                {
                    b.Property<int>("InteressensTypId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn();

                    b.Property<string>("Beschreibung")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasMaxLength(300)
                        .HasColumnType("nvarchar(300)");

                    b.HasKey("InteressensTypId");

                    b.ToTable("InteressensTyp");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.InteressentNotizen", b =>
                {
                    b.Property<int>("NotizId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn();

                    b.Property<string>("Betreff")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("nvarchar(150)");

                    b.Property<DateTime>("Datum")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(getdate())");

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

                    b.ToTable("InteressentNotizen");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Kursart", b =>
                {
                    b.Property<int>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn();

                    b.Property<string>("Kursart1")
                        .HasColumnName("Kursart")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    b.HasKey("id")
                        .IsClustered(false)
                        .HasName("aaaaaKursart_PK");

                    b.ToTable("Kursart");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Material", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn();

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
                        .UseIdentityColumn();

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
                    b.Property<int>("idPrio")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn();

                    b.Property<string>("Bezeichnung")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    b.Property<int?>("Verkaufschance")
                        .HasColumnType("int");

                    b.HasKey("idPrio");

                    b.ToTable("Prioritaet");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Studiengang", b =>
                {
                    b.Property<int>("STUDGANGID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn();

                    b.Property<string>("Anschreiben")
                        .HasMaxLength(400)
                        .HasColumnType("nvarchar(400)");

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

                    b.Property<int?>("Ranking")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<string>("Studiengang1")
                        .HasColumnName("Studiengang")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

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

                    b.HasKey("STUDGANGID")
                        .IsClustered(false)
                        .HasName("aaaaaStudiengang_PK");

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
                        .UseIdentityColumn();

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
                        .HasColumnName("Werbeart")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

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

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.Werbeartdetail", b =>
                {
                    b.Property<int>("WerbedetailID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn();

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

                    b.ToTable("Werbeartdetail");
                });

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.intDet", b =>
                {
                    b.Property<int>("INTDetID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn();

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

                    b.Property<string>("LBflag")
                        .HasMaxLength(2)
                        .HasColumnType("nvarchar(2)");

                    b.Property<bool?>("Lehrgangsbeschreibung")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))");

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

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    b.Property<int>("INTID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .UseIdentityColumn();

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

                    b.Property<DateTime?>("EintDat")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("datetime")
                        .HasDefaultValueSql("(CONVERT([datetime],CONVERT([varchar],getdate(),(1)),(1)))");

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

                    b.Property<bool?>("Gesperrt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((0))")
                        .HasComment("Gibt an, ob der Datensatz für Mailings gesperrt ist.");

                    b.Property<bool?>("HasPostAdresse")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValueSql("((1))");

                    b.Property<int?>("HerkunftID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValueSql("((0))");

                    b.Property<int?>("InteressensTypId")
                        .HasColumnType("int");

                    b.Property<string>("Internet2")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    b.Property<bool>("IsAZVW")
                        .HasColumnType("bit");

                    b.Property<bool?>("IsAnonymisiert")
                        .HasColumnType("bit");

                    b.Property<bool?>("IsFromWebsite")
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

                    b.Property<string>("Token")
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.Property<string>("Vorname")
                        .HasMaxLength(200)
                        .HasColumnType("nvarchar(200)");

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

                    b.HasIndex("HerkunftID");

                    b.HasIndex("InteressensTypId");

                    b.HasIndex("Prioritaet");

                    b.HasIndex("Werbeart");

                    b.HasIndex("Werbeart2");

                    b.ToTable("interessent");
                });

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
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.interessent", "INT")
                        .WithMany("InteressentNotizen")
                        .HasForeignKey("INTID")
                        .HasConstraintName("FK_InteressentNotizen_interessent")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.NotizTyp", "NotizTypNavigation")
                        .WithMany("InteressentNotizen")
                        .HasForeignKey("NotizTyp")
                        .HasConstraintName("FK_InteressentNotizen_NotizTyp")
                        .IsRequired();

                    b.Navigation("INT");

                    b.Navigation("NotizTypNavigation");
                });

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
                    b.HasOne("lorvirex.AcademyOne.Interessent.Model.Institut", "InstitutNavigation")
                        .WithMany("Werbeart")
                        .HasForeignKey("Institut")
                        .HasConstraintName("Werbeart_FK00");

                    b.Navigation("InstitutNavigation");
                });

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

                    b.Navigation("PrioritaetNavigation");

                    b.Navigation("Werbeart2Navigation");

                    b.Navigation("WerbeartNavigation");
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

            modelBuilder.Entity("lorvirex.AcademyOne.Interessent.Model.interessent", b =>
                {
                    b.Navigation("intDet");

                    b.Navigation("InteressentNotizen");
                });
#pragma warning restore 612, 618
        }
    }
}
