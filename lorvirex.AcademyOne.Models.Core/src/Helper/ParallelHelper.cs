/*
 * Picks a degree of parallelism from the machine's processor count, holding some cores back, and
 * wraps it in ParallelOptions for Parallel loops.
 */
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.Models.Core.Helper
{
    public class ParallelHelper
    {
        public static int GetDegreeOfParallel()
        {
            int coreCount = Environment.ProcessorCount;
            int degreeOfParallel;

            // The cores held back grow in steps: 4 cores give 3, 6 give 4, 10 give 6, 12 give 4,
            // and from 14 cores upward a quarter is used, so 16 gives 4 and 32 gives 8.
            switch (coreCount)
            {
                case 0:
                case 1: {
                    degreeOfParallel = 1;
                    break;
                }

                case 2:
                case 3:
                case 4: {
                    degreeOfParallel = coreCount - 1;
                    break;
                }

                case 5:
                case 6:
                case 7: {
                    degreeOfParallel = coreCount - 2;
                    break;
                }

                case 8:
                case 9:
                case 10: {
                    degreeOfParallel = coreCount - 4;
                    break;
                }

                case 11:
                case 12:
                case 13: {
                    degreeOfParallel = coreCount - 8;
                    break;
                }

                default: {
                    degreeOfParallel = (int)(coreCount * 0.25);
                    break;
                }
            }

            return degreeOfParallel;
        }

        public static ParallelOptions GetDefaultOptions()
        {
            // Reads the processor count afresh on every call.
            return new ParallelOptions { MaxDegreeOfParallelism = GetDegreeOfParallel() };
        }
    }
}
