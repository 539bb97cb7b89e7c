/*
 * Maps a keyless pairing of a Modul string with a STUDGANGKEY string. Because it has no key,
 * Entity Framework Core can query these rows but does not track changes to them or save them
 * through the context.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Keyless]
[Table("StudiengangAufbaumodul")]
[Index("Modul", Name = "StudiengangAufbaumodul$Modul")]
public partial class StudiengangAufbaumodul
{
    [StringLength(50)]
    public string Modul { get; set; }

    [StringLength(50)]
    public string STUDGANGKEY { get; set; }
}
