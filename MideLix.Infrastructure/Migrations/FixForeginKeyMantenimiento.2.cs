using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace MideLix.Infrastructure.Migrations
{
    public partial class FixForeginKeyMantenimiento : Migration
    {
        
    }
}
