/*
 * EF Core entity lst_Param; it carries no Table attribute, so its table name comes from
 * conventions or fluent configuration, while the index name uses lst_Params.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Index("ID", Name = "lst_Params$ID")]
public partial class lst_Param
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string Bezeichnung { get; set; }

    public string Bemerkung { get; set; }

    /// <summary>
    /// Inverse of Studiengang_Optionen.Params.
    /// </summary>
    [InverseProperty("Params")]
    public virtual ICollection<Studiengang_Optionen> Studiengang_Optionens { get; set; } = new List<Studiengang_Optionen>();
}
