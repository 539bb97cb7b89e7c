/*
 * Maps the AppPath table as a keyless EF Core entity: rows can be queried but are not
 * change-tracked, so SaveChanges cannot insert, update or delete them, and PathID is an ordinary
 * column. Optional App and Organisation columns link to App and Institut.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Keyless]
    [Table("AppPath")]
    public class AppPath
    {
        public int PathID { get; set; }
        public int? App { get; set; }
        [StringLength(50)]
        public string AppName { get; set; }
        [Column("AppPath")]
        [StringLength(255)]
        public string AppPath1 { get; set; }
        public bool isRelativ { get; set; }
        [StringLength(50)]
        public string exeFile { get; set; }
        public int? Organisation { get; set; }

        [ForeignKey("App")]
        public virtual App AppNavigation { get; set; }
        [ForeignKey("Organisation")]
        public virtual Institut OrganisationNavigation { get; set; }
    }
}
