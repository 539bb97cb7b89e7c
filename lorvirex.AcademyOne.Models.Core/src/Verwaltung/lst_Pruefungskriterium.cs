/*
 * EF Core entity for lst_Pruefungskriterium: a criterion name up to 50 characters and a
 * description up to 255, indexed on ID and Kriterium.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_Pruefungskriterium")]
[Index("ID", Name = "lst_Pruefungskriterium$ID3")]
[Index("Kriterium", Name = "lst_Pruefungskriterium$lst_PruefungskriteriumKriterium")]
public partial class lst_Pruefungskriterium
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string Kriterium { get; set; }

    [StringLength(255)]
    public string Beschreibung { get; set; }

    /// <summary>
    /// Pairs with TemplatePruefungskriterium.KriteriumNavigation; starts as an empty List, so new
    /// instances can be filled without a null check.
    /// </summary>
    [InverseProperty("KriteriumNavigation")]
    public virtual ICollection<TemplatePruefungskriterium> TemplatePruefungskriteria { get; set; } = new List<TemplatePruefungskriterium>();
}
