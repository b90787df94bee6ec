/*
 * Exposes listing, lookup, create, update, delete and validation endpoints for codes. Each action
 * hands a command or query to Sender and returns its result with 200. The class-level [Authorize]
 * requires a signed-in user everywhere. Listing all codes, creating, updating and deleting also
 * require the Admin role. ValidateCode alone reads the caller's identity, taking the user id from
 * the request principal through the injected UserManager and sending it with the code.
 */
using MideLix.Application.Data.Code.Commands;
using MideLix.Application.Data.Code.Queries;
using MideLix.Application.Dtos;
using MideLix.Core.Entities;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;

namespace MideLix.Api.Controllers;

[Authorize]
[Route("api/[controller]")]
[ApiController]
public class CodesController : BaseController {

    /// <summary>
    /// Used only by ValidateCode, to read the current user's id.
    /// </summary>
    private readonly UserManager<User> userManager;

    public CodesController(UserManager<User> userManager) {
        this.userManager = userManager;
    }

    [HttpGet]
    [Authorize(Roles = "Admin")]
    [ProducesResponseType(typeof(List<CodeDto>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status403Forbidden)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<IActionResult> GetCodes() {

        List<CodeDto>? coupons = await Sender.Send(new GetCodesQuery());

        return Ok(coupons);
    }

    [HttpGet("Actives")]
    public async Task<IActionResult> GetActiveCodes() {

        List<CodeDto>? coupons = await Sender.Send(new GetActiveCodesQuery());

        return Ok(coupons);
    }

    [HttpGet("Exists/{id}")]
    public async Task<IActionResult> GetCodeByName(string id) {

        // Reuses GetCodesQuery with the string id set, so the response is a list rather than a
        // single code. Unlike GetCodes, this route needs no Admin role.
        List<CodeDto>? coupons = await Sender.Send(new GetCodesQuery() { Id = id });

        return Ok(coupons);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> GetCodeById(int id) {

        CodeDto? coupon = await Sender.Send(new GetCodeByIdQuery() { Id = id });

        return Ok(coupon);
    }

    [Authorize(Roles = "Admin")]
    [HttpPost]
    public async Task<IActionResult> CreateCode(CreateCodeCommand command) {

        CodeDto? code = await Sender.Send(command);

        return Ok(code);
    }

    [Authorize(Roles = "Admin")]
    [HttpPut("{id}")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(UpdateCodeCommand))]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status403Forbidden)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<IActionResult> UpdateCode(int id, [FromBody] UpdateCodeCommand command) {

        CodeDto? code = await Sender.Send(command);

        return Ok(code);
    }

    [Authorize(Roles = "Admin")]
    [HttpDelete("{id}")]
    public async Task<IActionResult> DeleteCode(int id) {

        // The nullable bool from the command is returned as is with 200, whatever its value.
        bool? result = await Sender.Send(new DeleteCodeCommand() { Id = id });

        return Ok(result);
    }

    [HttpGet("Validate/{id}")]
    [Authorize]
    public async Task<IActionResult> ValidateCode(string id) {

        // GetUserId reads the user-id claim from the principal and gives null when that claim is
        // absent. The value goes to the query unchanged as UserId.
        var userId = userManager.GetUserId(HttpContext.User);
        var codes = await Sender.Send(new GetCodeByUserQuery() { Id = id, UserId = userId });

        return Ok(codes);
    }
}
