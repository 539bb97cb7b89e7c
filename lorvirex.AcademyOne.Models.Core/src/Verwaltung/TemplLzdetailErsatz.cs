/*
 * Links a TemplLzdetail by nullable id to a substitute id, which has no navigation.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class TemplLzdetailErsatz
    {
        public int Id { get; set; }
        public int? TemplLzdid { get; set; }
        public int? ErsatzId { get; set; }

        public virtual TemplLzdetail TemplLzd { get; set; }
    }
}
