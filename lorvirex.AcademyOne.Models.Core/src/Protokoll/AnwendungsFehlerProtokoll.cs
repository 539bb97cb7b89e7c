/*
 * Record of one application error: the user, error message, stack trace, when it occurred and
 * which application.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Protokoll;

public class AnwendungsFehlerProtokoll
{
    public long IDFehler { get; set; }

    public string Benutzer { get; set; }
    public string Fehlermeldung { get; set; }
    public string Stacktrace { get; set; }

    public DateTime FehlerZeitpunkt { get; set; }

    public string Anwendung { get; set; }
}
