/*
 * Carries one study booklet's print-stage value, title, optional shipping date and the evaluation
 * questions asked about it.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels;

public class StudienheftEvaluationViewModel
{
    public string             Druckvorstufe       { get; set; }
    public string             Titel               { get; set; }
    public DateTime?          VersandDatum        { get; set; }
    public List<EvaluationViewModel> EvaluationFragen    { get; set; }
}
