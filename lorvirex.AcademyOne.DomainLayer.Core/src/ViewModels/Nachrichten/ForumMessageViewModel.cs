using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Nachrichten;

/// <summary>
///     ViewModel um eine Foren-Nachricht zu verschicken.
/// </summary>
public class ForumMessageViewModel
{
    /// <summary>
    ///     Gibt an, von welchem Student die Nachricht verschickt wird.
    /// </summary>
    public int STUDID { get; set; }

    /// <summary>
    ///     Gibt an, in welchem Kurs die Nachricht verschickt wird.
    /// </summary>
    public string KURSKEY { get; set; }

    /// <summary>
    ///     Die Empfänger der Nachricht, also eine Liste der STUDIDs der Empfänger.
    /// </summary>
    [Required(ErrorMessage = "Bitte gib min. 1 Empfänger an.")]
    [MinLength(1, ErrorMessage = "Bitte gib min. 1 Empfänger an.")]
    public List<ForumUserViewModel> Empfaenger { get; set; }

    /// <summary>
    ///     Die E-Mail-Betreffzeile der Foren-Nachricht.
    /// </summary>
    [Required(ErrorMessage = "Bitte gib den Betreff an.")]
    public string MailSubject { get; set; }

    /// <summary>
    ///     Der Inhalt der E-Mail.
    /// </summary>
    [Required(ErrorMessage = "Bitte gib den E-Mail-Text an.")]
    public string MailBody { get; set; }

    /// <summary>
    ///     Der Name der beizufügenden Datei, falls vorhanden.
    /// </summary>
    public string FileName { get; set; }
}
