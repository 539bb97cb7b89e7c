/*
 * Attaches a web security add-in to a survey with an optional order and a disabled flag. The
 * add-in id and survey id form the composite key, so an add-in is attached to a survey at most
 * once. Both non-nullable ids make the two links required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

[PrimaryKey("WebSecurityAddInID", "SurveyID")]
public class vts_tbSurveyWebSecurity
{
    [Key]
    public int WebSecurityAddInID { get; set; }

    [Key]
    public int SurveyID { get; set; }

    /// <summary>
    /// Nullable, so an attachment may carry no order value.
    /// </summary>
    public int? AddInOrder { get; set; }

    public bool? Disabled { get; set; }

    [ForeignKey("SurveyID")]
    [InverseProperty("vts_tbSurveyWebSecurity")]
    public virtual vts_tbSurvey Survey { get; set; }

    [ForeignKey("WebSecurityAddInID")]
    [InverseProperty("vts_tbSurveyWebSecurity")]
    public virtual vts_tbWebSecurityAddIn WebSecurityAddIn { get; set; }
}
