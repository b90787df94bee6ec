using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using MideLix.Infrastructure.Persistence;

#nullable disable

namespace MideLix.Infrastructure.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20221103184648_UpdateUserTable_AddViewType")]
    public partial class UpdateUserTable_AddViewType : Migration
    {
    }
}
