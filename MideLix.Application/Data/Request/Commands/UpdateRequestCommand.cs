/*
 * Holds the input for recalculating and updating an existing property request identified by Id.
 * Apart from Id, its properties match CreateRequestCommand. Both implement IRequestCommand, so the
 * calculation engine's HandleRequest can process either one before the update handler hands the
 * result to the repository.
 */
using MideLix.Application.Dtos;
using Mediator;

namespace MideLix.Application.Data.Request.Commands
{
    public class UpdateRequestCommand : IRequest<RequestDto>, IRequestCommand
    {

        /// <summary>
        /// Identifies the request to update. An omitted value reads as 0.
        /// </summary>
        public int Id { get; set; }
        public int PropertyType { get; set; }
        public string PropertyAccount { get; set; }
        public string PropertyOwner { get; set; }
        public int StateId { get; set; }
        public int TownId { get; set; }
        /// <summary>
        /// City and ZipCode may be null. The state, town and suburb ids cannot be null and default
        /// to 0.
        /// </summary>
        public int? City { get; set; }
        public string Address { get; set; }
        public string ExternalNumber { get; set; }
        public string InternalNumber { get; set; }
        public int? ZipCode { get; set; }
        public int SuburbId { get; set; }
        public int PropertyCondition { get; set; }
        public double LandArea { get; set; }
        public double ConstructionArea { get; set; }
        public double CommonArea { get; set; }
        public int? BuildingProcessId { get; set; }
        public int BuildingStatusId { get; set; }
        /// <summary>
        /// The finished and in-construction surfaces are doubles that read as 0 when not sent.
        /// </summary>
        public double FinishedAdditionalArea { get; set; }
        public double FinishedGarage { get; set; }
        public double FinishedUtilityRoom { get; set; }
        public double FinishedHallway { get; set; }
        public double FinishedPorch { get; set; }
        public double FinishedShadeMeshSurface { get; set; }
        public double FinishedRoofTiles { get; set; }
        public double FinishedTerrace { get; set; }
        public double FinishedFlown { get; set; }
        public double FinishedPool { get; set; }
        /// <summary>
        /// The valuation detail flags default to false. Among them, only ServiciosBasicos is
        /// nullable.
        /// </summary>
        public bool DetalleValorPropuesto { get; set; }
        public bool DetalleValorTerreno { get; set; }
        public bool DetalleValorConstruccion { get; set; }
        public bool? ServiciosBasicos { get; set; }
        /// <summary>
        /// Every Id factor reference through IdFactorEspecial is nullable.
        /// </summary>
        public int? IdEdadVivienda { get; set; }
        public int? IdMantenimiento { get; set; }
        public int? IdTipoAcabado { get; set; }
        public int? IdInstalacionEspecial { get; set; }
        public int? IdFactorSuperficie { get; set; }
        public int? IdFactorUbicacion { get; set; }
        public int? IdFactorTopografia { get; set; }
        public int? IdInfraestructuraServicios { get; set; }
        public int? IdFactorTipoTecho { get; set; }
        public int? IdFactorMaterialConstruccion { get; set; }
        public int? IdFactorEspecial { get; set; }
        public double PorcentajeInclinacion { get; set; }
        public double InConstructionProcess { get; set; }
        public double InConstructionAdditionalArea { get; set; }
        public double InConstructionGarage { get; set; }
        public double InConstructionUtilityRoom { get; set; }
        public double InConstructionHallway { get; set; }
        public double InConstructionPorch { get; set; }
        public double InConstructionShadeMeshSurface { get; set; }
        public double InConstructionRoofTiles { get; set; }
        public double InConstructionTerrace { get; set; }
        public double InConstructionFlown { get; set; }
        public double InConstructionPool { get; set; }
        /// <summary>
        /// Latitude and Longitude are kept as strings.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        /// <summary>
        /// Unlike the create handler, the update handler does no user lookup with this value
        /// itself.
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// This is a required int that reads as 0 when omitted.
        /// </summary>
        public int IdMotivoConsulta { get; set; }
    }
}
