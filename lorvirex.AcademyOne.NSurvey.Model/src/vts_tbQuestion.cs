/*
 * Maps one question row to an EF Core entity and links it to its survey, library, group, layout
 * mode and selection mode. It also reaches the answers, rules and section options that point back
 * at it. Each navigation is paired with its counterpart by InverseProperty. Each to-one link uses
 * the nullable key property named in its ForeignKey, so every one of those links is optional.
 * Collections start as empty lists, so children can be added to a new question before it is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Adds a non-unique index named IX_RatingEnabled on the RatingEnabled column, which queries
/// filtering on that flag can use.
/// </summary>
[Index("RatingEnabled", Name = "IX_RatingEnabled")]
public class vts_tbQuestion
{
    [Key]
    public int QuestionId { get; set; }

    /// <summary>
    /// Has no navigation property in this class, so a parent question is found only by matching
    /// this value to another row's QuestionId.
    /// </summary>
    public int? ParentQuestionId { get; set; }

    public int? SurveyId { get; set; }

    public int? LibraryId { get; set; }

    public byte? LayoutModeId { get; set; }

    /// <summary>
    /// Byte-sized to match the byte QuestionSelectionModeID key it refers to through SelectionMode;
    /// the two types must agree for the foreign key to map.
    /// </summary>
    public byte? SelectionModeId { get; set; }

    public int? ColumnsNumber { get; set; }

    /// <summary>
    /// No StringLength is set, so the column takes the provider's default string length.
    /// </summary>
    public string QuestionText { get; set; }

    public int? DisplayOrder { get; set; }

    public int? MinSelectionRequired { get; set; }

    public int? MaxSelectionAllowed { get; set; }

    public bool RatingEnabled { get; set; }

    public bool RandomizeAnswers { get; set; }

    public int? PageNumber { get; set; }

    [StringLength(50)]
    public string QuestionPipeAlias { get; set; }

    [StringLength(255)]
    public string QuestionIdText { get; set; }

    [StringLength(4000)]
    public string HelpText { get; set; }

    [StringLength(255)]
    public string Alias { get; set; }

    public int? QuestionGroupID { get; set; }

    public bool ShowHelpText { get; set; }

    public int? Difficulty { get; set; }

    /// <summary>
    /// Holds one digit after the decimal point, so a value such as 2.25 cannot be kept exactly.
    /// </summary>
    [Column(TypeName = "numeric(18, 1)")]
    public decimal? Points { get; set; }

    /// <summary>
    /// Uses the SQL Server image type, which holds binary data of any length.
    /// </summary>
    [Column(TypeName = "image")]
    public byte[] Image { get; set; }

    public bool? Freigabe { get; set; }

    public bool? Pflicht { get; set; }

    [ForeignKey("LayoutModeId")]
    [InverseProperty("vts_tbQuestion")]
    public virtual vts_tbLayoutMode LayoutMode { get; set; }

    [ForeignKey("LibraryId")]
    [InverseProperty("vts_tbQuestion")]
    public virtual vts_tbLibrary Library { get; set; }

    [InverseProperty("Question")]
    public virtual ICollection<KlausurQuestionGroup> KlausurQuestionGroup { get; set; } = new List<KlausurQuestionGroup>();

    [ForeignKey("QuestionGroupID")]
    [InverseProperty("vts_tbQuestion")]
    public virtual vts_tbQuestionGroups QuestionGroup { get; set; }

    [ForeignKey("SelectionModeId")]
    [InverseProperty("vts_tbQuestion")]
    public virtual vts_tbQuestionSelectionMode SelectionMode { get; set; }

    [ForeignKey("SurveyId")]
    [InverseProperty("vts_tbQuestion")]
    public virtual vts_tbSurvey Survey { get; set; }

    /// <summary>
    /// A single reference rather than a collection, because the section option row uses QuestionId
    /// as its own key, so a question has at most one.
    /// </summary>
    [InverseProperty("Question")]
    public virtual vts_tbQuestionSectionOption vts_tbQuestionSectionOption { get; set; }

    [InverseProperty("Question")]
    public virtual ICollection<vts_tbAnswer> vts_tbAnswer { get; set; } = new List<vts_tbAnswer>();

    [InverseProperty("Question")]
    public virtual ICollection<vts_tbBranchingRule> vts_tbBranchingRule { get; set; } = new List<vts_tbBranchingRule>();

    [InverseProperty("Question")]
    public virtual ICollection<vts_tbFilterRule> vts_tbFilterRule { get; set; } = new List<vts_tbFilterRule>();

    /// <summary>
    /// Paired with SkipQuestion, so this collection holds the rules whose SkipQuestionId points at
    /// this question, not the rules whose QuestionId does.
    /// </summary>
    [InverseProperty("SkipQuestion")]
    public virtual ICollection<vts_tbSkipLogicRule> vts_tbSkipLogicRule { get; set; } = new List<vts_tbSkipLogicRule>();
}
