/*
 * Letter kinds with fixed codes 1 to 7, so no member has value 0.
 */
namespace lorvirex.AcademyOne.Interessent.Model.Enums;

public enum TypeOfAnschreiben
{
  Anschreiben = 1,

  Erinnerung1 = 2,

  Erinnerung2 = 3,

  Erinnerung3 = 4,

  Erinnerung4 = 5,

  Erinnerung5 = 6,

  Stichtag = 7
}
