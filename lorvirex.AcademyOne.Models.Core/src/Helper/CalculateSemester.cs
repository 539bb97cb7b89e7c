/*
 * Static semester-calendar helpers, with the summer semester running April to September and the
 * winter semester October to March; each method maps a date's month to a semester and returns a
 * start or end as a dd.MM.yyyy string or DateTime, a label, or a count. The methods share no
 * state, and GetFachsemester builds on GetMonthsBetweenDates. GetAktuellesSemester reads
 * DateTime.Now, and GetAnzahlSemester and GetFachsemester read DateTime.Today, so their results
 * move with the clock and not only with their arguments.
 */
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.Models.Core.Helper
{
    /// <summary>
    /// Hilfsklasse für Berechnungen die im Zusammenhang mit Semestern stehen.
    /// </summary>
    public class CalculateSemester
    {
        /// <summary>
        /// Errechnet das Beginn-Datum des Semesters vor dem angegebenen Datum.
        /// </summary>
        /// <param name="datum">Datum</param>
        /// <returns>Semesterbeginn</returns>
        public static string GetVorherSemesterBeginnDatum(DateTime datum)
        {
            // Summer semester starts 1 April and winter semester 1 October. The result is the
            // start of the semester that the date lies in, as a dd.MM.yyyy string, e.g.
            // 15.05.2021 gives 01.04.2021; its callers count semesters from that start.
            var jahr = datum.Month switch
            {
                >= 1 and <= 3 => $"01.10.{datum.Year - 1}",
                >= 4 and <= 9 => $"01.04.{datum.Year}",
                _ => $"01.10.{datum.Year}",
            };

            return jahr;
        }

        /// <summary>
        /// Es wird der Text formatiert (SS 2021 | WS 2021/2022).
        /// </summary>
        public static string GetAktuellesSemesterText(DateTime datum)
        {
            // Months 1 to 3 belong to the winter semester that began the previous October, so
            // February 2022 gives WS 2021/2022.
            var jahr = datum.Month switch
            {
                >= 4 and <= 9 => $"SS {datum.Year}",
                >= 10 and <= 12 => $"WS {datum.Year}/{datum.Year + 1}",
                _ => $"WS {datum.Year - 1}/{datum.Year}",
            };

            return jahr;
        }

        /// <summary>
        /// Es wird der Text formatiert (SS 2021 | WS 2021/22).
        /// </summary>
        public static string GetAktuellesSemester()
        {
            // Uses two-digit years, unlike GetAktuellesSemesterText, so both November 2021 and
            // March 2022 give WS 21/22.
            if (DateTime.Now.Month >= 4 && DateTime.Now.Month <= 9)
            {
                return string.Format("SS {0}", DateTime.Now.Year);
            }

            if (DateTime.Now.Month >= 10 && DateTime.Now.Month <= 12)
            {
                return string.Format(
                    "WS {0}/{1}",
                    DateTime.Now.ToString("yy"),
                    DateTime.Now.AddYears(1).ToString("yy")
                    );

            }

            return string.Format(
                "WS {0}/{1}",
                DateTime.Now.AddYears(-1).ToString("yy"),
                DateTime.Now.ToString("yy")
            );

        }

        /// <summary>
        ///  Errechnet das Fachsemester auf Basis des ersten Vertragstags abzüglich der Urlaubssemester.
        /// </summary>
        public static int GetFachsemester(DateTime vertragBeginn, List<Urlaubssemester> urlaubssemester, DateTime heute)
        {
            // Whole months from contract start to heute, integer-divided by six, count completed
            // half-years; e.g. 01.10.2020 to 15.05.2022 is 19 months, so 3.
            var monate = GetMonthsBetweenDates(vertragBeginn, heute);
            monate /= 6;

            // Minus Urlaubssemester
            if (urlaubssemester != null && urlaubssemester.Any())
            {
                // Each leave semester that ended before today and by heute removes one semester;
                // one more is removed if any leave spans today, only once however many do.
                urlaubssemester.Where(s => s.Bis < DateTime.Today)
                               .ToList()
                               .ForEach(us =>
                               {
                                   if (us.Bis <= heute)
                                   {
                                       monate--;
                                   }

                                   return;
                               });

                if (urlaubssemester.Any(s => s.Von <= DateTime.Today && s.Bis >= DateTime.Today))
                {
                    monate--;
                }
            }

            // Adds one so the running half-year counts, making the example 4 with no leave or 3
            // with one finished leave; negative totals become 0.
            monate++;

            return monate >= 0 ? monate : 0;
        }

        /// <summary>
        /// Get the whole months between the two dates.
        /// </summary>
        public static int GetMonthsBetweenDates(DateTime beginDate, DateTime endDate)
        {
            // Sorting makes argument order irrelevant; months are added to the earlier date until
            // they would pass the later one, so 15.01 to 14.03 gives 1 and equal dates give 0.
            List<DateTime> dates = new() { endDate, beginDate };
            dates.Sort(DateTime.Compare);
            int count = 0;

            while (dates[0].AddMonths(count + 1).CompareTo(dates[1]) <= 0)
            {
                count++;
            }

            return count;
        }

        /// <summary>
        /// Returns the first day of the following semester, e.g. February 2022 gives 01.04.2022 and
        /// May 2022 gives 01.10.2022.
        /// </summary>
        public static DateTime GetNextSemester(DateTime date)
        {
            if (date.Month >= 4 && date.Month <= 9)
            {
                return new DateTime(date.Year, 10, 1);
            }

            if (date.Month >= 10 && date.Month <= 12)
            {
                return new DateTime(date.Year + 1, 4, 1);
            }

            return new DateTime(date.Year, 4, 1);
        }

        /// <summary>
        /// Returns the start of the following semester as a dd.MM.yyyy string, the string form of
        /// GetNextSemester.
        /// </summary>
        public static string GetSemesterBeginnDatum(DateTime datum)
        {
            if (datum.Month >= 1 && datum.Month <= 3)
            {
                return string.Format("01.04.{0}", datum.Year);
            }

            if (datum.Month >= 4 && datum.Month <= 9)
            {
                return string.Format("01.10.{0}", datum.Year);
            }

            return string.Format("01.04.{0}", datum.Year + 1);
        }

        public static int GetAnzahlSemester(DateTime beginn)
        {
            // Approximates semesters as 182-day blocks since beginn: 400 days gives 2.19,
            // truncated to 2, plus 1 is 3; a future beginn yields 1.
            var wert = (DateTime.Today - beginn).TotalDays;
            wert /= 182;

            if (wert < 0)
            {
                wert = 0;
            }

            return Convert.ToInt32(Math.Truncate(wert)) + 1;
        }

        /// <summary>
        /// Returns the last day of the semester after the one the date lies in: May 2021 gives
        /// 31.03.2022, February 2021 gives 30.09.2021.
        /// </summary>
        public static string GetSemesterEndeDatum(DateTime datum)
        {
            if (datum.Month >= 1 && datum.Month <= 3)
            {
                return string.Format("30.09.{0}", datum.Year);
            }

            if (datum.Month >= 4 && datum.Month <= 9)
            {
                return string.Format("31.03.{0}", datum.Year + 1);
            }

            return string.Format("30.09.{0}", datum.Year + 1);
        }

        public static DateTime GetAktuellesSemesterStartDatum(DateTime date)
        {
            return date.Month switch
            {
                >= 4 and <= 9 => new DateTime(date.Year, 4, 1),
                >= 10 and <= 12 => new DateTime(date.Year, 10, 1),
                _ => new DateTime(date.Year - 1, 10, 1),
            };
        }

        /// <summary>
        /// The end is returned as the first day of the next semester, not its last day, and equals
        /// GetNextSemester for every month.
        /// </summary>
        public static DateTime GetAktuellesSemesterEndDatum(DateTime date)
        {
            return date.Month switch
            {
                >= 4 and <= 9 => new DateTime(date.Year, 10, 1),
                >= 10 and <= 12 => new DateTime(date.Year + 1, 4, 1),
                _ => new DateTime(date.Year, 4, 1),
            };
        }
    }
}
