/*
 * Maps one requirement entry in a student file. StudentAkteId links it to StudentAkten and
 * TemplateStudiengangVoraussetzungId links it to a TemplateStudiengangVoraussetzungen entry, and
 * both are required. Pflicht, IsCheck, Value and NichtErforderlich hold its state, the Nachgefasst
 * fields hold a follow-up, and uploaded files hang off it as StudentVoraussetzungenUpload rows.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentVoraussetzungen")]
public partial class StudentVoraussetzungen
{
    [Key]
    public int StudentVoraussetzungId { get; set; }

    public int StudentAkteId { get; set; }

    public int TemplateStudiengangVoraussetzungId { get; set; }

    public DateTime? NachgefasstAm { get; set; }

    public string NachgefasstVon { get; set; }

    public string NachgefasstPer { get; set; }

    /// <summary>
    /// Pflicht and IsCheck are non-null and start as false on a new entity. NichtErforderlich is
    /// nullable, so it can also be left unset.
    /// </summary>
    public bool Pflicht { get; set; }

    public bool IsCheck { get; set; }

    public string Value { get; set; }

    public bool? NichtErforderlich { get; set; }

    /// <summary>
    /// BearbeitungBenutzer is an int with no navigation, while NachgefasstVon is a plain string.
    /// </summary>
    public int? BearbeitungBenutzer { get; set; }

    public DateTime? BearbeitungDatum { get; set; }

    public bool? SendAutomail { get; set; }

    [ForeignKey("StudentAkteId")]
    [InverseProperty("StudentVoraussetzungens")]
    public virtual StudentAkten StudentAkte { get; set; }

    [ForeignKey("TemplateStudiengangVoraussetzungId")]
    [InverseProperty("StudentVoraussetzungens")]
    public virtual TemplateStudiengangVoraussetzungen TemplateStudiengangVoraussetzung { get; set; }

    /// <summary>
    /// Starts as an empty list, so uploads can be added to a new entity without a null check.
    /// </summary>
    [InverseProperty("StudentVoraussetzung")]
    public virtual ICollection<StudentVoraussetzungenUpload> StudentVoraussetzungenUploads { get; set; } = new List<StudentVoraussetzungenUpload>();
}
