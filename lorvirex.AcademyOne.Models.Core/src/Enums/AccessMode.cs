/*
 * Each flag is a distinct power of two, so Read | Write equals 6.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Enums
{

    [Flags]
    public enum AccessMode
    {
        None = 1,
        Read = 2,
        Write = 4,
        FullAcess = 8,
    }
}
