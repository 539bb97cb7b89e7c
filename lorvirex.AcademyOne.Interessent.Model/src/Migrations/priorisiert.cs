/*
 * Schema step that removes the Anschreiben column from Material and adds a nullable
 * NichtPriorisiert bit to Studiengang; Down undoes both in reverse order.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace lorvirex.AcademyOne.Interessent.Model.Migrations
{
    public partial class priorisiert : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {

            migrationBuilder.DropColumn(
                name: "Anschreiben",
                table: "Material");
                

            // Being nullable, existing Studiengang rows get NULL here without needing a default
            // value.
            migrationBuilder.AddColumn<bool>(
                name: "NichtPriorisiert",
                table: "Studiengang",
                type: "bit",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "NichtPriorisiert",
                table: "Studiengang");

            // The column comes back empty (NULL in every row), since the values dropped in Up are
            // gone.
            migrationBuilder.AddColumn<byte[]>(
                name: "Anschreiben",
                table: "Material",
                type: "varbinary(max)",
                nullable: true);
        }
    }
}
