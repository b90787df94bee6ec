using Microsoft.EntityFrameworkCore.Migrations;

namespace MideLix.Infrastructure.Migrations
{
    public partial class AddReportTables : Migration
    {
    }
}
