/*
 * Entity tying one interessent to one Studiengang through INTID and STUDGANGID, with a rank and
 * dated flags for each pairing.
 */
using System;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class intDet
    {
        public int INTDetID { get; set; }
        public Nullable<int> INTID { get; set; }
        public Nullable<int> STUDGANGID { get; set; }
        /// <summary>
        /// New instances start with Rank 1 rather than null.
        /// </summary>
        public Nullable<int> Rank { get; set; } = 1;
        public Nullable<bool> Lehrgangsbeschreibung { get; set; }
        public Nullable<System.DateTime> LBDatum { get; set; }
        public string LBflag { get; set; }
        public Nullable<bool> Broschuere { get; set; }
        public Nullable<System.DateTime> BroschDatum { get; set; }
        public Nullable<bool> AltBrief { get; set; }
        /// <summary>
        /// AltDatum is kept as a string, unlike the DateTime values LBDatum and BroschDatum.
        /// </summary>
        public string AltDatum { get; set; }

        public virtual interessent INT { get; set; }
        public virtual Studiengang STUDGANG { get; set; }
    }
}
