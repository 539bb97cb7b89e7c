using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Defines a named filter on a survey, with a logical operator code and an optional parent filter.
/// Its rules are held in the vts_tbFilterRule collection.
/// </summary>
public class vts_tbFilter
{
    [Key]
    public int FilterID { get; set; }

    public int? SurveyID { get; set; }

    [StringLength(200)]
    [Unicode(false)]
    public string Description { get; set; }

    public short? LogicalOperatorTypeID { get; set; }

    /// <summary>
    /// Plain nullable integer: no navigation or foreign key is declared for the parent filter.
    /// </summary>
    public int? ParentFilterID { get; set; }

    /// <summary>
    /// SurveyID is nullable, so a filter may exist without a survey.
    /// </summary>
    [ForeignKey("SurveyID")]
    [InverseProperty("vts_tbFilter")]
    public virtual vts_tbSurvey Survey { get; set; }

    [InverseProperty("Filter")]
    public virtual ICollection<vts_tbFilterRule> vts_tbFilterRule { get; set; } = new List<vts_tbFilterRule>();
}
