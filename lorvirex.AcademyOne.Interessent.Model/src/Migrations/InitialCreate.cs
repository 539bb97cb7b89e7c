using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;

namespace lorvirex.AcademyOne.Interessent.Model.Migrations
{
    /// <summary>
    /// Initialer Create-Schritt
    /// </summary>
    public partial class InitialCreate : Migration
    {
        /// <summary>
        /// Anwenden der Up-Migration
        /// </summary>
        /// <param name="migrationBuilder">Migrationbuilder</param>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Anwenden der Down-Migration
        /// </summary>
        /// <param name="migrationBuilder">Migrationbuilder</param>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
