/*
 * EF Core entity for lst_StudiengebuehrArt, indexed on ID and Studiengebuehr_Art, linked to
 * StudentKursGebuehr rows via Studiengebuehr_ArtNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_StudiengebuehrArt")]
[Index("ID", Name = "lst_StudiengebuehrArt$ID")]
[Index("Studiengebuehr_Art", Name = "lst_StudiengebuehrArt$lst_StudiengebuehrArtStudiengebuehr_Art")]
public partial class lst_StudiengebuehrArt
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// The Index attribute names this property as Studiengebuehr_Art, so renaming it requires
    /// updating that attribute string too.
    /// </summary>
    [StringLength(50)]
    public string Studiengebuehr_Art { get; set; }

    [InverseProperty("Studiengebuehr_ArtNavigation")]
    public virtual ICollection<StudentKursGebuehr> StudentKursGebuehrs { get; set; } = new List<StudentKursGebuehr>();
}
