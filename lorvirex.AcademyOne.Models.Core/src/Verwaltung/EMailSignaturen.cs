/*
 * Entity for the EMailSignaturen table with an int key, the signature text, a name and a nullable
 * Aktiv flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("EMailSignaturen")]
public class EMailSignaturen
{
    [Key]
    public int EMailSignaturId { get; set; }

    public string Signatur { get; set; }

    public string Name { get; set; }

    public bool? Aktiv { get; set; }
}
