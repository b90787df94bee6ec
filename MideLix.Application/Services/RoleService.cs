/*
 * Fetches the role list from the web API at the token service's ApiUrl plus api/Roles.
 */
using MideLix.Application.Common;
using MideLix.Application.Interfaces.Services;
using MideLix.Application.Models;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace MideLix.Application.Services
{
    public class RoleService : BaseService, IRoleService
    {
        private readonly ITokenService tokenService;
        public RoleService(ITokenService tokenService, ILogger<RoleService> logger, IHttpClientFactory httpClientFactory) : base(tokenService, logger, httpClientFactory)
        {
            this.tokenService = tokenService;
        }

        public async Task<List<RoleModel>> GetRoles()
        {
            // Only Result reaches the caller; the response's status code and notifications stay
            // here.
            var response = await GetData<List<RoleModel>>(tokenService.ApiUrl + "api/Roles");

            return response.Result;
        }
    }
}
