/*
 * Registers AutoMapper maps that turn catalog entities into the lookup and detail DTOs the
 * application returns, and turn plan, plan-type and query-type commands into entities. All the
 * work happens in the constructor: when AutoMapper loads this profile, each CreateMap call adds
 * one source-to-destination map, and later Map or projection calls choose a map by that pair of
 * types. Many catalogs share SelectDto, and each one picks which of its own fields becomes Text,
 * so any list of options is filled the same way. Members not named in ForMember fall back to
 * AutoMapper's same-name matching.
 */
using AutoMapper;
using MideLix.Application.Data.Catalogs.Plans.Commands;
using MideLix.Application.Dtos;
using MideLix.Core.Entities;

namespace MideLix.Application.Profiles;

public class CatalogProfile : Profile
{
    /// <summary>
    /// The maps are only declared here and are built when the configuration is created. A misspelt
    /// member inside a MapFrom lambda fails to compile, but a destination member with no matching
    /// source only shows up if the configuration is validated.
    /// </summary>
    public CatalogProfile()
    {
        #region Resources

        #region CONSULTA ABREVIADA
        // SelectDto gets its Id and a display text. Here Text comes from Descripcion.
        CreateMap<MotivoConsulta, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Descripcion))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));
        #endregion

        #region PROCESO EDIFICACIÓN
        CreateMap<BuildingProcess, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.ProcessStatus))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));

        // Every detail field is named explicitly even though the names match, so renaming a
        // property on either side breaks compilation here rather than leaving the DTO field at its
        // default.
        CreateMap<BuildingProcess, BuildingProcessDto>()
            .ForMember(d => d.CommercialProgress, opt => opt.MapFrom(s => s.CommercialProgress))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
            .ForMember(d => d.ProcessStatus, opt => opt.MapFrom(s => s.ProcessStatus))
            .ForMember(d => d.Progress, opt => opt.MapFrom(s => s.Progress));
        #endregion
        #region COLONIAS
        CreateMap<Colonias, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Colonia))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));

        // The names match one to one, and ValorM2, Categoria and Sector go across unchanged, with
        // no conversion of type or unit in the map.
        CreateMap<Colonias, ColoniaDto>()
           .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
           .ForMember(d => d.Categoria, opt => opt.MapFrom(s => s.Categoria))
           .ForMember(d => d.CityId, opt => opt.MapFrom(s => s.CityId))
           .ForMember(d => d.ColDatos, opt => opt.MapFrom(s => s.ColDatos))
           .ForMember(d => d.Colonia, opt => opt.MapFrom(s => s.Colonia))
           .ForMember(d => d.Sector, opt => opt.MapFrom(s => s.Sector))
           .ForMember(d => d.ValorM2, opt => opt.MapFrom(s => s.ValorM2));


        #endregion
        #region ESTATUS PRIVILEGIO 
        CreateMap<BuildingStatus, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Status))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));

        // Ponderation and Additional are copied as they are; any arithmetic on them belongs to
        // whatever consumes the DTO.
        CreateMap<BuildingStatus, BuildingStatusDto>()
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
            .ForMember(d => d.Ponderation, opt => opt.MapFrom(s => s.Ponderation))
            .ForMember(d => d.Additional, opt => opt.MapFrom(s => s.Additional))
            .ForMember(d => d.Status, opt => opt.MapFrom(s => s.Status));

        #endregion
        #region TCVVRN
        // Besides Id, each of the eight named fields is copied from the source field with the same
        // name.
        CreateMap<TCVVRN, TCVVRNDto>()
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
            .ForMember(d => d.Cochera, opt => opt.MapFrom(s => s.Cochera))
            .ForMember(d => d.Porche, opt => opt.MapFrom(s => s.Porche))
            .ForMember(d => d.Pasillo, opt => opt.MapFrom(s => s.Pasillo))
            .ForMember(d => d.Mallasombra, opt => opt.MapFrom(s => s.Mallasombra))
            .ForMember(d => d.Tejaban, opt => opt.MapFrom(s => s.Tejaban))
            .ForMember(d => d.Terraza, opt => opt.MapFrom(s => s.Terraza))
            .ForMember(d => d.Utileria, opt => opt.MapFrom(s => s.Utileria))
            .ForMember(d => d.Volados, opt => opt.MapFrom(s => s.Volados));
        #endregion
        #region PlanManagementAdmin
        // Only the command's business fields are copied. Id, the audit fields and Deleted are
        // ignored, so a freshly mapped Plan keeps their defaults. The TipoPlan, TipoConsulta and
        // Users navigations stay unset, so the plan links to its type and query type only through
        // IdTipoPlan and IdConsulta. Listing each ignored member lets configuration validation
        // pass even though the command has no source for them.
        CreateMap<CreatePlanCommand, Plan>()
           .ForMember(d => d.AvailableCertificates, opt => opt.MapFrom(s => s.AvailableCertificates))
           .ForMember(d => d.Price, opt => opt.MapFrom(s => s.Price))
           .ForMember(d => d.Description, opt => opt.MapFrom(s => s.Description))
           .ForMember(d => d.IdConsulta, opt => opt.MapFrom(s => s.IdConsulta))
           .ForMember(d => d.IdTipoPlan, opt => opt.MapFrom(s => s.IdTipoPlan))
           .ForMember(d => d.MonthsAvailable, opt => opt.MapFrom(s => s.MonthsAvailable))
           .ForMember(d => d.SpecialPrice, opt => opt.MapFrom(s => s.SpecialPrice))
           .ForMember(d => d.Id, opt => opt.Ignore())
           .ForMember(d => d.CreatedAt, opt => opt.Ignore())
           .ForMember(d => d.CreatedBy, opt => opt.Ignore())
           .ForMember(d => d.UpdatedAt, opt => opt.Ignore())
           .ForMember(d => d.UpdatedBy, opt => opt.Ignore())
           .ForMember(d => d.Deleted, opt => opt.Ignore())
           .ForMember(d => d.TipoPlan, opt => opt.Ignore())
           .ForMember(d => d.Users, opt => opt.Ignore())
           .ForMember(d => d.TipoConsulta, opt => opt.Ignore());
        // Differs from the create map only in taking Id from the command. When mapped onto an
        // existing entity with Map(command, plan), the ignored audit fields, Deleted and
        // navigations keep their current values instead of being overwritten.
        CreateMap<UpdatePlanCommand, Plan>()
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
            .ForMember(d => d.AvailableCertificates, opt => opt.MapFrom(s => s.AvailableCertificates))
            .ForMember(d => d.Price, opt => opt.MapFrom(s => s.Price))
            .ForMember(d => d.Description, opt => opt.MapFrom(s => s.Description))
            .ForMember(d => d.IdConsulta, opt => opt.MapFrom(s => s.IdConsulta))
            .ForMember(d => d.IdTipoPlan, opt => opt.MapFrom(s => s.IdTipoPlan))
            .ForMember(d => d.MonthsAvailable, opt => opt.MapFrom(s => s.MonthsAvailable))
            .ForMember(d => d.SpecialPrice, opt => opt.MapFrom(s => s.SpecialPrice))
            .ForMember(d => d.CreatedAt, opt => opt.Ignore())
            .ForMember(d => d.CreatedBy, opt => opt.Ignore())
            .ForMember(d => d.UpdatedAt, opt => opt.Ignore())
            .ForMember(d => d.UpdatedBy, opt => opt.Ignore())
            .ForMember(d => d.Deleted, opt => opt.Ignore())
           .ForMember(d => d.TipoPlan, opt => opt.Ignore())
           .ForMember(d => d.Users, opt => opt.Ignore())
           .ForMember(d => d.TipoConsulta, opt => opt.Ignore());

        // Unlike the plan maps, Deleted comes from the command, so the same command shape can set
        // or clear the flag. Plans is ignored, so mapping never touches the plan collection.
        CreateMap<HandleTipoPlanCommand, TipoPlan>()
           .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
           .ForMember(d => d.ShowEdit, opt => opt.MapFrom(s => s.ShowEdit))
           .ForMember(d => d.Description, opt => opt.MapFrom(s => s.Description))
           .ForMember(d => d.CreatedAt, opt => opt.Ignore())
           .ForMember(d => d.CreatedBy, opt => opt.Ignore())
           .ForMember(d => d.UpdatedAt, opt => opt.Ignore())
           .ForMember(d => d.UpdatedBy, opt => opt.Ignore())
           .ForMember(d => d.Plans, opt => opt.Ignore())
           .ForMember(d => d.Deleted, opt => opt.MapFrom(s => s.Deleted));

        // Follows the same pattern as the plan-type map: Id, Description, Deleted and the seven
        // Show flags come from the command, and the audit fields and Plans are left alone.
        CreateMap<HandleTipoConsultaCommand, TipoConsulta>()
           .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
           .ForMember(d => d.ShowPropValue, opt => opt.MapFrom(s => s.ShowPropValue))
           .ForMember(d => d.ShowMinPropValue, opt => opt.MapFrom(s => s.ShowMinPropValue))
           .ForMember(d => d.Description, opt => opt.MapFrom(s => s.Description))
           .ForMember(d => d.ShowMaxPropValue, opt => opt.MapFrom(s => s.ShowMaxPropValue))
           .ForMember(d => d.ShowRentValue, opt => opt.MapFrom(s => s.ShowRentValue))
           .ForMember(d => d.ShowCatValue, opt => opt.MapFrom(s => s.ShowCatValue))
           .ForMember(d => d.ShowEscValue, opt => opt.MapFrom(s => s.ShowEscValue))
           .ForMember(d => d.ShowGraphs, opt => opt.MapFrom(s => s.ShowGraphs))
           .ForMember(d => d.CreatedAt, opt => opt.Ignore())
           .ForMember(d => d.CreatedBy, opt => opt.Ignore())
           .ForMember(d => d.UpdatedAt, opt => opt.Ignore())
           .ForMember(d => d.UpdatedBy, opt => opt.Ignore())
           .ForMember(d => d.Plans, opt => opt.Ignore())
           .ForMember(d => d.Deleted, opt => opt.MapFrom(s => s.Deleted));
        #endregion

        #region ARANCELRN
        // Notary fee rows and public-registry rows both map into ArancelRegistroDto, so callers
        // read one range-and-value shape. For this source, Value is PorcOper.
        CreateMap<ArancelNotarios, ArancelRegistroDto>()
          .ForMember(d => d.RangoMax, opt => opt.MapFrom(s => s.RangoMax))
          .ForMember(d => d.RangoMin, opt => opt.MapFrom(s => s.RangoMin))
          .ForMember(d => d.Value, opt => opt.MapFrom(s => s.PorcOper))
          ;
        // Here Value comes from MontoOperacion instead, so what Value means depends on which
        // source produced the DTO.
        CreateMap<RegistroPublico, ArancelRegistroDto>()
            .ForMember(d => d.RangoMax, opt => opt.MapFrom(s => s.RangoMax))
            .ForMember(d => d.RangoMin, opt => opt.MapFrom(s => s.RangoMin))
            .ForMember(d => d.Value, opt => opt.MapFrom(s => s.MontoOperacion))
            ;

        #endregion

        #region Factors
        // Age ranges have no single text column, so Text is built from both bounds. For example,
        // EdadMinima 5 and EdadMaxima 10 give "5 - 10".
        CreateMap<EdadVivienda, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => $"{s.EdadMinima} - {s.EdadMaxima}"))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));
        // Each factor catalog from here on feeds the same SelectDto, and only the column used as
        // Text changes, such as Condicion here or TipoTecho, Ubicacion and Acabado further down.
        CreateMap<CondicionTopografica, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Condicion))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));
        CreateMap<FactorEspecial, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Aislamiento))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));
        CreateMap<FactorMaterialConstruccion, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.MaterialConstruccion))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));
        CreateMap<FactorSuperficie, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Condicion))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));
        CreateMap<FactorTipoTecho, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.TipoTecho))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));
        CreateMap<FactorUbicacion, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Ubicacion))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));
        // For infrastructure options, the displayed text is the street type held in TipoCalle.
        CreateMap<InfraestructuraServicios, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.TipoCalle))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));
        CreateMap<InstalacionEspecial, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Condicion))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));
        CreateMap<TipoAcabado, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Acabado))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));
        CreateMap<Mantenimiento, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Condicion))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));
        #endregion
        #region  Planes
        // Plan types and query types both use their Description as Text.
        CreateMap<TipoPlan, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Description))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));

        CreateMap<TipoConsulta, SelectDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Description))
            .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id));

        // Consulta and TipoPlan are the descriptions of the plan's navigations.
        CreateMap<Plan, PlanDto>()
            .ForMember(d => d.Consulta, opt => opt.MapFrom(s => s.TipoConsulta.Description))
            .ForMember(d => d.TipoPlan, opt => opt.MapFrom(s => s.TipoPlan.Description));

        // Only Descripcion needs an explicit source because the DTO spells it differently from the
        // entity's Description; the other members match by name.
        CreateMap<TipoPlan, TipoPlanDto>()
            .ForMember(d => d.Descripcion, opt => opt.MapFrom(s => s.Description));

        // There is no ForMember here: each TipoConsultaDto member is filled from the TipoConsulta
        // property with the same name. Renaming either side quietly stops that member from being
        // copied unless the configuration is validated.
        CreateMap<TipoConsulta, TipoConsultaDto>();
        #endregion
        #region Locations
        // A country is keyed by its Id, which the DTO names CountryId.
        CreateMap<Paises, PaisDto>()
            .ForMember(d => d.CountryId, opt => opt.MapFrom(s => s.Id));

        // Text takes the Estado name, and the remaining members match by name.
        CreateMap<Estados, EstadoDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Estado));

        // Text takes the Ciudad name, and the remaining members match by name.
        CreateMap<Ciudades, CiudadDto>()
            .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Ciudad));
        #endregion
        #endregion
    }
}
