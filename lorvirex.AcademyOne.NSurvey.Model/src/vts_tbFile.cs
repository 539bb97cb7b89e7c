using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Stores an uploaded file's name, size, type, save date and bytes. Files are grouped under a
/// GroupGuid string, and no navigations link them to other entities.
/// </summary>
[PrimaryKey("GroupGuid", "FileId")]
public class vts_tbFile
{
    [Key]
    public int FileId { get; set; }

    [Key]
    [StringLength(40)]
    public string GroupGuid { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? SaveDate { get; set; }

    /// <summary>
    /// Required, so a file cannot be saved without a name.
    /// </summary>
    [Required]
    [StringLength(1024)]
    public string FileName { get; set; }

    public int? FileSize { get; set; }

    [StringLength(1024)]
    public string FileType { get; set; }

    [Column(TypeName = "image")]
    public byte[] FileData { get; set; }
}
