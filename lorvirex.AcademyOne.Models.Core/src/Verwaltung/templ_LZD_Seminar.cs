/*
 * Pairs a templ_LZDetail id with a seminar id as plain nullable columns; no foreign keys or
 * navigations are mapped, so neither value is checked against another table here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("templ_LZD_Seminar")]
[Index("ID", Name = "templ_LZD_Seminar$ID")]
[Index("templ_LZDID", Name = "templ_LZD_Seminar$templ_LZDID")]
public class templ_LZD_Seminar
{
    [Key]
    public int ID { get; set; }

    public int? templ_LZDID { get; set; }

    public int? Seminar { get; set; }
}
