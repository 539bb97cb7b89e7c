/*
 * Maps a lookup row for an upload status. StudentVoraussetzungenUpload.StatusId points here, and
 * the collection is the reverse side, filled through the navigation named Status.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentVoraussetzungenUploadStatus")]
public partial class StudentVoraussetzungenUploadStatus
{
    [Key]
    public int StatusId { get; set; }

    public string Name { get; set; }

    public string Beschreibung { get; set; }

    [InverseProperty("Status")]
    public virtual ICollection<StudentVoraussetzungenUpload> StudentVoraussetzungenUploads { get; set; } = new List<StudentVoraussetzungenUpload>();
}
