/*
 * Maps a selection mode lookup row with a byte key, a description, and type namespace and assembly
 * text, and lists the questions that use it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbQuestionSelectionMode
{
    [Key]
    public byte QuestionSelectionModeID { get; set; }

    [StringLength(50)]
    public string Description { get; set; }

    /// <summary>
    /// Both type fields are required and are stored as non-Unicode text of at most 200 characters.
    /// </summary>
    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string TypeNameSpace { get; set; }

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string TypeAssembly { get; set; }

    public int? TypeMode { get; set; }

    [InverseProperty("SelectionMode")]
    public virtual ICollection<vts_tbQuestion> vts_tbQuestion { get; set; } = new List<vts_tbQuestion>();
}
