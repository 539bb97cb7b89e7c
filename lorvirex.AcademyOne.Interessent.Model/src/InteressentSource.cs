/*
 * Lookup entity with a SourceName; [Key] marks Id explicitly as the primary key, and interessent
 * rows reach it through InteressentSourceId.
 */
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class InteressentSource
    {
        public InteressentSource()
        {
            this.interessent = new HashSet<interessent>();
        }

        [Key]
        public int Id { get; set; }

        public string SourceName { get; set; }

        public virtual ICollection<interessent> interessent { get; set; }
    }
}
