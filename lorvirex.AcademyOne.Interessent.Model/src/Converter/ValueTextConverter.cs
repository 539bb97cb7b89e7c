/*
 * Static, stateless conversions between scores and grades. A point score maps through fixed
 * thresholds either to a result from 0 to 15 or directly to a university grade step. A result maps
 * to a grade digit with +/- or to its German grade word, and GetNoteFromPunkte chains the two
 * steps. GetRoundendHochschulNote snaps an averaged university grade back onto the allowed steps.
 */
namespace lorvirex.AcademyOne.Interessent.Model.Converter;

public class ValueTextConverter
{
  /// <summary>
  /// Result 15 is the best grade, "1+", and 0 is the worst, "6". Any value outside 0 to 15 returns
  /// the fallback text instead of throwing.
  /// </summary>
  public static string GetSchulNoteFromErgebnis(int ergebnis)
  {
    return ergebnis switch
    {
      0 => "6",
      1 => "5-",
      2 => "5",
      3 => "5+",
      4 => "4-",
      5 => "4",
      6 => "4+",
      7 => "3-",
      8 => "3",
      9 => "3+",
      10 => "2-",
      11 => "2",
      12 => "2+",
      13 => "1-",
      14 => "1",
      15 => "1+",
      _ => "ungültiges Ergebnis",
    };
  }

  /// <summary>
  /// Halves round away from zero, so 2.5 gives 3 and -2.5 gives -3, where the default banker's
  /// rounding would give 2 for 2.5.
  /// </summary>
  public static int RoundNote(float note)
  {
    return (int)Math.Round(note, 0, MidpointRounding.AwayFromZero);
  }

  public static string GetSchulNoteTextFromErgebnis(int ergebnis)
  {
    return ergebnis switch
    {
      0 => "ungenügend",
      1 => "mangelhaft (-)",
      2 => "mangelhaft",
      3 => "mangelhaft (+)",
      4 => "ausreichend (-)",
      5 => "ausreichend",
      6 => "ausreichend (+)",
      7 => "befriedigend (-)",
      8 => "befriedigend",
      9 => "befriedigend (+)",
      10 => "gut (-)",
      11 => "gut",
      12 => "gut (+)",
      13 => "sehr gut (-)",
      14 => "sehr gut",
      15 => "sehr gut (+)",
      _ => "ungültiges Ergebnis",
    };
  }

  /// <summary>
  /// Uses the same rounding as RoundNote, so 12.5 becomes 13 and returns "sehr gut (-)".
  /// </summary>
  public static string GetSchulNoteTextFromErgebnis(float ergebnis)
  {
    return GetSchulNoteTextFromErgebnis((int)Math.Round(ergebnis, 0, MidpointRounding.AwayFromZero));
  }

  /// <summary>
  /// Returns the grade word, such as "gut", not the digit grade.
  /// </summary>
  public static string GetNoteFromPunkte(float punkte)
  {
    return GetSchulNoteTextFromErgebnis(GetErgebnisFromPunkte(punkte));
  }

  /// <summary>
  /// Thresholds are tested from the top and the first inclusive match wins. For example, 82.5 fails
  /// 83 but passes 81, giving 10. Anything below 25, including negatives and NaN, gives 0.
  /// </summary>
  public static int GetErgebnisFromPunkte(float punkte)
  {
    return punkte >= 99
      ? 15
      : punkte >= 94
        ? 14
        : punkte >= 92
          ? 13
          : punkte >= 90
            ? 12
            : punkte >= 83
              ? 11
              : punkte >= 81
                ? 10
                : punkte >= 78
                  ? 9
                  : punkte >= 70
                    ? 8
                    : punkte >= 67
                      ? 7
                      : punkte >= 63
                        ? 6
                        : punkte >= 54
                          ? 5
                          : punkte >= 50
                            ? 4
                            : punkte >= 46
                              ? 3
                              : punkte >= 29
                                ? 2
                                : punkte >= 25
                                  ? 1
                                  : 0;
  }

  /// <summary>
  /// Each lower bound is inclusive, so 80.9 fails 81 and gets 2.3. Scores below 50, and NaN, give
  /// 5.0.
  /// </summary>
  public static float GetHochschulNoteFromPunkte(float punkte)
  {
    return punkte >= 96
      ? 1.0f
      : punkte >= 91
        ? 1.3f
        : punkte >= 86
          ? 1.7f
          : punkte >= 81
            ? 2.0f
            : punkte >= 76
              ? 2.3f
              : punkte >= 71
                ? 2.7f
                : punkte >= 66
                  ? 3.0f
                  : punkte >= 61
                    ? 3.3f
                    : punkte >= 56
                      ? 3.7f
                      : punkte >= 50
                        ? 4
                        : 5.0f;
  }

  /// <summary>
  /// Snaps an averaged grade to the nearest allowed step; 2.5 becomes 2.3 and 2.51 becomes 2.7.
  /// Anything above 4, even 4.01, becomes 5.0.
  /// </summary>
  public static float GetRoundendHochschulNote(float note)
  {
    // At the low end, 1.6 reaches 1.51 and becomes 1.7, while anything below 1.16, including 0,
    // becomes 1.0.
    return note > 4
      ? 5.0f
      : note >= 3.86f
        ? 4.0f
        : note >= 3.51f
          ? 3.7f
          : note >= 3.16f
            ? 3.3f
            : note >= 2.86f
              ? 3.0f
              : note >= 2.51f
                ? 2.7f
                : note >= 2.16f
                  ? 2.3f
                  : note >= 1.86f
                    ? 2.0f
                    : note >= 1.51f
                      ? 1.7f
                      : note >= 1.16f
                        ? 1.3f
                        : 1.0f;
  }
}
