/*
 * Adds the InteressentProtokoll table and makes Studiengang.STUDGANGID_OLD nullable. Each protocol
 * row belongs to one interessent row through a required INTID, and holds a clerk name, an entry
 * timestamp, and before and after values as unbounded text. Down reverses Up: it drops the table
 * and makes the column non-nullable again.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace lorvirex.AcademyOne.Interessent.Model.Migrations
{
    public partial class Protokoll : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old and new default are both ((0)), so only nullability changes here.
            migrationBuilder.AlterColumn<int>(
                name: "STUDGANGID_OLD",
                table: "Studiengang",
                type: "int",
                nullable: true,
                defaultValueSql: "((0))",
                oldClrType: typeof(int),
                oldType: "int",
                oldDefaultValueSql: "((0))");

            migrationBuilder.CreateTable(
                name: "InteressentProtokoll",
                columns: table => new
                {
                    ProtokollId = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    INTID = table.Column<int>(type: "int", nullable: false),
                    Sachbearbeiter = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    EintragDatum = table.Column<DateTime>(type: "datetime2", nullable: false),
                    WertVorher = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    WertNachher = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // Nonclustered, as the model snapshot declares with IsClustered(false).
                    table.PrimaryKey("PK_Protokoll", x => x.ProtokollId)
                        .Annotation("SqlServer:Clustered", false);
                    // Deleting an interessent row also deletes its protocol rows.
                    table.ForeignKey(
                        name: "FK_InteressentProtokoll_Interessent",
                        column: x => x.INTID,
                        principalTable: "interessent",
                        principalColumn: "INTID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexes INTID so that rows for one interessent can be found without a table scan.
            migrationBuilder.CreateIndex(
                name: "IX_InteressentProtokoll_INTID",
                table: "InteressentProtokoll",
                column: "INTID");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "InteressentProtokoll");

            // On SQL Server, making the column NOT NULL fails if any row then holds NULL in it.
            migrationBuilder.AlterColumn<int>(
                name: "STUDGANGID_OLD",
                table: "Studiengang",
                type: "int",
                defaultValueSql: "((0))",
                oldClrType: typeof(int),
                oldType: "int",
                oldNullable: true,
                oldDefaultValueSql: "((0))");
        }

    }
}
