/*
 * Gathers a participant's name, the course of study, and the study, module and seminar plans, and
 * merges the two study plan lists into one ordered timeline.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienverlauf
{
    public class StudienverlaufViewModel
    {
        public string TeilnehmerAnrede { get; set; }
        public string TeilnehmerVorname { get; set; }
        public string TeilnehmerNachname { get; set; }
        public string Studiengang { get; set; }
        public List<StudienplanViewModel> Studiengangplan { get; set; }
        public List<StudienplanViewModel> Modulplan { get; set; }
        public List<SeminarplanViewModel> Seminarplan { get; set; }

        /// <summary>
        /// Takes Studiengangplan alone if Modulplan is null, both lists concatenated if both are
        /// set, or else Modulplan or a new empty list. The result is sorted by Datum, with undated
        /// entries last through DateTime.MaxValue, then by Ranking. Each read returns a new list,
        /// so changing it leaves the source lists untouched.
        /// </summary>
        public List<StudienplanViewModel> KompletterVerlauf
        {
            get
            {
                var query = this?.Studiengangplan != null && this?.Modulplan == null ? this.Studiengangplan :
                    this?.Modulplan != null && this?.Studiengangplan != null ? this.Studiengangplan.Concat(this.Modulplan). ToList() :
                    this?.Modulplan ?? new List<StudienplanViewModel>();

                var plan = query.OrderBy(k => k.Datum ?? DateTime.MaxValue).ThenBy(x => x.Ranking).ToList();

                return plan;
            }
        }
    }
}
