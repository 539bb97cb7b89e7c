/*
 * Interest categories with fixed numeric codes, where values 3 and 4 are skipped.
 */
namespace lorvirex.AcademyOne.Interessent.Model.Enums;

public enum InteressenTyp
{
  Alle = 0,

  Persoenliche = 1,

  Institutionelle = 2,

  Schueler = 5
}
