/*
 * Calls the web API's user endpoints to create, read and list users and to get an SMS token. Each
 * method joins the token service's ApiUrl with a path, sends JSON text when posting, and returns
 * only the Result of the inherited GetData or PostData call, leaving the status and notifications
 * behind.
 */
using MideLix.Application.Common;
using MideLix.Application.Extensions;
using MideLix.Application.Interfaces.Services;
using MideLix.Application.Models;
using IdentityModel;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace MideLix.Application.Services
{
    public class UserService : BaseService, IUserService
    {
        private readonly ITokenService tokenService;
        public UserService(ITokenService tokenService, ILogger<UserService> logger, IHttpClientFactory httpClientFactory) : base(tokenService, logger, httpClientFactory)
        {
            this.tokenService = tokenService;
        }

        public async Task<UserModel> CreateUser(FormUserModel userModel)
        {
            // The whole FormUserModel is serialized with Newtonsoft.Json's default settings, so
            // property names go out as declared.
            var response = await PostData<UserModel>(tokenService.ApiUrl + "api/Users", JsonConvert.SerializeObject(userModel));
            return response.Result;
        }

        public async Task<string> GetSmsToken(string email)
        {
            // Sends the address under the JSON key the API reads, as {"email":"<email>"}.
            var json = JsonConvert.SerializeObject(new { email });
            var response = await PostData<UserSmsToken>(tokenService.ApiUrl + "api/Users/GetSmsToken", json);
            // Only the token string is returned; any other field of UserSmsToken is dropped.
            return response.Result.token;
        }

        public async Task<UserModel> GetUserInfo(Guid id)
        {
            // The Guid is interpolated in its default hyphenated form: api/Users/ followed by
            // groups of 8-4-4-4-12 hex digits.
            var response = await GetData<UserModel>($"{tokenService.ApiUrl}api/Users/{id}");

            return response.Result;
        }

        public async Task<UserModel> GetUserInfoByEmail(string email)
        {
            // The email goes into the path as given, with no escaping.
            var response = await GetData<UserModel>(tokenService.ApiUrl + "api/Users/email/" + email);

            return response.Result;
        }

        public async Task<List<UserModel>> GetUsers()
        {
            var response = await GetData<List<UserModel>>(tokenService.ApiUrl + "api/Users/");

            return response.Result;
        }
    }
}
