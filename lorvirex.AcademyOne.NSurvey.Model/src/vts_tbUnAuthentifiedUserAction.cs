/*
 * Entity Framework Core entity for a lookup row with an integer key and a non-Unicode description
 * of at most 50 characters, linked one-to-many to surveys.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model
{
    public class vts_tbUnAuthentifiedUserAction
    {
        [Key]
        public int UnAuthentifiedUserActionID { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string Description { get; set; }

        /// <summary>
        /// Pairs with the UnAuthentifiedUserAction navigation on vts_tbSurvey, and starts as an
        /// empty list rather than null on new instances.
        /// </summary>
        [InverseProperty("UnAuthentifiedUserAction")]
        public virtual ICollection<vts_tbSurvey> vts_tbSurvey { get; set; } = new List<vts_tbSurvey>();
    }
}
