/*
 * EF Core entity for lst_LZForm_Gruppe, indexed on ID and on LZFormGruppe, with the LZForm rows
 * that belong to the group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_LZForm_Gruppe")]
[Index("ID", Name = "lst_LZForm_Gruppe$ID")]
[Index("LZFormGruppe", Name = "lst_LZForm_Gruppe$lst_LZForm_GruppeLZFormGruppe")]
public partial class lst_LZForm_Gruppe
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string LZFormGruppe { get; set; }

    /// <summary>
    /// Allows 255 characters, longer than the 50 permitted for the group name.
    /// </summary>
    [StringLength(255)]
    public string Beschreibung { get; set; }

    [InverseProperty("LZFormGruppeNavigation")]
    public virtual ICollection<LZForm> LZForms { get; set; } = new List<LZForm>();
}
