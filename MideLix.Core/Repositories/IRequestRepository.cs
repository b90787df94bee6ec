namespace MideLix.Core.Repositories;

using Entities;

/// <summary>
/// Appraisal requests and their consultation reasons.
/// </summary>
public interface IRequestRepository
{
    Task<Request> CreateRequest(Request request);
    Task<Request> UpdateRequest(Request request);
    Task<List<Request>> GetAll();
    Task<Request> GetById(int id);
    Task<List<Request>> GetByUser(string userId);

    Task<MotivoConsulta> CreateMotivoConsulta(MotivoConsulta motivoConsulta);

    Task<MotivoConsulta> UpdateMotivoConsulta(MotivoConsulta newValues);

    Task DeleteMotivoConsulta(int id);

    /// <summary>
    /// Moves a request to another user and takes a certificate from the user plan activePlan.
    /// </summary>
    Task<bool> UpdateRequestOwner(int id, Guid userId, int activePlan);
}
