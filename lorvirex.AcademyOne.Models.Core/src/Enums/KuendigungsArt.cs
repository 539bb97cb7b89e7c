/*
 * Kein is 0, so an unset value defaults to it.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum KuendigungsArt
    {
        Kein = 0,
        SechsMonate = 1,
        Normal = 2,
        Ausserordentlich = 3
    }

}
