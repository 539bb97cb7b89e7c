/*
 * Holds one period from Von to Bis, and both dates are required. Nothing in this class checks that
 * Von comes before Bis.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Buchungszeitraum")]
public partial class Buchungszeitraum
{
    [Key]
    public int Id { get; set; }

    public DateTime Von { get; set; }

    public DateTime Bis { get; set; }
}
