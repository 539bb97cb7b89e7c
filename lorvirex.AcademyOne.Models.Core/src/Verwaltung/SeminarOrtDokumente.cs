/*
 * Maps one venue document row with a file name and a description. OrtID ties it to a venue and
 * DokTyp to a document type. Both are nullable, so a row may lack either link and its navigation
 * then stays null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// A document attached to a venue, typed through lst_DokTyp.
/// </summary>
[Table("SeminarOrtDokumente")]
public partial class SeminarOrtDokumente
{
    [Key]
    public int ID { get; set; }

    public int? OrtID { get; set; }

    public int? DokTyp { get; set; }

    public string Dateiname { get; set; }

    public string Beschreibung { get; set; }

    [ForeignKey("OrtID")]
    [InverseProperty("SeminarOrtDokumentes")]
    public virtual SeminarOrt Ort { get; set; }

    [ForeignKey("DokTyp")]
    [InverseProperty("SeminarOrtDokumentes")]
    public virtual lst_DokTyp DokTypNavigation { get; set; }
}
