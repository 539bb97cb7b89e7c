/*
 * Attaches an optional course start date to a Rabattpartner, and a partner can have several such
 * rows. With no Table attribute, the table name follows EF conventions.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class RabattpartnerKursstart
{
    [Key]
    public int RabattpartnerKursstartId { get; set; }

    public int RabattId { get; set; }

    public DateTime? Startdatum { get; set; }

    [ForeignKey("RabattId")]
    [InverseProperty("RabattpartnerKursstarts")]
    public virtual Rabattpartner Rabatt { get; set; } = null!;
}
