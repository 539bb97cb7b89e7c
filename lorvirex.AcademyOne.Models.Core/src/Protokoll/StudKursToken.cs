/*
 * A token for a student and course key, with nullable times for when it was requested and when it
 * was used.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class StudKursToken
    {
        public int StudKursTokenId { get; set; }
        public int? STUDID { get; set; }
        public string KURSKEY { get; set; }
        public string Token { get; set; }
        public DateTime? Angefordert { get; set; }
        public DateTime? Verwendet { get; set; }
    }
}
