/*
 * Reads request records and the MotivoConsultaDto list from the web API. Each URL is built from
 * the token service's ApiUrl, and each method returns only the Result of the inherited GetData
 * call.
 */
using MideLix.Application.Dtos;
using MideLix.Application.Interfaces.Services;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace MideLix.Application.Services
{
    public class RequestService : BaseService, IRequestService
    {
        private readonly ITokenService tokenService;
        private readonly ILogger<RequestService> logger;
        public RequestService(ITokenService tokenService, ILogger<RequestService> logger, IHttpClientFactory httpClientFactory) : base(tokenService, logger, httpClientFactory)
        {
            this.tokenService = tokenService;
            this.logger = logger;
        }

        /// <summary>
        /// ApiUrl must end with a slash, because the path is appended with nothing in between; a
        /// base ending in / with id 7 gives ...api/Requests/7.
        /// </summary>
        public async Task<RequestDto> GetRequest(int id)
        {
            var response = await GetData<RequestDto>($"{tokenService.ApiUrl}api/Requests/{id}");
            return response.Result;
        }

        public async Task<List<RequestDto>> GetRequestByUser(string id)
        {
            // The user id goes into the path as given, with no escaping.
            var response = await GetData<List<RequestDto>>(tokenService.ApiUrl + "api/Requests/User/" + id);
            return response.Result;
        }

        public async Task<List<MotivoConsultaDto>> GetMotivoConsulta()
        {
            var response = await GetData<List<MotivoConsultaDto>>(tokenService.ApiUrl + "api/Requests/MotivosConsulta");
            return response.Result;
        }
    }
}
