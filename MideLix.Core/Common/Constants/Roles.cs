/*
 * Role name strings; Client holds the value "Cliente", and that value is what any string
 * comparison sees.
 */
namespace MideLix.Core.Common.Constants;

public static class Roles
{
    public const string Admin = "Admin";
    public const string Client = "Cliente";
}
