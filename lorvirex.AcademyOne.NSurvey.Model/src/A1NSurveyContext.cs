/*
 * Maps the survey database to Entity Framework Core. Each DbSet exposes one table, and
 * OnModelCreating adds the keys, indexes, column defaults, delete behaviours and database
 * constraint names that conventions alone would not produce. Callers build the context from
 * options that carry the provider and the connection, then query or change entities through the
 * sets. By default EF runs OnModelCreating once per context type and reuses the built model for
 * later instances. The nonclustered keys, fill factors and getdate()/newid() defaults are SQL
 * Server features, which ties this model to that provider.
 */
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.NSurvey.Model
{
    /// <summary>
    /// An instance tracks the entities it loads and writes their changes in SaveChanges, so one
    /// instance serves one unit of work and must not be used from several threads at once.
    /// </summary>
    public class A1NSurveyContext : DbContext
    {
        /// <summary>
        /// Provider and connection come only from the options passed in, and they go straight to
        /// the base class; nothing in this class chooses a database.
        /// </summary>
        public A1NSurveyContext(DbContextOptions<A1NSurveyContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// Each set queries and saves one entity type. The sets are virtual, so a derived context
        /// or a mocking library can override them.
        /// </summary>
        public virtual DbSet<KlausurQuestionGroup> KlausurQuestionGroup { get; set; }
        public virtual DbSet<vts_tbAnswer> vts_tbAnswer { get; set; }
        public virtual DbSet<vts_tbAnswerConnection> vts_tbAnswerConnection { get; set; }
        public virtual DbSet<vts_tbAnswerProperty> vts_tbAnswerProperty { get; set; }
        public virtual DbSet<vts_tbAnswerType> vts_tbAnswerType { get; set; }
        public virtual DbSet<vts_tbBranchingRule> vts_tbBranchingRule { get; set; }
        /// <summary>
        /// vts_tbEmail, like vts_tbLayoutMode, vts_tbLibrary, vts_tbMultiLanguage,
        /// vts_tbQuestionSelectionMode, vts_tbRole and vts_tbUserRole, has no block in
        /// OnModelCreating, so its key and columns come only from conventions and attributes on its
        /// class.
        /// </summary>
        public virtual DbSet<vts_tbEmail> vts_tbEmail { get; set; }
        public virtual DbSet<vts_tbEmailNotificationSettings> vts_tbEmailNotificationSettings { get; set; }
        public virtual DbSet<vts_tbFile> vts_tbFile { get; set; }
        public virtual DbSet<vts_tbFilter> vts_tbFilter { get; set; }
        public virtual DbSet<vts_tbFilterRule> vts_tbFilterRule { get; set; }
        public virtual DbSet<vts_tbFolders> vts_tbFolders { get; set; }
        public virtual DbSet<vts_tbInvitationLog> vts_tbInvitationLog { get; set; }
        public virtual DbSet<vts_tbInvitationQueue> vts_tbInvitationQueue { get; set; }
        public virtual DbSet<vts_tbLanguageMessageType> vts_tbLanguageMessageType { get; set; }
        public virtual DbSet<vts_tbLayoutMode> vts_tbLayoutMode { get; set; }
        public virtual DbSet<vts_tbLibrary> vts_tbLibrary { get; set; }
        public virtual DbSet<vts_tbLibraryLanguage> vts_tbLibraryLanguage { get; set; }
        public virtual DbSet<vts_tbMessageCondition> vts_tbMessageCondition { get; set; }
        public virtual DbSet<vts_tbMultiLanguage> vts_tbMultiLanguage { get; set; }
        public virtual DbSet<vts_tbMultiLanguageMode> vts_tbMultiLanguageMode { get; set; }
        public virtual DbSet<vts_tbMultiLanguageText> vts_tbMultiLanguageText { get; set; }
        public virtual DbSet<vts_tbNotificationMode> vts_tbNotificationMode { get; set; }
        public virtual DbSet<vts_tbPageOption> vts_tbPageOption { get; set; }
        public virtual DbSet<vts_tbProgressDisplayMode> vts_tbProgressDisplayMode { get; set; }
        public virtual DbSet<vts_tbQuestion> vts_tbQuestion { get; set; }
        public virtual DbSet<vts_tbQuestionGroups> vts_tbQuestionGroups { get; set; }
        public virtual DbSet<vts_tbQuestionSectionGridAnswer> vts_tbQuestionSectionGridAnswer { get; set; }
        public virtual DbSet<vts_tbQuestionSectionOption> vts_tbQuestionSectionOption { get; set; }
        public virtual DbSet<vts_tbQuestionSelectionMode> vts_tbQuestionSelectionMode { get; set; }
        public virtual DbSet<vts_tbRegularExpression> vts_tbRegularExpression { get; set; }
        public virtual DbSet<vts_tbRepeatableSection> vts_tbRepeatableSection { get; set; }
        public virtual DbSet<vts_tbResumeMode> vts_tbResumeMode { get; set; }
        public virtual DbSet<vts_tbRole> vts_tbRole { get; set; }
        public virtual DbSet<vts_tbRoleSecurityRight> vts_tbRoleSecurityRight { get; set; }
        public virtual DbSet<vts_tbSecurityRight> vts_tbSecurityRight { get; set; }
        public virtual DbSet<vts_tbSkipLogicRule> vts_tbSkipLogicRule { get; set; }
        public virtual DbSet<vts_tbSurvey> vts_tbSurvey { get; set; }
        public virtual DbSet<vts_tbSurveyAsset> vts_tbSurveyAsset { get; set; }
        public virtual DbSet<vts_tbSurveyEntryQuota> vts_tbSurveyEntryQuota { get; set; }
        public virtual DbSet<vts_tbSurveyIPRange> vts_tbSurveyIPRange { get; set; }
        public virtual DbSet<vts_tbSurveyLanguage> vts_tbSurveyLanguage { get; set; }
        public virtual DbSet<vts_tbSurveyLayout> vts_tbSurveyLayout { get; set; }
        public virtual DbSet<vts_tbSurveyToken> vts_tbSurveyToken { get; set; }
        public virtual DbSet<vts_tbSurveyWebSecurity> vts_tbSurveyWebSecurity { get; set; }
        public virtual DbSet<vts_tbUnAuthentifiedUserAction> vts_tbUnAuthentifiedUserAction { get; set; }
        public virtual DbSet<vts_tbUser> vts_tbUser { get; set; }
        public virtual DbSet<vts_tbUserAnswerType> vts_tbUserAnswerType { get; set; }
        public virtual DbSet<vts_tbUserRegularExpression> vts_tbUserRegularExpression { get; set; }
        public virtual DbSet<vts_tbUserRole> vts_tbUserRole { get; set; }
        public virtual DbSet<vts_tbUserSetting> vts_tbUserSetting { get; set; }
        public virtual DbSet<vts_tbUserSurvey> vts_tbUserSurvey { get; set; }
        public virtual DbSet<vts_tbVoter> vts_tbVoter { get; set; }
        public virtual DbSet<vts_tbVoterAnswers> vts_tbVoterAnswers { get; set; }
        public virtual DbSet<vts_tbVoterEmail> vts_tbVoterEmail { get; set; }
        public virtual DbSet<vts_tbWebSecurityAddIn> vts_tbWebSecurityAddIn { get; set; }

        /// <summary>
        /// Each HasOne names a reference on the entity being configured, and WithMany or WithOne
        /// names the matching navigation on the other entity, so both ends describe one
        /// relationship. A relationship without OnDelete gets EF's default: cascade when its
        /// foreign key is required, ClientSetNull when it is optional. Every HasDefaultValue below
        /// shares one rule: on insert, EF leaves a column out when the property still holds its CLR
        /// default (0, false or null), and the database default then applies.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Only the link to vts_tbQuestion is configured; the key and columns of this entity
            // come from conventions and attributes on its class.
            modelBuilder.Entity<KlausurQuestionGroup>(entity =>
            {
                entity.HasOne(d => d.Question)
                    .WithMany(p => p.KlausurQuestionGroup)
                    .HasConstraintName("FK_KlausurQuestionGroup_vts_tbQuestion");
            });

            modelBuilder.Entity<vts_tbAnswer>(entity =>
            {
                // The primary key is built as a nonclustered index, so it does not set the
                // physical order of the rows.
                entity.HasKey(e => e.AnswerId)
                    .IsClustered(false);

                // Every index on this table is built with fill factor 80. That leaves about a
                // fifth of each page free, which delays page splits when new rows land in the
                // middle of an index.
                entity.HasIndex(e => new { e.DisplayOrder, e.ScorePoint }, "IX_Answer")
                    .HasFillFactor(80);

                entity.HasIndex(e => new { e.AnswerAlias, e.DisplayOrder, e.ScorePoint }, "IX_AnswerAlias")
                    .HasFillFactor(80);

                // Column order decides which queries an index serves: with QuestionId first, this
                // index can answer "all answers of one question, ordered by DisplayOrder", which
                // IX_Answer, led by DisplayOrder, cannot.
                entity.HasIndex(e => new { e.QuestionId, e.DisplayOrder, e.ScorePoint }, "IX_QuestionID")
                    .HasFillFactor(80);

                entity.HasIndex(e => e.ScorePoint, "IX_Scorepoint")
                    .HasFillFactor(80);

                // The literal is cast to short to match the property's type, because EF rejects a
                // default whose type differs from the property. Example: for a non-nullable
                // AnswerTypeId, a new answer left at 0 is stored with 1.
                entity.Property(e => e.AnswerTypeId).HasDefaultValue((short)1);

                // For a non-nullable DisplayOrder, an explicit 0 cannot be saved. EF treats 0 as
                // unset and the database writes 1.
                entity.Property(e => e.DisplayOrder).HasDefaultValue(1);

                // For non-nullable bools, false is both the CLR default and the database default,
                // so an unset and an explicit false store the same value.
                entity.Property(e => e.Mandatory).HasDefaultValue(false);

                entity.Property(e => e.ScorePoint).HasDefaultValue(0);

                entity.Property(e => e.Selected).HasDefaultValue(false);

                // The type, question and regular expression links each map to a named constraint.
                // The question and type links take the convention's delete behaviour.
                entity.HasOne(d => d.AnswerType)
                    .WithMany(p => p.vts_tbAnswer)
                    .HasConstraintName("FK_vts_tbAnswer_vts_tbAnswerType");

                entity.HasOne(d => d.Question)
                    .WithMany(p => p.vts_tbAnswer)
                    .HasConstraintName("FK_vts_tbAnswer_vts_tbQuestion");

                // With Cascade, deleting a regular expression makes EF delete the tracked answers
                // that use it. Migrations built from this model declare the constraint ON DELETE
                // CASCADE, so the database also removes untracked answers.
                entity.HasOne(d => d.RegularExpression)
                    .WithMany(p => p.vts_tbAnswer)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_vts_tbAnswer_vts_tbRegularExpression");
            });

            modelBuilder.Entity<vts_tbAnswerConnection>(entity =>
            {
                // One row per publisher/subscriber pair, so adding the same pair twice fails on
                // the key. Find takes the parts in this order: Find(publisherAnswerId,
                // subscriberAnswerId).
                entity.HasKey(e => new { e.PublisherAnswerId, e.SubscriberAnswerId })
                    .HasName("PK_vts_tbAnswerSubscriber");

                entity.HasOne(d => d.PublisherAnswer)
                    .WithMany(p => p.vts_tbAnswerConnectionPublisherAnswer)
                    .HasConstraintName("FK_vts_tbAnswerSubscriber_vts_tbAnswer1");

                // ClientSetNull leaves tracked connection rows for EF to handle on the client,
                // while the database constraint takes no action. Any remaining row that still
                // references the answer as subscriber makes the delete of that answer fail.
                entity.HasOne(d => d.SubscriberAnswer)
                    .WithMany(p => p.vts_tbAnswerConnectionSubscriberAnswer)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_vts_tbAnswerSubscriber_vts_tbAnswer");
            });

            modelBuilder.Entity<vts_tbAnswerProperty>(entity =>
            {
                // EF never asks the database to generate AnswerId, so the caller sets it to the id
                // of the answer this row belongs to. Because the relationship is one-to-one, EF
                // gives the foreign key a unique index, which allows at most one property row per
                // answer.
                entity.Property(e => e.AnswerId).ValueGeneratedNever();

                entity.HasOne(d => d.Answer)
                    .WithOne(p => p.vts_tbAnswerProperty)
                    .HasConstraintName("FK_vts_tbAnswerProperty_vts_tbAnswer");
            });

            modelBuilder.Entity<vts_tbAnswerType>(entity =>
            {
                entity.Property(e => e.BuiltIn).HasDefaultValue(false);

                // The three field size columns default to 0 when the properties are left unset.
                entity.Property(e => e.FieldHeight).HasDefaultValue(0);

                entity.Property(e => e.FieldLength).HasDefaultValue(0);

                entity.Property(e => e.FieldWidth).HasDefaultValue(0);

                entity.Property(e => e.PublicFieldResults).HasDefaultValue(false);
            });

            modelBuilder.Entity<vts_tbBranchingRule>(entity =>
            {
                // Deleting a question cascades to its branching rules. A rule inserted with
                // ExpressionOperator still at its CLR default is stored with 1.
                entity.Property(e => e.ExpressionOperator).HasDefaultValue(1);

                entity.HasOne(d => d.Question)
                    .WithMany(p => p.vts_tbBranchingRule)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_vts_tbBranchingRule_vts_tbQuestion");
            });

            modelBuilder.Entity<vts_tbEmailNotificationSettings>(entity =>
            {
                // SurveyId is supplied by the caller and links one-to-one to vts_tbSurvey, so each
                // survey has at most one notification settings row.
                entity.Property(e => e.SurveyId).ValueGeneratedNever();

                entity.HasOne(d => d.Survey)
                    .WithOne(p => p.vts_tbEmailNotificationSettings)
                    .HasConstraintName("FK_vts_tbEmailNotificationSettings_vts_tbSurvey");
            });

            modelBuilder.Entity<vts_tbFile>(entity =>
            {
                // EF expects the database to produce FileId on insert and reads the value back
                // after SaveChanges, so a new file should leave it at its default.
                entity.Property(e => e.FileId).ValueGeneratedOnAdd();

                entity.Property(e => e.FileName).HasDefaultValueSql("(getdate())");

                // An unset SaveDate is filled from the database server's clock by getdate(), so it
                // follows the server's local time rather than the application's.
                entity.Property(e => e.SaveDate).HasDefaultValueSql("(getdate())");
            });

            modelBuilder.Entity<vts_tbFilter>(entity =>
            {
                // Deleting a survey cascades to its filters. Per the rule relationships configured
                // next, those filters' rules follow the convention's delete behaviour.
                entity.HasOne(d => d.Survey)
                    .WithMany(p => p.vts_tbFilter)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_vts_tbFilter_vts_tbSurvey");
            });

            modelBuilder.Entity<vts_tbFilterRule>(entity =>
            {
                // A filter rule ties a filter to a question and an answer. None of the three links
                // sets OnDelete, so the convention's behaviour applies.
                entity.HasOne(d => d.Answer)
                    .WithMany(p => p.vts_tbFilterRule)
                    .HasConstraintName("FK_vts_tbFilterRule_vts_tbAnswer");

                entity.HasOne(d => d.Filter)
                    .WithMany(p => p.vts_tbFilterRule)
                    .HasConstraintName("FK_vts_tbFilterRule_vts_tbFilter");

                entity.HasOne(d => d.Question)
                    .WithMany(p => p.vts_tbFilterRule)
                    .HasConstraintName("FK_vts_tbFilterRule_vts_tbQuestion");
            });

            modelBuilder.Entity<vts_tbFolders>(entity =>
            {
                // Self-reference: each folder points to a parent folder in the same table, and
                // InverseParentFolder holds its child folders, which forms a folder tree.
                entity.HasOne(d => d.ParentFolder)
                    .WithMany(p => p.InverseParentFolder)
                    .HasConstraintName("FK_vts_tbFolders_vts_tbFolders");
            });

            modelBuilder.Entity<vts_tbInvitationLog>(entity =>
            {
                // The primary key keeps the database name PK_vts_InvitationLog, which differs from
                // the table's name.
                entity.HasKey(e => e.InvitationLogId)
                    .HasName("PK_vts_InvitationLog");

                // ErrorDate defaults to the server time at insert when left unset.
                entity.Property(e => e.ErrorDate).HasDefaultValueSql("(getdate())");

                // Deleting either the email or the survey cascades to that log's rows, so a log
                // row never outlives either of them.
                entity.HasOne(d => d.Email)
                    .WithMany(p => p.vts_tbInvitationLog)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_vts_tbInvitationLog_vts_tbEmail");

                entity.HasOne(d => d.Survey)
                    .WithMany(p => p.vts_tbInvitationLog)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_vts_tbInvitationLog_vts_tbSurvey");
            });

            modelBuilder.Entity<vts_tbInvitationQueue>(entity =>
            {
                // Unlike the log, the queue's links to email and survey set no OnDelete, so
                // deleting either follows the convention's behaviour for queued rows.
                entity.Property(e => e.RequestDate).HasDefaultValueSql("(getdate())");

                entity.HasOne(d => d.Email)
                    .WithMany(p => p.vts_tbInvitationQueue)
                    .HasConstraintName("FK_tbMailingQueue_vts_tbEmail");

                entity.HasOne(d => d.Survey)
                    .WithMany(p => p.vts_tbInvitationQueue)
                    .HasConstraintName("FK_vts_tbInvitationQueue_vts_tbSurvey");
            });

            modelBuilder.Entity<vts_tbLanguageMessageType>(entity =>
            {
                // Lookup ids here and in vts_tbMultiLanguageMode, vts_tbNotificationMode,
                // vts_tbProgressDisplayMode, vts_tbRepeatableSection, vts_tbSecurityRight and
                // vts_tbUnAuthentifiedUserAction are never generated. Rows must be inserted with
                // explicit ids, and other tables' defaults and foreign keys refer to those ids.
                entity.HasKey(e => e.LanguageMessageTypeId)
                    .HasName("PK_vts_LanguageMessageType");

                entity.Property(e => e.LanguageMessageTypeId).ValueGeneratedNever();
            });

            modelBuilder.Entity<vts_tbLibraryLanguage>(entity =>
            {
                // One row per library and language code. A second row with the same pair fails on
                // PK_vts_tbLibraryLanguages.
                entity.HasKey(e => new { e.LibraryId, e.LanguageCode })
                    .HasName("PK_vts_tbLibraryLanguages");

                // DefaultLanguage is false unless set. Nothing in this mapping limits how many
                // languages of one library are marked default.
                entity.Property(e => e.DefaultLanguage).HasDefaultValue(false);

                entity.HasOne(d => d.LanguageCodeNavigation)
                    .WithMany(p => p.vts_tbLibraryLanguage)
                    .HasConstraintName("FK_vts_tbLibraryLanguage_vts_tbMultiLanguage");

                entity.HasOne(d => d.Library)
                    .WithMany(p => p.vts_tbLibraryLanguage)
                    .HasConstraintName("FK_vts_tbLibraryLanguage_vts_tbLibrary");
            });

            modelBuilder.Entity<vts_tbMessageCondition>(entity =>
            {
                // Deleting a survey cascades to its message conditions.
                entity.HasOne(d => d.Survey)
                    .WithMany(p => p.vts_tbMessageCondition)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_tbMessageCondition_vts_tbSurvey");
            });

            modelBuilder.Entity<vts_tbMultiLanguageMode>(entity =>
            {
                entity.HasKey(e => e.MultiLanguageModeId)
                    .HasName("PK_vts_MultiLanguageMode");

                entity.Property(e => e.MultiLanguageModeId).ValueGeneratedNever();
            });

            modelBuilder.Entity<vts_tbMultiLanguageText>(entity =>
            {
                // The three-part key allows one text per item, language and message type. The same
                // LanguageItemId with the same LanguageCode can hold several texts, as long as
                // each has a different LanguageMessageTypeId.
                entity.HasKey(e => new { e.LanguageItemId, e.LanguageCode, e.LanguageMessageTypeId })
                    .HasName("PK_vts_LanguageText");

                entity.HasOne(d => d.LanguageMessageType)
                    .WithMany(p => p.vts_tbMultiLanguageText)
                    .HasConstraintName("FK_vts_tbMultiLanguageText_vts_tbLanguageMessageType");
            });

            modelBuilder.Entity<vts_tbNotificationMode>(entity =>
            {
                entity.Property(e => e.NotificationModeID).ValueGeneratedNever();
            });

            modelBuilder.Entity<vts_tbPageOption>(entity =>
            {
                // One options row per survey page. Find takes (surveyId, pageNumber) in that
                // order.
                entity.HasKey(e => new { e.SurveyId, e.PageNumber })
                    .HasName("PK_vts_tbPageOptions");

                // A page option saved without RandomizeQuestions stores false.
                entity.Property(e => e.RandomizeQuestions).HasDefaultValue(false);

                entity.HasOne(d => d.Survey)
                    .WithMany(p => p.vts_tbPageOption)
                    .HasConstraintName("FK_vts_tbPageOption_vts_tbSurvey");
            });

            modelBuilder.Entity<vts_tbProgressDisplayMode>(entity =>
            {
                entity.HasKey(e => e.ProgressDisplayModeId)
                    .HasName("PK_ProgressDisplayMode");

                entity.Property(e => e.ProgressDisplayModeId).ValueGeneratedNever();
            });

            modelBuilder.Entity<vts_tbQuestion>(entity =>
            {
                // The key is nonclustered, as on vts_tbAnswer, and the five indexes below all use
                // fill factor 80. IX_Question, led by QuestionIdText, and IX_QuestionGroupID both
                // cover lookups by group, with different leading columns.
                entity.HasKey(e => e.QuestionId)
                    .IsClustered(false);

                entity.HasIndex(e => new { e.DisplayOrder, e.QuestionIdText }, "IX_DisplayOrder")
                    .HasFillFactor(80);

                entity.HasIndex(e => new { e.QuestionIdText, e.QuestionGroupID, e.DisplayOrder }, "IX_Question")
                    .HasFillFactor(80);

                entity.HasIndex(e => new { e.Alias, e.QuestionIdText }, "IX_QuestionAlias")
                    .HasFillFactor(80);

                entity.HasIndex(e => e.QuestionGroupID, "IX_QuestionGroupID")
                    .HasFillFactor(80);

                entity.HasIndex(e => e.SurveyId, "IX_SurveyId")
                    .HasFillFactor(80);

                entity.Property(e => e.ColumnsNumber).HasDefaultValue(0);

                entity.Property(e => e.MaxSelectionAllowed).HasDefaultValue(0);

                entity.Property(e => e.MinSelectionRequired).HasDefaultValue(0);

                // A question inserted without a page lands on page 1. The key of vts_tbPageOption
                // is (SurveyId, PageNumber), so page-level options for that page are a separate
                // row.
                entity.Property(e => e.PageNumber).HasDefaultValue(1);

                // The default is cast to byte to match the property type, as with AnswerTypeId, or
                // model building fails.
                entity.Property(e => e.SelectionModeId).HasDefaultValue((byte)0);

                entity.HasOne(d => d.LayoutMode)
                    .WithMany(p => p.vts_tbQuestion)
                    .HasConstraintName("FK_vts_tbQuestion_vts_tbLayoutMode");

                // Deleting a library, a selection mode or a survey removes its questions. The
                // cascades on vts_tbBranchingRule and vts_tbSkipLogicRule then remove those
                // questions' rules in turn.
                entity.HasOne(d => d.Library)
                    .WithMany(p => p.vts_tbQuestion)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_vts_tbQuestion_vts_tbLibrary");

                entity.HasOne(d => d.QuestionGroup)
                    .WithMany(p => p.vts_tbQuestion)
                    .HasConstraintName("FK_vts_tbQuestion_vts_tbQuestionGroups");

                entity.HasOne(d => d.SelectionMode)
                    .WithMany(p => p.vts_tbQuestion)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_vts_tbQuestion_vts_tbQuestionSelectionMode");

                entity.HasOne(d => d.Survey)
                    .WithMany(p => p.vts_tbQuestion)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_vts_tbQuestion_vts_tbSurvey");
            });

            modelBuilder.Entity<vts_tbQuestionGroups>(entity =>
            {
                // IX_GroupName leads with GroupName, so it serves lookups of a group by name
                // within a parent. IX_ParentGroupID serves listing the children of a parent.
                entity.HasIndex(e => new { e.GroupName, e.ParentGroupID }, "IX_GroupName")
                    .HasFillFactor(80);

                entity.HasIndex(e => e.ParentGroupID, "IX_ParentGroupID")
                    .HasFillFactor(80);

                entity.HasIndex(e => e.DisplayOrder, "IX_QuestionGroups")
                    .HasFillFactor(80);
            });

            modelBuilder.Entity<vts_tbQuestionSectionGridAnswer>(entity =>
            {
                // One row per question/answer pair. Only the answer side of the link is configured
                // here.
                entity.HasKey(e => new { e.QuestionId, e.AnswerId })
                    .HasName("PK_vts_tbSectionGridAnswers");

                entity.HasOne(d => d.Answer)
                    .WithMany(p => p.vts_tbQuestionSectionGridAnswer)
                    .HasConstraintName("FK_vts_tbQuestionSectionGridAnswers_vts_tbAnswer");
            });

            modelBuilder.Entity<vts_tbQuestionSectionOption>(entity =>
            {
                // QuestionId is supplied by the caller and is the one-to-one link to
                // vts_tbQuestion. MaxSections is 0 when unset.
                entity.Property(e => e.QuestionId).ValueGeneratedNever();

                entity.Property(e => e.MaxSections).HasDefaultValue(0);

                entity.HasOne(d => d.Question)
                    .WithOne(p => p.vts_tbQuestionSectionOption)
                    .HasConstraintName("FK_vts_tbQuestionSectionOption_vts_tbQuestion");

                entity.HasOne(d => d.RepeatableSectionMode)
                    .WithMany(p => p.vts_tbQuestionSectionOption)
                    .HasConstraintName("FK_vts_tbQuestionSectionOption_vts_tbRepeatableSection");
            });

            modelBuilder.Entity<vts_tbRegularExpression>(entity =>
            {
                entity.Property(e => e.BuiltIn).HasDefaultValue(false);
            });

            modelBuilder.Entity<vts_tbRepeatableSection>(entity =>
            {
                entity.Property(e => e.RepeatableSectionModeId).ValueGeneratedNever();
            });

            modelBuilder.Entity<vts_tbResumeMode>(entity =>
            {
                // Only the key's database name is set. Unlike the other lookup tables,
                // ResumeModeID is not marked never-generated, so its generation follows
                // conventions.
                entity.HasKey(e => e.ResumeModeID)
                    .HasName("PK_tbResumeMode");
            });

            modelBuilder.Entity<vts_tbRoleSecurityRight>(entity =>
            {
                // Each row grants one security right to one role. Both links take the convention's
                // delete behaviour.
                entity.HasOne(d => d.Role)
                    .WithMany(p => p.vts_tbRoleSecurityRight)
                    .HasConstraintName("FK_vts_tbRoleSecurityRight_vts_tbRole");

                entity.HasOne(d => d.SecurityRight)
                    .WithMany(p => p.vts_tbRoleSecurityRight)
                    .HasConstraintName("FK_vts_tbRoleSecurityRight_vts_tbSecurityRight");
            });

            modelBuilder.Entity<vts_tbSecurityRight>(entity =>
            {
                entity.HasKey(e => e.SecurityRightId)
                    .HasName("PK_vts_tbSecurityRights");

                entity.Property(e => e.SecurityRightId).ValueGeneratedNever();
            });

            modelBuilder.Entity<vts_tbSkipLogicRule>(entity =>
            {
                // Deleting the question a skip rule refers to through SkipQuestion also deletes
                // the rule.
                entity.HasOne(d => d.SkipQuestion)
                    .WithMany(p => p.vts_tbSkipLogicRule)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_vts_tbSkipLogicRule_vts_tbQuestion");
            });

            modelBuilder.Entity<vts_tbSurvey>(entity =>
            {
                // The survey key is nonclustered, like the question and answer keys.
                entity.HasKey(e => e.SurveyID)
                    .IsClustered(false);

                entity.Property(e => e.AllowMultipleNSurveySubmissions).HasDefaultValue(false);

                entity.Property(e => e.AllowMultipleUserNameSubmissions).HasDefaultValue(false);

                // A new survey gets 1440 for both CookieExpires and IPExpires when those
                // properties are left unset.
                entity.Property(e => e.CookieExpires).HasDefaultValue(1440);

                entity.Property(e => e.CreationDate).HasDefaultValueSql("(getdate())");

                entity.Property(e => e.IPExpires).HasDefaultValue(1440);

                entity.Property(e => e.MultiLanguageModeId).HasDefaultValue(0);

                entity.Property(e => e.NavigationEnabled).HasDefaultValue(false);

                // These defaults are also foreign keys to lookup tables, so the referenced ids
                // must exist. Example: a survey inserted with ProgressDisplayModeId unset is
                // stored with 2. If vts_tbProgressDisplayMode has no row with id 2, the insert
                // fails on FK_vts_tbSurvey_vts_tbProgressDisplayMode. The same holds for
                // NotificationModeID 1, ResumeModeID 1 and MultiLanguageModeId 0.
                entity.Property(e => e.NotificationModeID).HasDefaultValue(1);

                entity.Property(e => e.OnlyInvited).HasDefaultValue(false);

                entity.Property(e => e.ProgressDisplayModeId).HasDefaultValue(2);

                entity.Property(e => e.QuestionNumberingDisabled).HasDefaultValue(false);

                entity.Property(e => e.ResumeModeID).HasDefaultValue((byte)1);

                entity.Property(e => e.Scored).HasDefaultValue(false);

                // The database generates a new GUID through newid() when SurveyGuid is left at
                // Guid.Empty, and EF reads it back into the entity after SaveChanges.
                entity.Property(e => e.SurveyGuid).HasDefaultValueSql("(newid())");

                // With ClientSetNull, EF clears Folder on tracked surveys, while the database
                // constraint takes no action. A folder that untracked surveys still point to
                // cannot be deleted.
                entity.HasOne(d => d.Folder)
                    .WithMany(p => p.vts_tbSurvey)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_vts_tbSurvey_vts_tbFolders");

                // Cascade here means that deleting a multi-language mode row deletes every survey
                // using it, and through the surveys' own cascades, their questions, filters,
                // message conditions and invitation logs.
                entity.HasOne(d => d.MultiLanguageMode)
                    .WithMany(p => p.vts_tbSurvey)
                    .OnDelete(DeleteBehavior.Cascade)
                    .HasConstraintName("FK_vts_tbSurvey_vts_tbMultiLanguageMode");

                entity.HasOne(d => d.NotificationMode)
                    .WithMany(p => p.vts_tbSurvey)
                    .HasConstraintName("FK_vts_tbSurvey_vts_tbNotificationMode");

                entity.HasOne(d => d.ProgressDisplayMode)
                    .WithMany(p => p.vts_tbSurvey)
                    .HasConstraintName("FK_vts_tbSurvey_vts_tbProgressDisplayMode");

                entity.HasOne(d => d.ResumeMode)
                    .WithMany(p => p.vts_tbSurvey)
                    .HasConstraintName("FK_vts_tbSurvey_vts_tbResumeMode");

                entity.HasOne(d => d.UnAuthentifiedUserAction)
                    .WithMany(p => p.vts_tbSurvey)
                    .HasConstraintName("FK_vts_tbSurvey_vts_tbUnAuthentifiedUserAction");
            });

            modelBuilder.Entity<vts_tbSurveyAsset>(entity =>
            {
                entity.HasKey(e => e.AssetId)
                    .HasName("PK__vts_tbSu__43492352C7BC4BAE");

                // Both columns are fixed length, so the database pads shorter values with trailing
                // spaces and returns them padded. Compare them trimmed in code.
                entity.Property(e => e.AssetType).IsFixedLength(true);

                entity.Property(e => e.Name).IsFixedLength(true);

                // Deleting a survey does not remove its assets in the database. Assets still
                // referencing the survey block the delete.
                entity.HasOne(d => d.Survey)
                    .WithMany(p => p.vts_tbSurveyAsset)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK__vts_tbSur__Surve__035179CE");
            });

            modelBuilder.Entity<vts_tbSurveyEntryQuota>(entity =>
            {
                // SurveyId is supplied by the caller and gives at most one quota row per survey. A
                // new row starts at EntryCount 0 and MaxEntries 1 when both are left unset.
                entity.Property(e => e.SurveyId).ValueGeneratedNever();

                entity.Property(e => e.EntryCount).HasDefaultValue(0);

                entity.Property(e => e.MaxEntries).HasDefaultValue(1);

                entity.HasOne(d => d.Survey)
                    .WithOne(p => p.vts_tbSurveyEntryQuota)
                    .HasConstraintName("FK_vts_tbSurveyEntryQuota_vts_tbSurvey");
            });

            modelBuilder.Entity<vts_tbSurveyIPRange>(entity =>
            {
                // Deleting a survey leaves IP ranges for EF to handle on the client. Untracked
                // ranges that still reference the survey make the database reject the delete.
                entity.HasOne(d => d.Survey)
                    .WithMany(p => p.vts_tbSurveyIPRange)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_vts_tbSurveyIPRange_vts_tbSurvey");
            });

            modelBuilder.Entity<vts_tbSurveyLanguage>(entity =>
            {
                // Each survey language row links a survey to a language code. DefaultLanguage is
                // false unless set.
                entity.Property(e => e.DefaultLanguage).HasDefaultValue(false);

                entity.HasOne(d => d.LanguageCodeNavigation)
                    .WithMany(p => p.vts_tbSurveyLanguage)
                    .HasConstraintName("FK_vts_tbSurveyLanguage_vts_tbMultiLanguage");

                entity.HasOne(d => d.Survey)
                    .WithMany(p => p.vts_tbSurveyLanguage)
                    .HasConstraintName("FK_vts_tbSurveyLanguage_vts_tbSurvey");
            });

            modelBuilder.Entity<vts_tbSurveyLayout>(entity =>
            {
                // SurveyId serves as both key and one-to-one link, so a survey has at most one
                // layout. The caller supplies the id.
                entity.HasKey(e => e.SurveyId)
                    .HasName("PK_SurveyLayout");

                entity.Property(e => e.SurveyId).ValueGeneratedNever();

                // ClientSetNull with a key that is also the foreign key means the database will
                // not remove the layout. It must be deleted before its survey.
                entity.HasOne(d => d.Survey)
                    .WithOne(p => p.vts_tbSurveyLayout)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_SurveyLayout_vts_tbSurvey");
            });

            modelBuilder.Entity<vts_tbSurveyToken>(entity =>
            {
                // Tokens, like IP ranges, are not removed by the database when their survey is
                // deleted. Remaining tokens block that delete.
                entity.HasOne(d => d.Survey)
                    .WithMany(p => p.vts_tbSurveyToken)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("FK_vts_tbSurveyToken_vts_tbSurvey");
            });

            modelBuilder.Entity<vts_tbSurveyWebSecurity>(entity =>
            {
                // Links a survey to a web security add-in. AddInOrder is 1 and Disabled is false
                // when unset, so several add-ins saved without an order all get 1.
                entity.Property(e => e.AddInOrder).HasDefaultValue(1);

                entity.Property(e => e.Disabled).HasDefaultValue(false);

                entity.HasOne(d => d.Survey)
                    .WithMany(p => p.vts_tbSurveyWebSecurity)
                    .HasConstraintName("FK_vts_tbSurveyWebSecurity_vts_tbSurvey");

                entity.HasOne(d => d.WebSecurityAddIn)
                    .WithMany(p => p.vts_tbSurveyWebSecurity)
                    .HasConstraintName("FK_vts_tbSurveyWebSecurity_vts_tbWebSecurityAddIn");
            });

            modelBuilder.Entity<vts_tbUnAuthentifiedUserAction>(entity =>
            {
                entity.HasKey(e => e.UnAuthentifiedUserActionID)
                    .HasName("PK_tbNonAuthentifiedUserAction");

                entity.Property(e => e.UnAuthentifiedUserActionID).ValueGeneratedNever();
            });

            modelBuilder.Entity<vts_tbUser>(entity =>
            {
                // A user saved without CreationDate gets the database server's current time.
                entity.Property(e => e.CreationDate).HasDefaultValueSql("(getdate())");
            });

            modelBuilder.Entity<vts_tbUserAnswerType>(entity =>
            {
                // Links a user answer type to its vts_tbAnswerType. The convention's delete
                // behaviour applies.
                entity.HasOne(d => d.AnswerType)
                    .WithMany(p => p.vts_tbUserAnswerType)
                    .HasConstraintName("FK_vts_tbUserAnswerType_vts_tbAnswerType");
            });

            modelBuilder.Entity<vts_tbUserRegularExpression>(entity =>
            {
                entity.HasOne(d => d.RegularExpression)
                    .WithMany(p => p.vts_tbUserRegularExpression)
                    .HasConstraintName("FK_vts_tbUserRegularExpression_vts_tbRegularExpression");
            });

            modelBuilder.Entity<vts_tbUserSetting>(entity =>
            {
                // The key keeps the name PK_vts_tbUserSettings. UserId is supplied by the caller,
                // so there is one settings row per user id.
                entity.HasKey(e => e.UserId)
                    .HasName("PK_vts_tbUserSettings");

                entity.Property(e => e.UserId).ValueGeneratedNever();

                // GlobalSurveyAccess and IsAdmin are stored as false when left unset, so new
                // settings grant neither.
                entity.Property(e => e.GlobalSurveyAccess).HasDefaultValue(false);

                entity.Property(e => e.IsAdmin).HasDefaultValue(false);
            });

            modelBuilder.Entity<vts_tbUserSurvey>(entity =>
            {
                entity.HasOne(d => d.Survey)
                    .WithMany(p => p.vts_tbUserSurvey)
                    .HasConstraintName("FK_vts_tbUserSurvey_vts_tbSurvey");
            });

            modelBuilder.Entity<vts_tbVoter>(entity =>
            {
                // IDX_Voter leads with Validated and then SurveyID, so it serves filters on both
                // columns, such as the validated voters of one survey.
                entity.HasIndex(e => new { e.Validated, e.SurveyID }, "IDX_Voter")
                    .HasFillFactor(80);

                entity.Property(e => e.Validated).HasDefaultValue(false);

                // VoteDate comes from the database server's clock when left unset.
                entity.Property(e => e.VoteDate).HasDefaultValueSql("(getdate())");
            });

            modelBuilder.Entity<vts_tbVoterAnswers>(entity =>
            {
                // This index shares the name IX_Answer with one on vts_tbAnswer. Index names only
                // need to be unique within a table, so both can exist.
                entity.HasIndex(e => e.AnswerID, "IX_Answer")
                    .HasFillFactor(80);

                // Each voter answer links a voter to the answer chosen. Both links take the
                // convention's delete behaviour.
                entity.HasOne(d => d.Answer)
                    .WithMany(p => p.vts_tbVoterAnswers)
                    .HasConstraintName("FK_VoterAnswers_vts_tbAnswer");

                entity.HasOne(d => d.Voter)
                    .WithMany(p => p.vts_tbVoterAnswers)
                    .HasConstraintName("FK_VoterAnswers_vts_tbVoter");
            });

            modelBuilder.Entity<vts_tbVoterEmail>(entity =>
            {
                // Links a voter email row to its vts_tbEmail.
                entity.HasOne(d => d.Email)
                    .WithMany(p => p.vts_tbVoterEmail)
                    .HasConstraintName("FK_vts_tbVoterEmail_vts_tbEmail");
            });

            modelBuilder.Entity<vts_tbWebSecurityAddIn>(entity =>
            {
                entity.HasKey(e => e.WebSecurityAddInId)
                    .HasName("PK_tbSecurityAddIn");

                // Add-ins saved without BuiltIn are stored as not built in.
                entity.Property(e => e.BuiltIn).HasDefaultValue(false);
            });
        }
    }
}
