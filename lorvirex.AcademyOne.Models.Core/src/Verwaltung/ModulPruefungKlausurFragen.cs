/*
 * Maps one question entry of a ModulPruefungKlausur, with QuestionId, LibraryId, optional
 * CustomQuestionText, a Ranking and a VerwendungsDatum.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulPruefungKlausurFragen")]
public class ModulPruefungKlausurFragen
{
    [Key]
    public int ModulPruefungKlausurFragenId { get; set; }

    public Guid? ModulPruefungKlausurId { get; set; }

    public int? QuestionId { get; set; }

    public int? Ranking { get; set; }

    /// <summary>
    /// Mapped to the datetime column type rather than the provider's default for DateTime.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? VerwendungsDatum { get; set; }

    public int? LibraryId { get; set; }

    public string CustomQuestionText { get; set; }

    [ForeignKey("ModulPruefungKlausurId")]
    [InverseProperty("ModulPruefungKlausurFragens")]
    public virtual ModulPruefungKlausur ModulPruefungKlausur { get; set; }
}
