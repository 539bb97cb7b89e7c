/*
 * Named, ranked content item that may belong to one TemplLzdetail through a nullable foreign key.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class TemplLzinhalt
    {
        public int Id { get; set; }
        public int? TemplLzdetailId { get; set; }
        public string Name { get; set; }
        public int? Rank { get; set; }

        public virtual TemplLzdetail TemplLzdetail { get; set; }
    }
}
