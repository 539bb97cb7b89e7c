using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Describes an answer type, with its field sizes, data sources and script settings. Answers and
/// user answer types refer to it through its short key.
/// </summary>
public class vts_tbAnswerType
{
    /// <summary>
    /// A short key, so answer rows must use a short foreign key too.
    /// </summary>
    [Key]
    public short AnswerTypeID { get; set; }

    public bool? BuiltIn { get; set; }

    [Required]
    [StringLength(200)]
    public string Description { get; set; }

    public int? FieldWidth { get; set; }

    public int? FieldHeight { get; set; }

    public int? FieldLength { get; set; }

    /// <summary>
    /// Not nullable, so a new instance holds 0 until it is set.
    /// </summary>
    public int TypeMode { get; set; }

    /// <summary>
    /// Unicode(false) maps this column to a non-Unicode string type. The same holds for the script,
    /// namespace and assembly columns below.
    /// </summary>
    [StringLength(200)]
    [Unicode(false)]
    public string XMLDataSource { get; set; }

    public bool? PublicFieldResults { get; set; }

    [StringLength(1000)]
    [Unicode(false)]
    public string JavascriptFunctionName { get; set; }

    [StringLength(8000)]
    [Unicode(false)]
    public string JavascriptCode { get; set; }

    [StringLength(1000)]
    [Unicode(false)]
    public string JavascriptErrorMessage { get; set; }

    /// <summary>
    /// TypeNameSpace and TypeAssembly are both required, so a row cannot be saved while either is
    /// null.
    /// </summary>
    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string TypeNameSpace { get; set; }

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string TypeAssembly { get; set; }

    [StringLength(4000)]
    public string DataSource { get; set; }

    [InverseProperty("AnswerType")]
    public virtual ICollection<vts_tbAnswer> vts_tbAnswer { get; set; } = new List<vts_tbAnswer>();

    [InverseProperty("AnswerType")]
    public virtual ICollection<vts_tbUserAnswerType> vts_tbUserAnswerType { get; set; } = new List<vts_tbUserAnswerType>();
}
