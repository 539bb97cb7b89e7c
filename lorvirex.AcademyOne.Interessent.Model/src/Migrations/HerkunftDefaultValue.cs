/*
 * Drops the SQL default of ((0)) from interessent.HerkunftID on Up and restores it on Down; the
 * column stays a nullable int both ways.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace lorvirex.AcademyOne.Interessent.Model.Migrations
{
    public partial class HerkunftDefaultValue : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Without the default, an insert that leaves out HerkunftID stores NULL instead of 0.
            migrationBuilder.AlterColumn<int>(
                name: "HerkunftID",
                table: "interessent",
                type: "int",
                nullable: true,
                oldClrType: typeof(int),
                oldType: "int",
                oldNullable: true,
                oldDefaultValueSql: "((0))");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Puts ((0)) back as the column default; type and nullability are unchanged.
            migrationBuilder.AlterColumn<int>(
                name: "HerkunftID",
                table: "interessent",
                type: "int",
                nullable: true,
                defaultValueSql: "((0))",
                oldClrType: typeof(int),
                oldType: "int",
                oldNullable: true);
        }
    }
}
