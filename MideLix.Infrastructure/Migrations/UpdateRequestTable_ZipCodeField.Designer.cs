#pragma warning disable SA1200
using MideLix.Infrastructure.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace MideLix.Infrastructure.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20220906143107_UpdateRequestTable_ZipCodeField")]
    public partial class UpdateRequestTable_ZipCodeField : Migration
    {
    }
}
