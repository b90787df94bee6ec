/*
 * Registers the AutoMapper maps that turn stored property-appraisal entities into DTOs and turn
 * create and update commands into entities. The small entity-to-DTO maps for construction areas,
 * commercial values and consultation reasons are called from inside the Request to RequestDto map
 * through context.Mapper.Map, so they must be in the same mapper configuration for the nested
 * calls to resolve. The three Request maps build their whole target in a ConstructUsing block and
 * then ignore every member, so the only values set are the ones written in those initializers. The
 * profile holds no state; AutoMapper runs the constructor once while building its configuration,
 * and the order of the CreateMap calls has no effect because nested maps are looked up when a
 * mapping runs.
 */
using AutoMapper;
using MideLix.Application.Data.Request.Commands;
using MideLix.Application.Dtos;
using MideLix.Core.Entities;

namespace MideLix.Application.Profiles
{
    /// <summary>
    /// Deriving from AutoMapper's Profile is what lets the configuration pick up the CreateMap
    /// calls made in the constructor; the class has no fields or other members.
    /// </summary>
    public class RequestProfile : Profile
    {
        /// <summary>
        /// Every map is declared here. Most members are listed with explicit MapFrom even where the
        /// names match, so the full member list of each DTO is visible in one place and an unlisted
        /// destination member stands out.
        /// </summary>
        public RequestProfile()
        {
            // Maps finished additional construction areas into the shared ConstructionInfoDto.
            // InConstructionProcess is ignored, so in DTOs built by this map the flag keeps the
            // DTO's default value; only the two process maps below copy it. If configuration
            // validation is run, ignoring the member is also what stops it from being reported as
            // unmapped.
            CreateMap<ConstruccionAdicional, ConstructionInfoDto>()
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
                .ForMember(d => d.CocheraM2, opt => opt.MapFrom(s => s.CocheraM2))
                .ForMember(d => d.MallasombraM2, opt => opt.MapFrom(s => s.MallasombraM2))
                .ForMember(d => d.PasilloM2, opt => opt.MapFrom(s => s.PasilloM2))
                .ForMember(d => d.PorcheM2, opt => opt.MapFrom(s => s.PorcheM2))
                .ForMember(d => d.TejabanesM2, opt => opt.MapFrom(s => s.TejabanesM2))
                .ForMember(d => d.TerrazaM2, opt => opt.MapFrom(s => s.TerrazaM2))
                .ForMember(d => d.UtileriaM2, opt => opt.MapFrom(s => s.UtileriaM2))
                .ForMember(d => d.VoladosM2, opt => opt.MapFrom(s => s.VoladosM2))
                .ForMember(d => d.AlbercaM2, opt => opt.MapFrom(s => s.AlbercaM2))
                .ForMember(d => d.InConstructionProcess, opt => opt.Ignore());

            // Same member list as the finished-area map, plus InConstructionProcess copied from
            // the source. Both maps produce the same DTO type, so on RequestDto that flag is the
            // field that tells an in-process area record apart from a finished one.
            CreateMap<ConstruccionProceso, ConstructionInfoDto>()
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
                .ForMember(d => d.CocheraM2, opt => opt.MapFrom(s => s.CocheraM2))
                .ForMember(d => d.MallasombraM2, opt => opt.MapFrom(s => s.MallasombraM2))
                .ForMember(d => d.PasilloM2, opt => opt.MapFrom(s => s.PasilloM2))
                .ForMember(d => d.PorcheM2, opt => opt.MapFrom(s => s.PorcheM2))
                .ForMember(d => d.TejabanesM2, opt => opt.MapFrom(s => s.TejabanesM2))
                .ForMember(d => d.TerrazaM2, opt => opt.MapFrom(s => s.TerrazaM2))
                .ForMember(d => d.UtileriaM2, opt => opt.MapFrom(s => s.UtileriaM2))
                .ForMember(d => d.VoladosM2, opt => opt.MapFrom(s => s.VoladosM2))
                .ForMember(d => d.AlbercaM2, opt => opt.MapFrom(s => s.AlbercaM2))
                .ForMember(d => d.InConstructionProcess, opt => opt.MapFrom(s => s.InConstructionProcess));


            // Copies all thirteen members of ValorComercialDto one to one from the suburb-based
            // commercial values, including the minimum, maximum and average land price per square
            // metre and the recommended value range.
            CreateMap<ValoresAcuerdoColoniaComercial, ValorComercialDto>()
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
                .ForMember(d => d.PrecioM2Construccion, opt => opt.MapFrom(s => s.PrecioM2Construccion))
                .ForMember(d => d.PrecioM2ConstruccionInmueble, opt => opt.MapFrom(s => s.PrecioM2ConstruccionInmueble))
                .ForMember(d => d.PrecioM2ConstruccionInmuebleTotal, opt => opt.MapFrom(s => s.PrecioM2ConstruccionInmuebleTotal))
                .ForMember(d => d.PrecioM2Terreno, opt => opt.MapFrom(s => s.PrecioM2Terreno))
                .ForMember(d => d.PrecioM2TerrenoInmueble, opt => opt.MapFrom(s => s.PrecioM2TerrenoInmueble))
                .ForMember(d => d.PrecioMaxM2Terreno, opt => opt.MapFrom(s => s.PrecioMaxM2Terreno))
                .ForMember(d => d.PrecioMinM2Terreno, opt => opt.MapFrom(s => s.PrecioMinM2Terreno))
                .ForMember(d => d.PromedioM2Terreno, opt => opt.MapFrom(s => s.PromedioM2Terreno))
                .ForMember(d => d.ValorCasoRenta, opt => opt.MapFrom(s => s.ValorCasoRenta))
                .ForMember(d => d.ValorMaximoRecomendado, opt => opt.MapFrom(s => s.ValorMaximoRecomendado))
                .ForMember(d => d.ValorMinimoRecomendado, opt => opt.MapFrom(s => s.ValorMinimoRecomendado))
                .ForMember(d => d.ValorTotalPropiedad, opt => opt.MapFrom(s => s.ValorTotalPropiedad));

            // Identical member list to the suburb map, for values grouped by category instead.
            // ValorComercialDto is filled by four maps in this profile, so a member added to the
            // DTO has to be added or ignored in each of them.
            CreateMap<ValoresAcuerdoCategoriaComercial, ValorComercialDto>()
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
                .ForMember(d => d.PrecioM2Construccion, opt => opt.MapFrom(s => s.PrecioM2Construccion))
                .ForMember(d => d.PrecioM2ConstruccionInmueble, opt => opt.MapFrom(s => s.PrecioM2ConstruccionInmueble))
                .ForMember(d => d.PrecioM2ConstruccionInmuebleTotal, opt => opt.MapFrom(s => s.PrecioM2ConstruccionInmuebleTotal))
                .ForMember(d => d.PrecioM2Terreno, opt => opt.MapFrom(s => s.PrecioM2Terreno))
                .ForMember(d => d.PrecioM2TerrenoInmueble, opt => opt.MapFrom(s => s.PrecioM2TerrenoInmueble))
                .ForMember(d => d.PrecioMaxM2Terreno, opt => opt.MapFrom(s => s.PrecioMaxM2Terreno))
                .ForMember(d => d.PrecioMinM2Terreno, opt => opt.MapFrom(s => s.PrecioMinM2Terreno))
                .ForMember(d => d.PromedioM2Terreno, opt => opt.MapFrom(s => s.PromedioM2Terreno))
                .ForMember(d => d.ValorCasoRenta, opt => opt.MapFrom(s => s.ValorCasoRenta))
                .ForMember(d => d.ValorMaximoRecomendado, opt => opt.MapFrom(s => s.ValorMaximoRecomendado))
                .ForMember(d => d.ValorMinimoRecomendado, opt => opt.MapFrom(s => s.ValorMinimoRecomendado))
                .ForMember(d => d.ValorTotalPropiedad, opt => opt.MapFrom(s => s.ValorTotalPropiedad));

            // Cadastral counterpart of the finished-area map; InConstructionProcess is ignored
            // here as well and keeps the DTO default.
            CreateMap<ConstruccionAdicionalCatastral, ConstructionInfoDto>()
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
                .ForMember(d => d.CocheraM2, opt => opt.MapFrom(s => s.CocheraM2))
                .ForMember(d => d.MallasombraM2, opt => opt.MapFrom(s => s.MallasombraM2))
                .ForMember(d => d.PasilloM2, opt => opt.MapFrom(s => s.PasilloM2))
                .ForMember(d => d.PorcheM2, opt => opt.MapFrom(s => s.PorcheM2))
                .ForMember(d => d.TejabanesM2, opt => opt.MapFrom(s => s.TejabanesM2))
                .ForMember(d => d.TerrazaM2, opt => opt.MapFrom(s => s.TerrazaM2))
                .ForMember(d => d.UtileriaM2, opt => opt.MapFrom(s => s.UtileriaM2))
                .ForMember(d => d.VoladosM2, opt => opt.MapFrom(s => s.VoladosM2))
                .ForMember(d => d.AlbercaM2, opt => opt.MapFrom(s => s.AlbercaM2))
                .ForMember(d => d.InConstructionProcess, opt => opt.Ignore());

            // Cadastral counterpart of the in-process map; it copies InConstructionProcess like
            // its commercial version.
            CreateMap<ConstruccionProcesoCatastral, ConstructionInfoDto>()
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
                .ForMember(d => d.CocheraM2, opt => opt.MapFrom(s => s.CocheraM2))
                .ForMember(d => d.MallasombraM2, opt => opt.MapFrom(s => s.MallasombraM2))
                .ForMember(d => d.PasilloM2, opt => opt.MapFrom(s => s.PasilloM2))
                .ForMember(d => d.PorcheM2, opt => opt.MapFrom(s => s.PorcheM2))
                .ForMember(d => d.TejabanesM2, opt => opt.MapFrom(s => s.TejabanesM2))
                .ForMember(d => d.TerrazaM2, opt => opt.MapFrom(s => s.TerrazaM2))
                .ForMember(d => d.UtileriaM2, opt => opt.MapFrom(s => s.UtileriaM2))
                .ForMember(d => d.VoladosM2, opt => opt.MapFrom(s => s.VoladosM2))
                .ForMember(d => d.AlbercaM2, opt => opt.MapFrom(s => s.AlbercaM2))
                .ForMember(d => d.InConstructionProcess, opt => opt.MapFrom(s => s.InConstructionProcess));

            // Copies nine of the thirteen ValorComercialDto members from the cadastral suburb
            // values. The total construction price and the minimum, maximum and average land
            // prices are ignored, so for cadastral values those four keep whatever default the DTO
            // gives them, and readers of the DTO cannot treat them as computed figures.
            CreateMap<ValoresAcuerdoColoniaComercialCatastral, ValorComercialDto>()
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
                .ForMember(d => d.PrecioM2Construccion, opt => opt.MapFrom(s => s.PrecioM2Construccion))
                .ForMember(d => d.PrecioM2ConstruccionInmueble, opt => opt.MapFrom(s => s.PrecioM2ConstruccionInmueble))
                .ForMember(d => d.PrecioM2Terreno, opt => opt.MapFrom(s => s.PrecioM2Terreno))
                .ForMember(d => d.PrecioM2TerrenoInmueble, opt => opt.MapFrom(s => s.PrecioM2TerrenoInmueble))
                .ForMember(d => d.ValorCasoRenta, opt => opt.MapFrom(s => s.ValorCasoRenta))
                .ForMember(d => d.ValorMaximoRecomendado, opt => opt.MapFrom(s => s.ValorMaximoRecomendado))
                .ForMember(d => d.ValorMinimoRecomendado, opt => opt.MapFrom(s => s.ValorMinimoRecomendado))
                .ForMember(d => d.ValorTotalPropiedad, opt => opt.MapFrom(s => s.ValorTotalPropiedad))
                .ForMember(d => d.PrecioM2ConstruccionInmuebleTotal, opt => opt.Ignore())
                .ForMember(d => d.PrecioMinM2Terreno, opt => opt.Ignore())
                .ForMember(d => d.PrecioMaxM2Terreno, opt => opt.Ignore())
                .ForMember(d => d.PromedioM2Terreno, opt => opt.Ignore());

            // Same nine copied and four ignored members as the cadastral suburb map, so the
            // cadastral category and cadastral suburb DTOs carry the same subset of fields.
            CreateMap<ValoresAcuerdoCategoriaComercialCatastral, ValorComercialDto>()
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.Id))
                .ForMember(d => d.PrecioM2Construccion, opt => opt.MapFrom(s => s.PrecioM2Construccion))
                .ForMember(d => d.PrecioM2ConstruccionInmueble, opt => opt.MapFrom(s => s.PrecioM2ConstruccionInmueble))
                .ForMember(d => d.PrecioM2Terreno, opt => opt.MapFrom(s => s.PrecioM2Terreno))
                .ForMember(d => d.PrecioM2TerrenoInmueble, opt => opt.MapFrom(s => s.PrecioM2TerrenoInmueble))
                .ForMember(d => d.ValorCasoRenta, opt => opt.MapFrom(s => s.ValorCasoRenta))
                .ForMember(d => d.ValorMaximoRecomendado, opt => opt.MapFrom(s => s.ValorMaximoRecomendado))
                .ForMember(d => d.ValorMinimoRecomendado, opt => opt.MapFrom(s => s.ValorMinimoRecomendado))
                .ForMember(d => d.ValorTotalPropiedad, opt => opt.MapFrom(s => s.ValorTotalPropiedad))
                .ForMember(d => d.PrecioM2ConstruccionInmuebleTotal, opt => opt.Ignore())
                .ForMember(d => d.PrecioMinM2Terreno, opt => opt.Ignore())
                .ForMember(d => d.PrecioMaxM2Terreno, opt => opt.Ignore())
                .ForMember(d => d.PromedioM2Terreno, opt => opt.Ignore());

            // Active is the inverse of the soft-delete flag: an entity with Deleted true becomes a
            // DTO with Activo false, and Deleted false gives Activo true.
            CreateMap<MotivoConsulta, MotivoConsultaDto>()
                .ForMember(m => m.Id, opt => opt.MapFrom(mc => mc.Id))
                .ForMember(m => m.Descripcion, opt => opt.MapFrom(mc => mc.Descripcion))
                .ForMember(m => m.Activo, opt => opt.MapFrom(mc => !mc.Deleted));

            // Builds a new consultation-reason entity from the create command. Deleted is forced
            // to false, so a newly created reason always starts active whatever else the command
            // carries. The audit fields and the Request navigation are ignored, so this map leaves
            // them at the entity's defaults; only Id and Descripcion come from the command.
            CreateMap<CreateMotivoConsultaCommand, MotivoConsulta>()
                .ForMember(m => m.Id, opt => opt.MapFrom(mc => mc.Id))
                .ForMember(m => m.Descripcion, opt => opt.MapFrom(mc => mc.Descripcion))
                .ForMember(m => m.CreatedAt, opt => opt.Ignore())
                .ForMember(m => m.CreatedBy, opt => opt.Ignore())
                .ForMember(m => m.UpdatedAt, opt => opt.Ignore())
                .ForMember(m => m.UpdatedBy, opt => opt.Ignore())
                .ForMember(m => m.Request, opt => opt.Ignore())
                .ForMember(m => m.Deleted, opt => opt.MapFrom(mc => false));

            // Reverses the read map's flag: a command with Activo false produces Deleted true, so
            // sending the DTO's Activo value back unchanged keeps the deletion state. The audit
            // fields and Request are ignored; when mapped onto an existing entity with Map(source,
            // destination), AutoMapper leaves ignored members as they were, and when it creates a
            // new entity they keep their defaults.
            CreateMap<UpdateMotivoConsultaCommand, MotivoConsulta>()
                .ForMember(m => m.Id, opt => opt.MapFrom(mc => mc.Id))
                .ForMember(m => m.Descripcion, opt => opt.MapFrom(mc => mc.Descripcion))
                .ForMember(m => m.CreatedAt, opt => opt.Ignore())
                .ForMember(m => m.CreatedBy, opt => opt.Ignore())
                .ForMember(m => m.UpdatedAt, opt => opt.Ignore())
                .ForMember(m => m.UpdatedBy, opt => opt.Ignore())
                .ForMember(m => m.Request, opt => opt.Ignore())
                .ForMember(m => m.Deleted, opt => opt.MapFrom(mc => !mc.Activo));

            CreateMap<Request, RequestDto>()
                .ConstructUsing((e, context) =>
                    new RequestDto
                    {
                        Address = e.Address,
                        ExternalNumber = e.ExternalNumber,
                        InternalNumber = e.InternalNumber,
                        ZipCode = e.ZipCode,
                        City = e.City,
                        ConstructionArea = e.ConstructionArea,
                        CommonArea = e.CommonArea,
                        FinishedAdditionalArea = e.FinishedAdditionalArea,
                        FinishedFlown = e.FinishedFlown,
                        FinishedGarage = e.FinishedGarage,
                        FinishedHallway = e.FinishedHallway,
                        FinishedPorch = e.FinishedPorch,
                        FinishedRoofTiles = e.FinishedRoofTiles,
                        FinishedShadeMeshSurface = e.FinishedShadeMeshSurface,
                        FinishedTerrace = e.FinishedTerrace,
                        FinishedUtilityRoom = e.FinishedUtilityRoom,
                        FinishedPool = e.FinishedPool,
                        InConstructionAdditionalArea = e.InConstructionAdditionalArea,
                        InConstructionHallway = e.InConstructionHallway,
                        InConstructionUtilityRoom = e.InConstructionUtilityRoom,
                        InConstructionFlown = e.InConstructionFlown,
                        InConstructionGarage = e.InConstructionGarage,
                        InConstructionPorch = e.InConstructionPorch,
                        InConstructionRoofTiles = e.InConstructionRoofTiles,
                        InConstructionShadeMeshSurface = e.InConstructionShadeMeshSurface,
                        InConstructionTerrace = e.InConstructionTerrace,
                        InConstructionPool = e.InConstructionPool,
                        DetalleValorPropuesto = e.DetalleValorPropuesto,
                        DetalleValorTerreno = e.DetalleValorTerreno,
                        DetalleValorConstruccion = e.DetalleValorConstruccion,
                        ServiciosBasicos = e.ServiciosBasicos,
                        IdEdadVivienda = e.IdEdadVivienda,
                        IdMantenimiento = e.IdMantenimiento,
                        IdTipoAcabado = e.IdTipoAcabado,
                        IdInstalacionEspecial = e.IdInstalacionEspecial,
                        IdFactorSuperficie = e.IdFactorSuperficie,
                        IdFactorUbicacion = e.IdFactorUbicacion,
                        IdFactorTopografia = e.FactorTopografia?.IdCondicionTopografia,
                        PorcentajeInclinacion = System.Convert.ToDouble(System.Math.Truncate(e.FactorTopografia?.PorcentajeMinimo ?? 0)),
                        IdInfraestructuraServicios = e.IdInfraestructuraServicios,
                        IdFactorTipoTecho = e.IdFactorTipoTecho,
                        IdFactorMaterialConstruccion = e.IdFactorMaterialConstruccion,
                        IdFactorEspecial = e.IdFactorEspecial,
                        IdMotivoConsulta = e.IdMotivoConsulta,
                        LandArea = e.LandArea,
                        Latitude = e.Latitude,
                        Longitude = e.Longitude,
                        PropertyAccount = e.PropertyAccount,
                        PropertyOwner = e.PropertyOwner,
                        PropertyCondition = e.PropertyCondition,
                        PropertyType = e.PropertyType,
                        State = context.Mapper.Map<EstadoDto>(e.State),
                        StateId = e.StateId,
                        Suburb = context.Mapper.Map<ColoniaDto>(e.Suburb),
                        SuburbId = e.SuburbId,
                        Town = context.Mapper.Map<CiudadDto>(e.Town),
                        TownId = e.TownId,
                        User = context.Mapper.Map<UserDto>(e.User),
                        BildingProcessId = e.BuildingProcessId,
                        BuildingProcess = context.Mapper.Map<BuildingProcessDto>(e.BuildingProcess),
                        BuildingStatusId = e.BuildingStatusId,
                        BuildingStatus = context.Mapper.Map<BuildingStatusDto>(e.BuildingStatus),
                        Id = e.Id,
                        ConstruccionAdicional = context.Mapper.Map<ConstructionInfoDto>(e.ConstruccionAdicional),
                        ConstruccionProceso = context.Mapper.Map<ConstructionInfoDto>(e.ConstruccionProceso),
                        CategoriaComercial = context.Mapper.Map<ValorComercialDto>(e.CategoriaComercial),
                        ColoniaComercial = context.Mapper.Map<ValorComercialDto>(e.ColoniaComercial),
                        MotivoConsulta = context.Mapper.Map<MotivoConsultaDto>(e.MotivoConsulta),
                        CreatedAt = e.CreatedAt,
                        InConstructionProcess = e.InConstructionProcess,
                        ConstruccionAdicionalCatastral = context.Mapper.Map<ConstructionInfoDto>(e.ConstruccionAdicionalCatastral),
                        ConstruccionProcesoCatastral = context.Mapper.Map<ConstructionInfoDto>(e.ConstruccionProcesoCatastral),
                        CategoriaComercialCatastral = context.Mapper.Map<ValorComercialDto>(e.CategoriaComercialCatastral),
                        ColoniaComercialCatastral = context.Mapper.Map<ValorComercialDto>(e.ColoniaComercialCatastral),
                        EscrituracionComercial = default,
                        EscrituracionCatastral = default,
                    }
                ).ForAllMembers(a => a.Ignore());

            // Creates a new Request from the create command, copying only scalar values and
            // foreign-key ids; no Id, navigation objects, audit timestamps or FactorTopografia are
            // set. Here IdFactorTopografia is copied straight from the command, while the read map
            // derives it from the navigation. AutoMapper uses ConstructUsing only when it creates
            // the destination, and every member is ignored, so only Map<Request>(command) copies
            // values; Map(command, existingRequest) would leave the existing entity unchanged.
            CreateMap<CreateRequestCommand, Request>().ConstructUsing((e, context) =>
                new Request
                {
                    Address = e.Address,
                    ExternalNumber = e.ExternalNumber,
                    InternalNumber = e.InternalNumber,
                    ZipCode = e.ZipCode,
                    City = e.City,
                    ConstructionArea = e.ConstructionArea,
                    CommonArea = e.CommonArea,
                    FinishedAdditionalArea = e.FinishedAdditionalArea,
                    FinishedFlown = e.FinishedFlown,
                    FinishedGarage = e.FinishedGarage,
                    FinishedHallway = e.FinishedHallway,
                    FinishedPorch = e.FinishedPorch,
                    FinishedRoofTiles = e.FinishedRoofTiles,
                    FinishedShadeMeshSurface = e.FinishedShadeMeshSurface,
                    FinishedTerrace = e.FinishedTerrace,
                    FinishedUtilityRoom = e.FinishedUtilityRoom,
                    FinishedPool = e.FinishedPool,
                    InConstructionAdditionalArea = e.InConstructionAdditionalArea,
                    InConstructionHallway = e.InConstructionHallway,
                    InConstructionUtilityRoom = e.InConstructionUtilityRoom,
                    InConstructionFlown = e.InConstructionFlown,
                    InConstructionGarage = e.InConstructionGarage,
                    InConstructionPorch = e.InConstructionPorch,
                    InConstructionRoofTiles = e.InConstructionRoofTiles,
                    InConstructionShadeMeshSurface = e.InConstructionShadeMeshSurface,
                    InConstructionTerrace = e.InConstructionTerrace,
                    InConstructionPool = e.InConstructionPool,
                    LandArea = e.LandArea,
                    Latitude = e.Latitude,
                    Longitude = e.Longitude,
                    PropertyAccount = e.PropertyAccount,
                    PropertyOwner = e.PropertyOwner,
                    PropertyCondition = e.PropertyCondition,
                    PropertyType = e.PropertyType,
                    StateId = e.StateId,
                    SuburbId = e.SuburbId,
                    TownId = e.TownId,
                    BuildingProcessId = e.BuildingProcessId,
                    BuildingStatusId = e.BuildingStatusId,
                    InConstructionProcess = e.InConstructionProcess,
                    DetalleValorPropuesto = e.DetalleValorPropuesto,
                    DetalleValorTerreno = e.DetalleValorTerreno,
                    DetalleValorConstruccion = e.DetalleValorConstruccion,
                    ServiciosBasicos = e.ServiciosBasicos,
                    IdEdadVivienda = e.IdEdadVivienda,
                    IdMantenimiento = e.IdMantenimiento,
                    IdTipoAcabado = e.IdTipoAcabado,
                    IdInstalacionEspecial = e.IdInstalacionEspecial,
                    IdFactorSuperficie = e.IdFactorSuperficie,
                    IdFactorUbicacion = e.IdFactorUbicacion,
                    IdFactorTopografia = e.IdFactorTopografia,
                    IdInfraestructuraServicios = e.IdInfraestructuraServicios,
                    IdFactorTipoTecho = e.IdFactorTipoTecho,
                    IdFactorMaterialConstruccion = e.IdFactorMaterialConstruccion,
                    IdFactorEspecial = e.IdFactorEspecial,
                    IdMotivoConsulta = e.IdMotivoConsulta
                }
            ).ForAllMembers(opt => opt.Ignore());

            // Same field list as the create map plus Id, so the entity it produces carries the key
            // of the row being updated. As with the create map, values are copied only when
            // AutoMapper constructs a new Request, because all members are ignored once
            // construction is done. Navigation objects and audit fields are not set, so the
            // returned entity holds only what the command supplied.
            CreateMap<UpdateRequestCommand, Request>().ConstructUsing((e, context) =>
                new Request
                {
                    Id = e.Id,
                    Address = e.Address,
                    ExternalNumber = e.ExternalNumber,
                    InternalNumber = e.InternalNumber,
                    ZipCode = e.ZipCode,
                    City = e.City,
                    ConstructionArea = e.ConstructionArea,
                    CommonArea = e.CommonArea,
                    FinishedAdditionalArea = e.FinishedAdditionalArea,
                    FinishedFlown = e.FinishedFlown,
                    FinishedGarage = e.FinishedGarage,
                    FinishedHallway = e.FinishedHallway,
                    FinishedPorch = e.FinishedPorch,
                    FinishedRoofTiles = e.FinishedRoofTiles,
                    FinishedShadeMeshSurface = e.FinishedShadeMeshSurface,
                    FinishedTerrace = e.FinishedTerrace,
                    FinishedUtilityRoom = e.FinishedUtilityRoom,
                    FinishedPool = e.FinishedPool,
                    InConstructionAdditionalArea = e.InConstructionAdditionalArea,
                    InConstructionHallway = e.InConstructionHallway,
                    InConstructionUtilityRoom = e.InConstructionUtilityRoom,
                    InConstructionFlown = e.InConstructionFlown,
                    InConstructionGarage = e.InConstructionGarage,
                    InConstructionPorch = e.InConstructionPorch,
                    InConstructionRoofTiles = e.InConstructionRoofTiles,
                    InConstructionShadeMeshSurface = e.InConstructionShadeMeshSurface,
                    InConstructionTerrace = e.InConstructionTerrace,
                    InConstructionPool = e.InConstructionPool,
                    LandArea = e.LandArea,
                    Latitude = e.Latitude,
                    Longitude = e.Longitude,
                    PropertyAccount = e.PropertyAccount,
                    PropertyOwner = e.PropertyOwner,
                    PropertyCondition = e.PropertyCondition,
                    PropertyType = e.PropertyType,
                    StateId = e.StateId,
                    SuburbId = e.SuburbId,
                    TownId = e.TownId,
                    BuildingProcessId = e.BuildingProcessId,
                    BuildingStatusId = e.BuildingStatusId,
                    InConstructionProcess = e.InConstructionProcess,
                    DetalleValorPropuesto = e.DetalleValorPropuesto,
                    DetalleValorTerreno = e.DetalleValorTerreno,
                    DetalleValorConstruccion = e.DetalleValorConstruccion,
                    ServiciosBasicos = e.ServiciosBasicos,
                    IdEdadVivienda = e.IdEdadVivienda,
                    IdMantenimiento = e.IdMantenimiento,
                    IdTipoAcabado = e.IdTipoAcabado,
                    IdInstalacionEspecial = e.IdInstalacionEspecial,
                    IdFactorSuperficie = e.IdFactorSuperficie,
                    IdFactorUbicacion = e.IdFactorUbicacion,
                    IdFactorTopografia = e.IdFactorTopografia,
                    IdInfraestructuraServicios = e.IdInfraestructuraServicios,
                    IdFactorTipoTecho = e.IdFactorTipoTecho,
                    IdFactorMaterialConstruccion = e.IdFactorMaterialConstruccion,
                    IdFactorEspecial = e.IdFactorEspecial,
                    IdMotivoConsulta = e.IdMotivoConsulta
                }
            ).ForAllMembers(opt => opt.Ignore());

        }
    }
}
