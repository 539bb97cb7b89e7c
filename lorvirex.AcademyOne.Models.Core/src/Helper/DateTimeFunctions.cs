namespace lorvirex.AcademyOne.Models.Core.Helper
{
    public class DateTimeFunctions
    {
        /// <summary>
        /// Metode to calculate the Werktage (work days) from Zeitraum (time peroid).
        /// </summary>
        /// <param name="fromDate">von Datum</param>
        /// <param name="toDate">bis Datum</param>
        /// <param name="countSaturdayAsWerktag">countSaturdayAsWerktag = true much more output</param>
        public static int GetWerktageFromZeitraum(DateTime fromDate, DateTime toDate, bool countSaturdayAsWerktag)
        {
            // Full weeks are estimated as 5 or 6 working days per 7. The remaining days are then
            // counted one by one, day by day.
            var diff = toDate - fromDate;
            var restDays = diff.TotalDays % 7;
            var weekendDays = 0.0;

            if (countSaturdayAsWerktag)
            {
                weekendDays = (6.0 / 7.0) * (diff.TotalDays - restDays);
            }
            else
            {
                weekendDays = (5.0 / 7.0) * (diff.TotalDays - restDays);
            }

            int workdays = 0;

            // The loop runs from 0 to restDays inclusive, so restDays + 1 days are checked,
            // counting back from toDate.
            for (int s = 0; s <= restDays; s++)
            {
                DateTime checkDate = toDate.AddDays(-s);

                if (countSaturdayAsWerktag)
                {
                    if (checkDate.DayOfWeek != DayOfWeek.Sunday)
                    {
                        workdays++;
                    }
                }
                else
                {
                    if (checkDate.DayOfWeek != DayOfWeek.Sunday && checkDate.DayOfWeek != DayOfWeek.Saturday)
                    {
                        workdays++;
                    }
                }
            }

            weekendDays += workdays;

            // Fractions are rounded half away from zero to a whole day count.
            return Convert.ToInt32(Math.Round(weekendDays, 0, MidpointRounding.AwayFromZero));
        }
    }
}
