/*
 * Maps one answer option of a question to an Entity Framework Core entity. Its scalar fields hold
 * the answer's text, image, scoring, slider and validation settings. Its navigations link it to
 * its question, its answer type and its optional regular expression, and its collections reach the
 * rows that point back at it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbAnswer
{
    [Key]
    public int AnswerId { get; set; }

    public int QuestionId { get; set; }

    /// <summary>
    /// Nullable short, matching the short key of vts_tbAnswerType, so an answer may have no type.
    /// </summary>
    public short? AnswerTypeId { get; set; }

    /// <summary>
    /// Nullable, so the RegularExpression navigation is optional.
    /// </summary>
    public int? RegularExpressionId { get; set; }

    public string AnswerText { get; set; }

    [StringLength(255)]
    public string ImageURL { get; set; }

    public bool RatePart { get; set; }

    public int? DisplayOrder { get; set; }

    public bool? Selected { get; set; }

    [StringLength(4000)]
    public string DefaultText { get; set; }

    public int? ScorePoint { get; set; }

    [StringLength(50)]
    public string AnswerPipeAlias { get; set; }

    public bool? Mandatory { get; set; }

    [StringLength(255)]
    public string AnswerIDText { get; set; }

    [StringLength(255)]
    public string AnswerAlias { get; set; }

    [StringLength(3)]
    public string SliderRange { get; set; }

    public int? SliderValue { get; set; }

    public int? SliderMin { get; set; }

    public int? SliderMax { get; set; }

    public bool? SliderAnimate { get; set; }

    public int? SliderStep { get; set; }

    /// <summary>
    /// Stored in the SQL Server image column type rather than the default varbinary mapping.
    /// </summary>
    [Column(TypeName = "image")]
    public byte[] Image { get; set; }

    [ForeignKey("AnswerTypeId")]
    [InverseProperty("vts_tbAnswer")]
    public virtual vts_tbAnswerType AnswerType { get; set; }

    [ForeignKey("QuestionId")]
    [InverseProperty("vts_tbAnswer")]
    public virtual vts_tbQuestion Question { get; set; }

    [ForeignKey("RegularExpressionId")]
    [InverseProperty("vts_tbAnswer")]
    public virtual vts_tbRegularExpression RegularExpression { get; set; }

    /// <summary>
    /// At most one property row per answer, since vts_tbAnswerProperty uses AnswerId as both its
    /// key and its foreign key.
    /// </summary>
    [InverseProperty("Answer")]
    public virtual vts_tbAnswerProperty vts_tbAnswerProperty { get; set; }

    /// <summary>
    /// vts_tbAnswerConnection references this class twice. Without an InverseProperty on each side,
    /// EF could not tell which of these two collections pairs with PublisherAnswer and which with
    /// SubscriberAnswer. This collection holds connections in which this answer is the publisher.
    /// </summary>
    [InverseProperty("PublisherAnswer")]
    public virtual ICollection<vts_tbAnswerConnection> vts_tbAnswerConnectionPublisherAnswer { get; set; } = new List<vts_tbAnswerConnection>();

    /// <summary>
    /// Holds connections in which this answer is the subscriber.
    /// </summary>
    [InverseProperty("SubscriberAnswer")]
    public virtual ICollection<vts_tbAnswerConnection> vts_tbAnswerConnectionSubscriberAnswer { get; set; } = new List<vts_tbAnswerConnection>();

    /// <summary>
    /// A new instance starts with an empty list, so adding to a collection needs no null check.
    /// </summary>
    [InverseProperty("Answer")]
    public virtual ICollection<vts_tbFilterRule> vts_tbFilterRule { get; set; } = new List<vts_tbFilterRule>();

    [InverseProperty("Answer")]
    public virtual ICollection<vts_tbQuestionSectionGridAnswer> vts_tbQuestionSectionGridAnswer { get; set; } = new List<vts_tbQuestionSectionGridAnswer>();

    [InverseProperty("Answer")]
    public virtual ICollection<vts_tbVoterAnswers> vts_tbVoterAnswers { get; set; } = new List<vts_tbVoterAnswers>();
}
