/*
 * Maps rows of the Student table to an EF Core entity. Data-annotation attributes set the key,
 * column lengths, precision and indexes. The navigation properties at the end tie a student to an
 * optional Person and to collections of dependent rows such as StudentAkten. The class holds no
 * logic: EF Core reads these attributes when it builds the model, so changing one changes the
 * schema a migration produces.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// Index names are built with nameof as "Student$" plus a suffix, so renaming the class or the PID
/// or HerkunftID property also renames the database index in the next migration.
/// </summary>
[Table("Student")]
[Index(nameof(HerkunftID), Name = nameof(Student) + "$HerkunftID")]
[Index(nameof(STUDID), Name = nameof(Student) + "$INTID1", IsUnique = true)]
[Index(nameof(PID), Name = nameof(Student) + "$" + nameof(PID))]
[Index(nameof(PID), Name = nameof(Student) + "$PersonStudent")]
public class Student
{
    /// <summary>
    /// By EF Core convention, a single int key without a DatabaseGenerated attribute is generated
    /// on add: leave it 0 on a new Student and the database assigns it during SaveChanges.
    /// </summary>
    [Key]
    public int STUDID { get; set; }

    /// <summary>
    /// Strings without StringLength, like this one, get unbounded columns. Where StringLength is
    /// set, it becomes the column's maximum length; EF Core doesn't check it before saving, so an
    /// overlong value fails at the database.
    /// </summary>
    public string Bemerkungen { get; set; }

    [StringLength(10)]
    public string AlteSVKey { get; set; }

    public string Qualifikation { get; set; }

    /// <summary>
    /// A bool? column stores null, false and true as three states. EF Core keeps C# null semantics,
    /// so a filter on == false skips null rows while != true includes them.
    /// </summary>
    public bool? SportErfolg { get; set; }

    [StringLength(50)]
    public string SportErfolgTxt { get; set; }

    /// <summary>
    /// Precision(0) asks for zero fractional-second digits, so only whole seconds are kept. The
    /// DoubleOptIn dates further down lack the attribute and keep the provider's default precision.
    /// </summary>
    [Precision(0)]
    public DateTime? LoeschDatum { get; set; }

    public int? IntWerbe1 { get; set; }

    public int? Intwerbe2 { get; set; }

    [StringLength(255)]
    public string Intwerbe3 { get; set; }

    public bool? TShirt { get; set; }

    [StringLength(2)]
    public string TShirtSize { get; set; }

    public bool? OnlineAnmeldung { get; set; }

    public int? HerkunftID { get; set; }

    [Precision(0)]
    public DateTime? IntDatum { get; set; }

    public bool? BereitsStudent { get; set; }

    /// <summary>
    /// Nullable foreign key behind PIDNavigation: null leaves the student without a Person, and
    /// several students may share one PID, since Person exposes a Students collection.
    /// </summary>
    public int? PID { get; set; }

    public bool? Gesperrt { get; set; }

    [StringLength(255)]
    public string WerbeAktion { get; set; }

    /// <summary>
    /// A non-nullable bool maps to a NOT NULL column and starts false on a new instance, so an
    /// unset flag saves as false.
    /// </summary>
    public bool PublishAdresse { get; set; }

    public bool PublishTelefon { get; set; }

    public bool PublishEmail { get; set; }

    public bool HasBerufsschulAbschluss { get; set; }

    public int? InteressentID { get; set; }

    [StringLength(100)]
    public string Hoererstatus { get; set; }

    public int? Unterbrechungssemester { get; set; }

    [StringLength(100)]
    public string Studiumsart { get; set; }

    [StringLength(150)]
    public string HZBArt { get; set; }

    [StringLength(150)]
    public string HZBErwerb { get; set; }

    [StringLength(250)]
    public string AngestrebteAbschlusspruefung1 { get; set; }

    [StringLength(250)]
    public string AngestrebteAbschlusspruefung2 { get; set; }

    [StringLength(250)]
    public string AngestrebteAbschlusspruefung3 { get; set; }

    [StringLength(150)]
    public string Einschreibungsart { get; set; }

    [StringLength(150)]
    public string Hochschule { get; set; }

    [StringLength(100)]
    public string SemesterArt { get; set; }

    [StringLength(150)]
    public string ErstesLand { get; set; }

    [StringLength(150)]
    public string ZweitesLand { get; set; }

    public int? DauerErstesLand { get; set; }

    public int? DauerZweitesLand { get; set; }

    [StringLength(150)]
    public string Pruefungsart1 { get; set; }

    [StringLength(150)]
    public string Pruefungsart2 { get; set; }

    [StringLength(50)]
    public string Ergebnis1 { get; set; }

    [StringLength(50)]
    public string Ergebnis2 { get; set; }

    [StringLength(50)]
    public string Note1 { get; set; }

    [StringLength(50)]
    public string Note2 { get; set; }

    [StringLength(150)]
    public string Pruefungsamt1 { get; set; }

    [StringLength(150)]
    public string Pruefungsamt2 { get; set; }

    public int? AngerechneteFachsemester1 { get; set; }

    public int? AngerechneteFachsemester2 { get; set; }

    public int? AnzahlSemesterAusland1 { get; set; }

    public int? AnzahlSemesterAusland2 { get; set; }

    public int? AnzahlSemester1 { get; set; }

    public int? AnzahlSemester2 { get; set; }

    [Precision(0)]
    public DateTime? HZBJahr { get; set; }

    [Precision(0)]
    public DateTime? PruefungsMonatJahr1 { get; set; }

    [Precision(0)]
    public DateTime? PruefungsMonatJahr2 { get; set; }

    [StringLength(150)]
    public string ErsteinschreibungHochschule { get; set; }

    public int? ErsteinschreibungSemester { get; set; }

    [Precision(0)]
    public DateTime? ErsteinschreibungJahr { get; set; }

    [StringLength(100)]
    public string ErsteinschreibungSemesterArt { get; set; }

    [StringLength(150)]
    public string Einschreibungsart1 { get; set; }

    [StringLength(150)]
    public string Pruefungsart3 { get; set; }

    [StringLength(150)]
    public string Pruefungsart11 { get; set; }

    [StringLength(150)]
    public string Pruefungsart12 { get; set; }

    [StringLength(150)]
    public string Pruefungsart13 { get; set; }

    [StringLength(150)]
    public string AbschlussArt1 { get; set; }

    [StringLength(150)]
    public string AbschlussArt2 { get; set; }

    [StringLength(150)]
    public string AbschlussArt3 { get; set; }

    [StringLength(150)]
    public string AbschlussArt11 { get; set; }

    [StringLength(150)]
    public string AbschlussArt12 { get; set; }

    [StringLength(150)]
    public string AbschlussArt13 { get; set; }

    [Precision(0)]
    public DateTime? AbschlussMonatJahr1 { get; set; }

    [Precision(0)]
    public DateTime? AbschlussMonatJahr2 { get; set; }

    [StringLength(50)]
    public string AbschlussErgebnis1 { get; set; }

    [StringLength(50)]
    public string AbschlussErgebnis2 { get; set; }

    [StringLength(50)]
    public string AbschlussNote1 { get; set; }

    [StringLength(50)]
    public string AbschlussNote2 { get; set; }

    public bool? DatenVerarbeitet { get; set; }

    public string Studienfach { get; set; }

    public int? GrundExmatrikulation { get; set; }

    public int? UnterbrechungBerichtssemester { get; set; }

    [StringLength(50)]
    public string PruefungStudienfach1 { get; set; }

    [StringLength(50)]
    public string PruefungStudienfach2 { get; set; }

    [StringLength(50)]
    public string AbschlussStudienfach1 { get; set; }

    [StringLength(50)]
    public string AbschlussStudienfach2 { get; set; }

    public string Benutzername { get; set; }

    public string Passwort { get; set; }

    public string BieteSuche { get; set; }

    /// <summary>
    /// An unbounded binary column that EF Core reads whenever a query materialises whole Student
    /// entities; project only the needed columns to avoid loading it.
    /// </summary>
    public byte[] Lebenslauf { get; set; }

    public bool? AlumniAGB { get; set; }

    [StringLength(100)]
    public string PasswortInitial { get; set; }

    public string Suche { get; set; }

    public bool? AlumniVisibleOnly { get; set; }

    public bool? DoubleOptIn { get; set; }

    public DateTime? DoubleOptInDatum { get; set; }

    public Guid? DoubleOptInKey { get; set; }

    public DateTime? DoubleOptInVersandDatum { get; set; }

    public bool? IsAnonymisiert { get; set; }

    public string PasswortAnmeldecenter { get; set; }

    public bool? ImmatrikulationAndereHS { get; set; }

    // navigation properties:

    [InverseProperty(nameof(Adresse.Stud))]
    public virtual ICollection<Adresse> Adresses { get; set; } = new List<Adresse>();

    [ForeignKey(nameof(PID))]
    [InverseProperty(nameof(Person.Students))]
    public virtual Person? PIDNavigation { get; set; }

    /// <summary>
    /// Collection navigations start as empty lists, so code can add to a new Student without a null
    /// check. EF Core fills them only through Include, explicit loading or lazy-loading proxies,
    /// which the virtual modifier allows if they are enabled.
    /// </summary>
    [InverseProperty(nameof(PushSetting.Stud))]
    public virtual ICollection<PushSetting> PushSettings { get; set; } = new List<PushSetting>();

    /// <summary>
    /// Pairs with StudentAkten.STUD, whose non-nullable STUDID ties each StudentAkten row to
    /// exactly one Student.
    /// </summary>
    [InverseProperty(nameof(StudentAkten.STUD))]
    public virtual ICollection<StudentAkten> StudentAktens { get; set; } = new List<StudentAkten>();

    [InverseProperty(nameof(StudentKrankenkasseMeldungen.STUD))]
    public virtual ICollection<StudentKrankenkasseMeldungen> StudentKrankenkasseMeldungens { get; set; } = new List<StudentKrankenkasseMeldungen>();

    [InverseProperty(nameof(StudentKur.STUD))]
    public virtual ICollection<StudentKur> StudentKurs { get; set; } = new List<StudentKur>();

    [InverseProperty(nameof(StudiumLZ.STUD))]
    public virtual ICollection<StudiumLZ> StudiumLZs { get; set; } = new List<StudiumLZ>();
}
