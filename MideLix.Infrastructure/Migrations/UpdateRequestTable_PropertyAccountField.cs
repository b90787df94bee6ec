using MideLix.Infrastructure.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace MideLix.Infrastructure.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20221207174740_UpdateRequestTable_PropertyAccountField")]
    public partial class UpdateRequestTable_PropertyAccountField : Migration
    {
        
    }
}
