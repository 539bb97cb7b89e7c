/*
 * Maps per-institute settings for one lst_TxtDokumententyp. Two required foreign keys link an
 * Institut and a document type, and the row holds the flags for that combination.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("InstitutTxtDokumententyp")]
[Index("Institut", Name = "InstitutTxtDokumententyp$FK1_InstitutTxtDokumententyp_Institut")]
[Index("DokumententypID", Name = "InstitutTxtDokumententyp$FK1_InstitutTxtDokumententyp_lst_TxtDokumententyp")]
public partial class InstitutTxtDokumententyp
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// The int property Institut holds the key; the Institut entity itself is reached through
    /// InstitutNavigation.
    /// </summary>
    public int Institut { get; set; }

    public int DokumententypID { get; set; }

    /// <summary>
    /// These flags are nullable and so have three states, while Datenmanager and Teilnehmer below
    /// are always true or false.
    /// </summary>
    public bool? aktiv { get; set; }

    public bool? OnlineKorrespondenz { get; set; }

    public bool? UseDefaultEmailTemplate { get; set; }

    public bool Datenmanager { get; set; }

    public bool Teilnehmer { get; set; }

    public bool? UseNeuesSystem { get; set; }

    [ForeignKey("DokumententypID")]
    [InverseProperty("InstitutTxtDokumententyps")]
    public virtual lst_TxtDokumententyp Dokumententyp { get; set; } = null!;

    [ForeignKey("Institut")]
    [InverseProperty("InstitutTxtDokumententyps")]
    public virtual Institut InstitutNavigation { get; set; } = null!;
}
