namespace MideLix.Infrastructure.Migrations;

using Microsoft.EntityFrameworkCore.Migrations;

public partial class AddRequestNewCalculationTables : Migration
{
}
