/*
 * Contract for sending a request and getting a typed result back.
 */
using System.Threading.Tasks;

namespace MideLix.Application.Interfaces.Services
{
    public interface IHttpService<T,TW>
    {
        Task<T> Send(string url, HttpMethod method,TW data);
    }
}
