/*
 * Entity describing a web security add-in by description, built-in flag and type location. It is
 * linked one-to-many to survey web security rows through their WebSecurityAddIn navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model
{
    public class vts_tbWebSecurityAddIn
    {
        [Key]
        public int WebSecurityAddInId { get; set; }
        [StringLength(50)]
        public string Description { get; set; }
        public bool? BuiltIn { get; set; }
        /// <summary>
        /// TypeNameSpace and TypeAssembly are capped at 200 and 50 characters. Unicode(false) maps
        /// them to varchar instead of nvarchar.
        /// </summary>
        [StringLength(200)]
        [Unicode(false)]
        public string TypeNameSpace { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string TypeAssembly { get; set; }
        public int? TypeMode { get; set; }

        [InverseProperty("WebSecurityAddIn")]
        public virtual ICollection<vts_tbSurveyWebSecurity> vts_tbSurveyWebSecurity { get; set; } = new List<vts_tbSurveyWebSecurity>();
    }
}
