/*
 * Maps a ModulDokumente row for Entity Framework Core. It holds a required file name and title,
 * optional flags and a duration, a mandatory DokumentenPoolTypen, and an optional
 * ModulLehreinheitTemplate. It also lists the StudiumDokumente rows that point back through their
 * ModulDok navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulDokumente")]
public class ModulDokumente
{
    [Key]
    public int IDDokument { get; set; }

    public int DokumentenTyp { get; set; }

    /// <summary>
    /// Required and capped at 255 characters. Titel below carries the same pair of limits.
    /// </summary>
    [Required]
    [StringLength(255)]
    public string Datei { get; set; }

    [Required]
    [StringLength(255)]
    public string Titel { get; set; }

    public bool? Anmeldung { get; set; }

    public int MonatVon { get; set; }

    public Guid? ModulLehreinheitTemplateID { get; set; }

    public bool? Lernblitz { get; set; }

    [StringLength(100)]
    public string LernblitzKey { get; set; }

    public TimeSpan? Dauer { get; set; }

    [StringLength(255)]
    public string TitelEnglisch { get; set; }

    public bool? PfadAbsolut { get; set; }

    /// <summary>
    /// DokumentenTyp is a non-nullable int, so every document must reference a DokumentenPoolTypen
    /// row. The null! only quiets nullable warnings, and the property stays null until it is set or
    /// loaded.
    /// </summary>
    [ForeignKey("DokumentenTyp")]
    [InverseProperty("ModulDokumentes")]
    public virtual DokumentenPoolTypen DokumentenTypNavigation { get; set; } = null!;

    [ForeignKey("ModulLehreinheitTemplateID")]
    [InverseProperty("ModulDokumentes")]
    public virtual ModulLehreinheitTemplate ModulLehreinheitTemplate { get; set; }

    [InverseProperty("ModulDok")]
    public virtual ICollection<StudiumDokumente> StudiumDokumentes { get; set; } = new List<StudiumDokumente>();
}
