namespace lorvirex.AcademyOne.Models.Core.Enums
{

    /// <summary>
    /// Ids of the EvaluationTyp table, stored in EvaluationsTyp of questions and course evaluations.
    /// </summary>
    public enum TeilnehmerEvaluationTyp
    {
        TeilnehmerFeedback = 1,
        DozentenFeedback = 2
    }

}
