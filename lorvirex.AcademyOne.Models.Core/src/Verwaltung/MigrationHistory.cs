/*
 * Holds MigrationId, ContextKey, a binary Model and a ProductVersion string, without mapping
 * attributes.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public partial class MigrationHistory
    {
        public string MigrationId { get; set; }
        public string ContextKey { get; set; }
        public byte[] Model { get; set; }
        public string ProductVersion { get; set; }
    }
}
