using MideLix.Application.Data.Request.Commands;
using MideLix.Core.Entities;
using System.Threading.Tasks;

namespace MideLix.Application.Interfaces.Services
{
    /// <summary>
    /// Computes the cadastral and commercial values of an appraisal request.
    /// </summary>
    public interface IRequestCalculationEngineService
    {
        Task<Request> HandleRequest(IRequestCommand request);
    }
}
