using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Forms a folder tree through a self-reference: each folder may point to a parent, and it lists
/// its child folders and the surveys stored in it.
/// </summary>
public class vts_tbFolders
{
    [Key]
    public int FolderId { get; set; }

    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string FolderName { get; set; }

    /// <summary>
    /// A null value marks a root folder.
    /// </summary>
    public int? ParentFolderId { get; set; }

    [ForeignKey("ParentFolderId")]
    [InverseProperty("InverseParentFolder")]
    public virtual vts_tbFolders ParentFolder { get; set; }

    /// <summary>
    /// Holds the child folders, meaning the rows whose ParentFolderId equals this FolderId.
    /// </summary>
    [InverseProperty("ParentFolder")]
    public virtual ICollection<vts_tbFolders> InverseParentFolder { get; set; } = new List<vts_tbFolders>();

    [InverseProperty("Folder")]
    public virtual ICollection<vts_tbSurvey> vts_tbSurvey { get; set; } = new List<vts_tbSurvey>();
}
