/*
 * EF Core entity mapped to lst_Anrede by attributes, with two non-unique indexes, on ID and on
 * Anrede, and two inverse collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_Anrede")]
[Index("ID", Name = "lst_Anrede$ID")]
[Index("Anrede", Name = "lst_Anrede$lst_AnredeAnrede")]
public partial class lst_Anrede
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// StringLength(50) sets the maximum length used for the column and for validation; zHd has the
    /// same limit.
    /// </summary>
    [StringLength(50)]
    public string Anrede { get; set; }

    [StringLength(50)]
    public string zHd { get; set; }

    /// <summary>
    /// Pairs with Person.AnredeNavigation; StudentSeminarReservierung uses a navigation of the same
    /// name.
    /// </summary>
    [InverseProperty("AnredeNavigation")]
    public virtual ICollection<Person> People { get; set; } = new List<Person>();

    [InverseProperty("AnredeNavigation")]
    public virtual ICollection<StudentSeminarReservierung> StudentSeminarReservierungs { get; set; } = new List<StudentSeminarReservierung>();
}
