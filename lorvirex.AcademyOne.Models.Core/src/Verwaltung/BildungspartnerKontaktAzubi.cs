/*
 * Links a Bildungspartner contact to a BildungspartnerStudentKur row. Both foreign keys are
 * nullable int, so either side may be left empty, and the matching navigation then stays null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class BildungspartnerKontaktAzubi
{
    [Key]
    public int BPKID { get; set; }

    public int? BPStudentKurs { get; set; }

    public int? BPContactId { get; set; }

    [ForeignKey("BPContactId")]
    [InverseProperty("BildungspartnerKontaktAzubis")]
    public virtual BildungspartnerKontakte? BPContact { get; set; }

    [ForeignKey("BPStudentKurs")]
    [InverseProperty("BildungspartnerKontaktAzubis")]
    public virtual BildungspartnerStudentKur? BPStudentKursNavigation { get; set; }
}
