using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace MideLix.Infrastructure.Migrations
{
    [DbContext(typeof(MideLix.Infrastructure.Persistence.ApplicationDbContext))]
    [Migration("20220330215008_UpdatePLansTable")]
    public partial class UpdatePLansTable : Migration
    {

    }
}
