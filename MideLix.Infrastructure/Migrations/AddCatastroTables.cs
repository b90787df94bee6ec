using MideLix.Infrastructure.Persistence;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace MideLix.Infrastructure.Migrations
{
    public partial class AddCatastroTables : Migration
    {
    }
}
