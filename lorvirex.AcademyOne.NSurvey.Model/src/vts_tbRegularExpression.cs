/*
 * Maps a stored regular expression with its description and message text. It lists the answers and
 * user links that refer to it through their RegularExpression navigations.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbRegularExpression
{
    [Key]
    public int RegularExpressionId { get; set; }

    [StringLength(255)]
    public string Description { get; set; }

    /// <summary>
    /// The pattern and the message each allow up to 2000 characters.
    /// </summary>
    [StringLength(2000)]
    public string RegExpression { get; set; }

    [StringLength(2000)]
    public string RegExMessage { get; set; }

    /// <summary>
    /// Nullable, so besides true and false a row may leave this flag unset.
    /// </summary>
    public bool? BuiltIn { get; set; }

    [InverseProperty("RegularExpression")]
    public virtual ICollection<vts_tbAnswer> vts_tbAnswer { get; set; } = new List<vts_tbAnswer>();

    [InverseProperty("RegularExpression")]
    public virtual ICollection<vts_tbUserRegularExpression> vts_tbUserRegularExpression { get; set; } = new List<vts_tbUserRegularExpression>();
}
