/*
 * A read-only view of an appraisal request's inputs, which both request commands expose so that
 * the calculation engine's HandleRequest can take either one. It holds the location ids, the land,
 * built and common areas, a finished and an in-construction size for each kind of space, the
 * Detalle flags, and the nullable ids of the valuation factors.
 */
namespace MideLix.Application.Data.Request.Commands
{
    /// <summary>
    /// The input the calculation engine reads, shared by the create and update request commands.
    /// </summary>
    public interface IRequestCommand
    {
        /// <summary>
        /// City may be absent, while SuburbId is always present because it is not nullable.
        /// </summary>
        int? City { get; }
        int SuburbId { get; }
        double LandArea { get; }
        double ConstructionArea { get; }
        double CommonArea { get; }
        /// <summary>
        /// BuildingProcessId may be null, while BuildingStatusId always carries a value.
        /// </summary>
        int? BuildingProcessId { get; }
        int BuildingStatusId { get; }
        double FinishedGarage { get; }
        double FinishedUtilityRoom { get; }
        double FinishedHallway { get; }
        double FinishedPorch { get; }
        double FinishedShadeMeshSurface { get; }
        double FinishedRoofTiles { get; }
        double FinishedTerrace { get; }
        double FinishedFlown { get; }
        double FinishedPool { get; }
        bool DetalleValorPropuesto { get; }
        bool DetalleValorTerreno { get; }
        bool DetalleValorConstruccion { get; }
        /// <summary>
        /// A nullable bool with three states: yes, no, or not sent.
        /// </summary>
        bool? ServiciosBasicos { get; }
        /// <summary>
        /// The Id factor properties from here on are nullable; null means no choice was sent for
        /// that factor.
        /// </summary>
        int? IdEdadVivienda { get; }
        int? IdMantenimiento { get; }
        int? IdTipoAcabado { get; }
        int? IdInstalacionEspecial { get; }
        int? IdFactorSuperficie { get; }
        int? IdFactorUbicacion { get; }
        int? IdFactorTopografia { get; }
        int? IdInfraestructuraServicios { get; }
        int? IdFactorTipoTecho { get; }
        int? IdFactorMaterialConstruccion { get; }
        int? IdFactorEspecial { get; }
        double PorcentajeInclinacion { get; }
        double InConstructionProcess { get; }
        double InConstructionGarage { get; }
        double InConstructionUtilityRoom { get; }
        double InConstructionHallway { get; }
        double InConstructionPorch { get; }
        double InConstructionShadeMeshSurface { get; }
        double InConstructionRoofTiles { get; }
        double InConstructionTerrace { get; }
        double InConstructionFlown { get; }
        double InConstructionPool { get; }
    }
}
