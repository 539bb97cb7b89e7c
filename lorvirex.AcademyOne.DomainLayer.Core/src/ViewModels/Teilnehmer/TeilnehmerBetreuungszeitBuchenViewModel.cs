/*
 * Holds the state of a form for extending a participant's supervision period: the current start
 * and end, the offered extension options as int-decimal pairs, the chosen option, consent flags,
 * the price and the resulting new end.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
public class TeilnehmerBetreuungszeitBuchenViewModel
{
    public DateTime BetreuungszeitStart { get; set; }

    public DateTime BetreuungszeitEnde { get; set; }
    public List<KeyValuePair<int, decimal>> VerlaengerungsOptionen { get; set; }
    public int? STUDID { get; set; }
    public string? KURSKEY { get; set; }

    public bool IsAlumni { get; set; }
    /// <summary>
    /// When unset, this holds the default pair with key 0 and value 0.
    /// </summary>
    public KeyValuePair<int, decimal> SelectedOption { get; set; }

    public bool AGBAkzeptiert { get; set; }

    public decimal? Preis { get; set; }

    public bool DatenschutzAkzeptiert { get; set; }

    public DateTime? NeuesBetreuungszeitEnde { get; set; }

}
