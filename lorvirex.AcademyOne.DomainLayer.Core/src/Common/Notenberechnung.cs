/*
 * Converts scores into German grades on two scales: a 0–15 result mapped to school grade symbols
 * or words, and percentage points mapped either to that 0–15 result or to a university grade from
 * 1 to 5. GetNoteFromPunkte chains the percentage-to-result step into the text lookup, and the
 * float overload rounds half away from zero before its lookup. GetRoundendHochschulNote snaps an
 * averaged university grade onto an allowed step.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.Common;

public class Notenberechnung
{
    /// <summary>
    /// Accepts only 0 to 15, where 15 maps to "1+" and 0 to "6"; any other value, including
    /// negatives, returns "ungültiges Ergebnis" rather than throwing.
    /// </summary>
    public static string GetSchulNoteFromErgebnis(int ergebnis)
    {
        switch (ergebnis)
        {
            case 0: return "6";
            case 1: return "5-";
            case 2: return "5";
            case 3: return "5+";
            case 4: return "4-";
            case 5: return "4";
            case 6: return "4+";
            case 7: return "3-";
            case 8: return "3";
            case 9: return "3+";
            case 10: return "2-";
            case 11: return "2";
            case 12: return "2+";
            case 13: return "1-";
            case 14: return "1";
            case 15: return "1+";
            default: return "ungültiges Ergebnis";
        }
    }

    public static int RoundNote(float note)
    {
        // Halves round up for positive input, e.g. 8.5 gives 9 where the default banker's rounding
        // would give 8.
        return (int)Math.Round(note, 0, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// Uses the same 0–15 scale and invalid-value text as GetSchulNoteFromErgebnis, but returns the
    /// grade word with its (+) or (-) tendency.
    /// </summary>
    public static string GetSchulNoteTextFromErgebnis(int ergebnis)
    {
        switch (ergebnis)
        {
            case 0: return "ungenügend";
            case 1: return "mangelhaft (-)";
            case 2: return "mangelhaft";
            case 3: return "mangelhaft (+)";
            case 4: return "ausreichend (-)";
            case 5: return "ausreichend";
            case 6: return "ausreichend (+)";
            case 7: return "befriedigend (-)";
            case 8: return "befriedigend";
            case 9: return "befriedigend (+)";
            case 10: return "gut (-)";
            case 11: return "gut";
            case 12: return "gut (+)";
            case 13: return "sehr gut (-)";
            case 14: return "sehr gut";
            case 15: return "sehr gut (+)";
            default: return "ungültiges Ergebnis";
        }
    }

    /// <summary>
    /// For example, 14.5 rounds to 15 and gives "sehr gut (+)", while 15.5 rounds to 16 and gives
    /// the invalid text.
    /// </summary>
    public static string GetSchulNoteTextFromErgebnis(float ergebnis)
    {
        return GetSchulNoteTextFromErgebnis((int)Math.Round(ergebnis, 0, MidpointRounding.AwayFromZero));
    }

    public static string GetNoteFromPunkte(float punkte)
    {
        var ergebnis = GetErgebnisFromPunkte(punkte);
        return GetSchulNoteTextFromErgebnis(ergebnis);
    }

    public static int GetErgebnisFromPunkte(float punkte)
    {
        //von 0 – 24 Prozent → ungenügend
        //von 25 - 28 Prozent → mangelhaft -)
        //von 29–45 Prozent → mangelhaft
        //von 46 - 49 Prozent → mangelhaft +)
        //von 50–53 Prozent → ausreichend (-)
        //von 54-62 Prozent → ausreichend
        //von 63 - 66 Prozent → ausreichend (+)
        //von 67–69 Prozent → befriedigend (-)
        //von 70–77 Prozent → befriedigend
        //von 78 - 80 Prozent → befriedigend (+)
        //von 81–82 Prozent → gut (-)
        //von 83–89 Prozent → gut
        //von 90 - 91 Prozent → gut (+)
        //von 92–93 Prozent → sehr gut (-)
        //von 94–98 Prozent → sehr gut
        //von 99-100 Prozent → sehr gut (+)

        if (punkte >= 99)
            return 15;
        // Thresholds are checked from the top down, so the first lower bound reached wins; a
        // fractional value between the commented ranges falls to the lower band, e.g. 28.5 returns
        // 1.
        if (punkte >= 94)
            return 14;
        if (punkte >= 92)
            return 13;
        if (punkte >= 90)
            return 12;
        if (punkte >= 83)
            return 11;
        if (punkte >= 81)
            return 10;
        if (punkte >= 78)
            return 9;
        if (punkte >= 70)
            return 8;
        if (punkte >= 67)
            return 7;
        if (punkte >= 63)
            return 6;
        if (punkte >= 54)
            return 5;
        if (punkte >= 50)
            return 4;
        if (punkte >= 46)
            return 3;
        if (punkte >= 29)
            return 2;
        if (punkte >= 25)
            return 1;
        return 0;
    }

    /// <summary>
    /// Uses the same top-down thresholds on the university scale, e.g. 88 gives 1.7 and anything
    /// below 50 gives 5.
    /// </summary>
    public static float GetHochschulNoteFromPunkte(float punkte)
    {
        if (punkte >= 96)
            return 1;
        if (punkte >= 91)
            return 1.3f;
        if (punkte >= 86)
            return 1.7f;
        if (punkte >= 81)
            return 2;
        if (punkte >= 76)
            return 2.3f;
        if (punkte >= 71)
            return 2.7f;
        if (punkte >= 66)
            return 3;
        if (punkte >= 61)
            return 3.3f;
        if (punkte >= 56)
            return 3.7f;
        if (punkte >= 50)
            return 4;
        return 5;
    }

    public static float GetRoundendHochschulNote(float note)
    {
        // Any value above 4 fails, so 4.01 gives 5 while exactly 4.0 still passes as 4.
        if (note > 4)
            return 5;

        if (note >= 3.86f)
            return 4;

        // Each step starts at a fixed lower bound, so an average of 2.5 lands at 2.3, and 3.855,
        // just under 3.86, drops to 3.7.
        if (note >= 3.51f)
            return 3.7f;

        if (note >= 3.16f)
            return 3.3f;

        if (note >= 2.86f)
            return 3;

        if (note >= 2.51f)
            return 2.7f;

        if (note >= 2.16f)
            return 2.3f;

        if (note >= 1.86f)
            return 2;

        if (note >= 1.51f)
            return 1.7f;

        if (note >= 1.16f)
            return 1.3f;

        return 1;
    }
}
