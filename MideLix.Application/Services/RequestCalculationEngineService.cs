/*
 * Estimates a property's value twice: once from cadastral catalogue tables and once from
 * commercial app data. Both results are returned on one Request mapped from the command.
 * HandleRequest fetches the suburb, the building-status weighting, the cadastral per-m² table and
 * the optional building process, and builds the cadastral figures. It then passes the weighting,
 * both progress values and the category to AddCommercialValues, which repeats the same formula
 * using the commercial tables. Both passes run the same three optional adjusters (land price,
 * construction price delta and final total), each active only when the command's matching Detalle
 * flag is set.
 */
using AutoMapper;
using MideLix.Application.Data.Request.Commands;
using MideLix.Application.Interfaces.Services;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using System;
using System.Threading.Tasks;

namespace MideLix.Application.Services;

/// <summary>
/// Keeps no state between calls beyond the injected catalogue repository, used for every lookup,
/// and the mapper, used once to turn the command into the returned Request.
/// </summary>
public class RequestCalculationEngineService : IRequestCalculationEngineService
{
    private readonly ICatalogRepository catalogRepository;

    private readonly IMapper mapper;

    public RequestCalculationEngineService(IMapper mapper,
        ICatalogRepository catalogRepository)
    {
        this.mapper = mapper;
        this.catalogRepository = catalogRepository;
    }

    #region Request Calc Engine

    /// <summary>Handles the request.</summary>
    /// <param name="request">The request.</param>
    public async Task<Request> HandleRequest(IRequestCommand request)
    {
        #region Catalog Data

        // A missing City is passed as 0. The suburb row must exist, since its Categoria is read
        // directly on the next line; it supplies both the category that keys every table lookup
        // and the land price per m².
        var colonia = await catalogRepository.GetColoniaById(request.SuburbId, request.City.GetValueOrDefault());
        var category = colonia.Categoria;
        var buildingStatusPonderation = await catalogRepository.GetBuildingStatusPonderation(request.BuildingStatusId);
        // The category is truncated to an int to key the cadastral construction-price table, so
        // 3.7 becomes 3; the row returned is read without a null check, so it must exist.
        var tccvvrn = await catalogRepository.GetTCCVVRNByCategory(decimal.ToInt32(category));
        // Each finished extra is its square metres times its per-m² table price times the
        // building-status weighting; for example, 20 m² of garage at 4,000 with weighting 0.9
        // gives 72,000.
        var VNRCocheraM2 = Convert.ToDecimal(request.FinishedGarage) * tccvvrn.Cochera * buildingStatusPonderation;
        var VNRporcheM2 = Convert.ToDecimal(request.FinishedPorch) * tccvvrn.Porche * buildingStatusPonderation;
        var VNRterrazaM2 = Convert.ToDecimal(request.FinishedTerrace) * tccvvrn.Terraza * buildingStatusPonderation;
        var VNRpasilloM2 = Convert.ToDecimal(request.FinishedHallway) * tccvvrn.Pasillo * buildingStatusPonderation;
        var VNRutileriaM2 = Convert.ToDecimal(request.FinishedUtilityRoom) * tccvvrn.Utileria * buildingStatusPonderation;
        var VNRvoladoM2 = Convert.ToDecimal(request.FinishedFlown) * tccvvrn.Volados * buildingStatusPonderation;
        var VNRtejabanaM2 = Convert.ToDecimal(request.FinishedRoofTiles) * tccvvrn.Tejaban * buildingStatusPonderation;
        var VNRmallaM2 = Convert.ToDecimal(request.FinishedShadeMeshSurface) * tccvvrn.Mallasombra * buildingStatusPonderation;
        var VNRalbercaM2 = Convert.ToDecimal(request.FinishedPool) * tccvvrn.Alberca * buildingStatusPonderation;
        // The truncated int copy is only reported in the output blocks, while the Full decimal
        // drives the arithmetic, so 1,250.75 is shown as 1250 but priced at 1,250.75.
        var precioM2Terreno = decimal.ToInt32(colonia?.ValorM2 ?? 0);
        var precioM2TerrenoFull = colonia?.ValorM2 ?? 0;
        // Unlike the land price, this truncated construction price is also used in arithmetic, in
        // the in-construction-process value below.
        var ValorActM2Construccion = decimal.ToInt32(tccvvrn?.Construccion ?? 0);
        var ValorActM2ConstruccionFull = tccvvrn?.Construccion ?? 0;
        // Without a BuildingProcessId no process is fetched, so progress and commercialProgress
        // fall to 0 and every in-construction value below becomes 0.
        var process = request.BuildingProcessId.HasValue ? await catalogRepository.GetBuildingProcess(request.BuildingProcessId.Value) : null;
        var progress = process?.Progress ?? 0;
        var commercialProgress = process?.CommercialProgress ?? 0;
        // The general in-process area is priced at the truncated construction price and scaled by
        // commercialProgress rather than by the building-status weighting.
        var VNRconstructionProcess = Convert.ToDecimal(request.InConstructionProcess) * ValorActM2Construccion * commercialProgress;

        // The specific in-construction extras use the same table prices as the finished ones but
        // are scaled by progress in place of the building-status weighting.
        var VNRCocheraConstM2 = Convert.ToDecimal(request.InConstructionGarage) * tccvvrn.Cochera * progress;
        var VNRporcheConstM2 = Convert.ToDecimal(request.InConstructionPorch) * tccvvrn.Porche * progress;
        var VNRterrazaConstM2 = Convert.ToDecimal(request.InConstructionTerrace) * tccvvrn.Terraza * progress;
        var VNRpasilloConstM2 = Convert.ToDecimal(request.InConstructionHallway) * tccvvrn.Pasillo * progress;
        var VNRutileriaConstM2 = Convert.ToDecimal(request.InConstructionUtilityRoom) * tccvvrn.Utileria * progress;
        var VNRvoladoConstM2 = Convert.ToDecimal(request.InConstructionFlown) * tccvvrn.Volados * progress;
        var VNRtejabanConstM2 = Convert.ToDecimal(request.InConstructionRoofTiles) * tccvvrn.Tejaban * progress;
        var VNRmallaConstM2 = Convert.ToDecimal(request.InConstructionShadeMeshSurface) * tccvvrn.Mallasombra * progress;
        var VNRalbercaConstM2 = Convert.ToDecimal(request.InConstructionPool) * tccvvrn.Alberca * progress;

        #endregion

        #region Calc formulas

        (precioM2TerrenoFull, var topographyFactorId) = await ModifyPrecioM2Terreno(request, precioM2TerrenoFull);

        // Returns only a per-m² delta, 0 when construction detail is off, which is added to the
        // weighted base price rather than replacing it.
        var ValorActM2ConstruccionPriv = await ModifyValorActM2Construccion(request, ValorActM2ConstruccionFull);

        // The neighbourhood figures use the adjusted land price, so an adjustment of -0.15 on
        // 1,000/m² over 200 m² gives 170,000 instead of 200,000.
        var ciPrecioTerrenom2 = Convert.ToDecimal(request.LandArea) * precioM2TerrenoFull;
        // The delta is added after the weighting is applied to the base price, so it is not itself
        // weighted: base 10,000, weighting 0.9 and delta -2,000 give 7,000 per m².
        var ciPrecioTerrenoConstm2 = Convert.ToDecimal(request.ConstructionArea) * (ValorActM2ConstruccionPriv + ValorActM2ConstruccionFull * buildingStatusPonderation);
        // Common area counts at half the land price per m².
        var cicVentaTerrenoComunes = Convert.ToDecimal(request.CommonArea) * precioM2TerrenoFull * 0.5M;
        var constAdditionalSum = VNRCocheraM2 + VNRporcheM2 + VNRterrazaM2 + VNRpasilloM2 + VNRutileriaM2 + VNRvoladoM2 + VNRtejabanaM2 + VNRmallaM2 + VNRalbercaM2;
        var constProcessSum = VNRCocheraConstM2 + VNRporcheConstM2 + VNRterrazaConstM2 + VNRpasilloConstM2 + VNRutileriaConstM2 + VNRvoladoConstM2 + VNRtejabanConstM2 + VNRmallaConstM2 + VNRalbercaConstM2 + VNRconstructionProcess;

        // The construction value is counted again at 10% on top of itself; for example, land
        // 200,000, construction 700,000, common 10,000 and no extras give 980,000.
        var cicValorTotalPropiedad = ciPrecioTerrenom2 + ciPrecioTerrenoConstm2 + cicVentaTerrenoComunes + (ciPrecioTerrenoConstm2 * 0.10M) + constAdditionalSum + constProcessSum;
        // The ±10% range is taken from the formula total before ModifyValorTotalPropiedad runs, so
        // the reported minimum and maximum stay anchored to it even when the total is replaced.
        var minimumValue = cicValorTotalPropiedad * 0.90M;
        var maximumValue = cicValorTotalPropiedad * 1.10M;

        // When DetalleValorPropuesto is off, the total passes through unchanged.
        cicValorTotalPropiedad = await ModifyValorTotalPropiedad(request, cicValorTotalPropiedad, minimumValue, maximumValue);

        // Totals above 2,000,000.01 use a 5% annual rate and all others 8%, divided by 12 for a
        // monthly figure: 3,000,000 gives 12,500 and 1,500,000 gives 10,000.
        decimal ciPorcentCR = cicValorTotalPropiedad > 2000000.01m ? 0.05m : 0.08m;
        var causaRenta = cicValorTotalPropiedad * ciPorcentCR / 12;

        // The category-based figures use the unadjusted catalogue land and construction prices,
        // with no construction delta, for the common area too.
        var cjPrecioTerrenom2 = Convert.ToDecimal(request.LandArea) * (colonia?.ValorM2 ?? 0);
        var cjPrecioTerrenoConstm2 = Convert.ToDecimal(request.ConstructionArea) * (tccvvrn?.Construccion ?? 0) * buildingStatusPonderation;
        var cjVentaTerrenoComunes = Convert.ToDecimal(request.CommonArea) * (colonia?.ValorM2 ?? 0) * 0.5M;

        // Same structure as the neighbourhood total, sharing its extras and in-process sums, but
        // no total adjustment runs; the ±10% range and rent rate apply to it directly.
        var cjValorTotalPropiedad = cjPrecioTerrenom2 + cjPrecioTerrenoConstm2 + cjVentaTerrenoComunes + (cjPrecioTerrenoConstm2 * 0.10M) + constAdditionalSum + constProcessSum;
        var cjMv = cjValorTotalPropiedad * 0.90M;
        var cjMx = cjValorTotalPropiedad * 1.10M;
        var cjPorcentCR = cjValorTotalPropiedad > 2000000.01m ? 0.05m : 0.08m;
        var cjValorCasoRenta = cjValorTotalPropiedad * cjPorcentCR / 12;

        #endregion

        #region Response

        // AutoMapper builds the Request from the command, and the calculated blocks are assigned
        // after mapping, so the values set here are the ones returned.
        var result = mapper.Map<Request>(request);
        result.ConstruccionAdicionalCatastral = new ConstruccionAdicionalCatastral
        {
            CocheraM2 = VNRCocheraM2,
            PorcheM2 = VNRporcheM2,
            TerrazaM2 = VNRterrazaM2,
            PasilloM2 = VNRpasilloM2,
            UtileriaM2 = VNRutileriaM2,
            VoladosM2 = VNRvoladoM2,
            TejabanesM2 = VNRtejabanaM2,
            MallasombraM2 = VNRmallaM2,
            AlbercaM2 = VNRalbercaM2,
        };

        result.ConstruccionProcesoCatastral = new ConstruccionProcesoCatastral
        {
            CocheraM2 = VNRCocheraConstM2,
            PorcheM2 = VNRporcheConstM2,
            TerrazaM2 = VNRterrazaConstM2,
            PasilloM2 = VNRpasilloConstM2,
            UtileriaM2 = VNRutileriaConstM2,
            VoladosM2 = VNRvoladoConstM2,
            TejabanesM2 = VNRtejabanConstM2,
            MallasombraM2 = VNRmallaConstM2,
            AlbercaM2 = VNRalbercaConstM2,
            InConstructionProcess = VNRconstructionProcess,
        };

        // The per-m² prices reported here are the truncated catalogue values before any
        // adjustment, while the totals use the adjusted ones.
        result.ColoniaComercialCatastral = new ValoresAcuerdoColoniaComercialCatastral
        {
            PrecioM2Construccion = ValorActM2Construccion,
            PrecioM2Terreno = precioM2Terreno,
            ValorTotalPropiedad = cicValorTotalPropiedad,
            ValorMinimoRecomendado = minimumValue,
            ValorMaximoRecomendado = maximumValue,
            ValorCasoRenta = causaRenta,
            PrecioM2TerrenoInmueble = ciPrecioTerrenom2,
            PrecioM2ConstruccionInmueble = ciPrecioTerrenoConstm2,
        };

        // The land price here is the full decimal catalogue value, unlike the truncated int in the
        // neighbourhood block.
        result.CategoriaComercialCatastral = new ValoresAcuerdoCategoriaComercialCatastral
        {
            PrecioM2Construccion = ValorActM2Construccion,
            PrecioM2Terreno = (colonia?.ValorM2 ?? 0),
            ValorTotalPropiedad = cjValorTotalPropiedad,
            ValorMinimoRecomendado = cjMv,
            ValorMaximoRecomendado = cjMx,
            ValorCasoRenta = cjValorCasoRenta,
            PrecioM2TerrenoInmueble = cjPrecioTerrenom2,
            PrecioM2ConstruccionInmueble = cjPrecioTerrenoConstm2,
        };

        // The weighting and both progress values are reused, but per-m² prices are fetched again
        // from the commercial tables, and the Modify helpers run a second time, repeating their
        // catalogue lookups.
        result = await AddCommercialValues(request, result, category, buildingStatusPonderation, commercialProgress, progress);

        return result;

        #endregion
    }

    #endregion

    #region Commercial

    /// <summary>
    /// Fills the commercial blocks of result from app data keyed by suburb and by category, prices
    /// the extras from the TCVVRN table, and returns the same instance. The tcvvrn and
    /// appDataByCategory rows are read without null checks, so both must exist; a missing suburb
    /// app data row only zeroes its prices.
    /// </summary>
    private async Task<Request> AddCommercialValues(IRequestCommand request, Request result, decimal category, decimal buildingStatusWeighting, decimal commercialProgress, decimal progress)
    {
        var appData = await catalogRepository.GetAppDataByColoniaId(request.SuburbId);
        var appDataByCategory = await catalogRepository.GetAppDataByCategoria(category);
        var tcvvrn = await catalogRepository.GetTCVVRNByCategory(decimal.ToInt32(category));
        var VNRCocheraM2 = Convert.ToDecimal(request.FinishedGarage) * tcvvrn.Cochera * buildingStatusWeighting;
        var VNRporcheM2 = Convert.ToDecimal(request.FinishedPorch) * tcvvrn.Porche * buildingStatusWeighting;
        var VNRterrazaM2 = Convert.ToDecimal(request.FinishedTerrace) * tcvvrn.Terraza * buildingStatusWeighting;
        var VNRpasilloM2 = Convert.ToDecimal(request.FinishedHallway) * tcvvrn.Pasillo * buildingStatusWeighting;
        var VNRutileriaM2 = Convert.ToDecimal(request.FinishedUtilityRoom) * tcvvrn.Utileria * buildingStatusWeighting;
        var VNRvoladoM2 = Convert.ToDecimal(request.FinishedFlown) * tcvvrn.Volados * buildingStatusWeighting;
        var VNRtejabanaM2 = Convert.ToDecimal(request.FinishedRoofTiles) * tcvvrn.Tejaban * buildingStatusWeighting;
        var VNRmallaM2 = Convert.ToDecimal(request.FinishedShadeMeshSurface) * tcvvrn.Mallasombra * buildingStatusWeighting;
        var VNRalbercaM2 = Convert.ToDecimal(request.FinishedPool) * tcvvrn.Alberca * buildingStatusWeighting;

        // Minimum and maximum land prices are truncated to int like the reported per-m² prices;
        // the Full values drive the formula.
        var precioM2Terreno = decimal.ToInt32(appData?.ValorActM2Terreno ?? 0);
        var precioM2TerrenoFull = appData?.ValorActM2Terreno ?? 0;
        var ValorActM2Construccion = decimal.ToInt32(appData?.ValorActM2Construccion ?? 0);
        var ValorActM2ConstruccionFull = appData?.ValorActM2Construccion ?? 0;
        var precioMinTerreno = decimal.ToInt32(appData?.PrecioMinTerreno ?? 0);
        var precioMaxTerreno = decimal.ToInt32(appData?.PrecioMaxTerreno ?? 0);
        // As in HandleRequest, this uses the truncated construction price scaled by
        // commercialProgress.
        var VNRconstructionProcess = Convert.ToDecimal(request.InConstructionProcess) * ValorActM2Construccion * commercialProgress;

        var VNRCocheraConstM2 = Convert.ToDecimal(request.InConstructionGarage) * tcvvrn.Cochera * progress;
        var VNRporcheConstM2 = Convert.ToDecimal(request.InConstructionPorch) * tcvvrn.Porche * progress;
        var VNRterrazaConstM2 = Convert.ToDecimal(request.InConstructionTerrace) * tcvvrn.Terraza * progress;
        var VNRpasilloConstM2 = Convert.ToDecimal(request.InConstructionHallway) * tcvvrn.Pasillo * progress;
        var VNRutileriaConstM2 = Convert.ToDecimal(request.InConstructionUtilityRoom) * tcvvrn.Utileria * progress;
        var VNRvoladoConstM2 = Convert.ToDecimal(request.InConstructionFlown) * tcvvrn.Volados * progress;
        var VNRtejabanConstM2 = Convert.ToDecimal(request.InConstructionRoofTiles) * tcvvrn.Tejaban * progress;
        var VNRmallaConstM2 = Convert.ToDecimal(request.InConstructionShadeMeshSurface) * tcvvrn.Mallasombra * progress;
        var VNRalbercaConstM2 = Convert.ToDecimal(request.InConstructionPool) * tcvvrn.Alberca * progress;

        #region Calc formulas

        (precioM2TerrenoFull, var topographyFactorId) = await ModifyPrecioM2Terreno(request, precioM2TerrenoFull);
        // Only the commercial pass records the topography factor id, which is null when land
        // detail is off.
        result.IdFactorTopografia = topographyFactorId;
        // Same delta rule as in HandleRequest, applied to the suburb app data construction price.
        var ValorActM2ConstruccionPriv = await ModifyValorActM2Construccion(request, ValorActM2ConstruccionFull);

        var ciPrecioTerrenom2 = Convert.ToDecimal(request.LandArea) * precioM2TerrenoFull;
        var ciPrecioTerrenoConstm2 = Convert.ToDecimal(request.ConstructionArea) * (ValorActM2ConstruccionPriv + ValorActM2ConstruccionFull * buildingStatusWeighting);
        var cicVentaTerrenoComunes = Convert.ToDecimal(request.CommonArea) * precioM2TerrenoFull * 0.5M;

        var constAdditionalSum = VNRCocheraM2 + VNRporcheM2 + VNRterrazaM2 + VNRpasilloM2 + VNRutileriaM2 + VNRvoladoM2 + VNRtejabanaM2 + VNRmallaM2 + VNRalbercaM2;
        var constProcessSum = VNRCocheraConstM2 + VNRporcheConstM2 + VNRterrazaConstM2 + VNRpasilloConstM2 + VNRutileriaConstM2 + VNRvoladoConstM2 + VNRtejabanConstM2 + VNRmallaConstM2 + VNRalbercaConstM2 + VNRconstructionProcess;

        var cicValorTotalPropiedad = ciPrecioTerrenom2 + ciPrecioTerrenoConstm2 + cicVentaTerrenoComunes + (ciPrecioTerrenoConstm2 * 0.10M) + constAdditionalSum + constProcessSum;
        var minimumValue = cicValorTotalPropiedad * 0.90M;
        var maximumValue = cicValorTotalPropiedad * 1.10M;

        cicValorTotalPropiedad = await ModifyValorTotalPropiedad(request, cicValorTotalPropiedad, minimumValue, maximumValue);

        decimal ciPorcentCR = cicValorTotalPropiedad > 2000000.01m ? 0.05m : 0.08m;
        var causaRenta = cicValorTotalPropiedad * ciPorcentCR / 12;

        #endregion

        #region Classification calculations

        // The construction value with its 10% add-on, so 700,000 becomes 770,000; it is reported
        // as the total construction figure.
        var ciPrecioTerrenoConstm2Total = ciPrecioTerrenoConstm2 * 0.10M + ciPrecioTerrenoConstm2;

        // The category land figures take the land price from the category app data, while
        // construction on the next line still uses the suburb's app data price.
        var cjPrecioTerrenom2 = Convert.ToDecimal(request.LandArea) * appDataByCategory.ValorActM2Terreno ?? 0;
        var cjPrecioTerrenoConstm2 = Convert.ToDecimal(request.ConstructionArea) * (appData?.ValorActM2Construccion ?? 0) * buildingStatusWeighting;
        var cjVentaTerrenoComunes = Convert.ToDecimal(request.CommonArea) * (appDataByCategory.ValorActM2Terreno ?? 0) * 0.5M;

        var cjValorTotalPropiedad = cjPrecioTerrenom2 + cjPrecioTerrenoConstm2 + cjVentaTerrenoComunes + (cjPrecioTerrenoConstm2 * 0.10M) + constAdditionalSum + constProcessSum;
        var cjMv = cjValorTotalPropiedad * 0.90M;
        var cjMx = cjValorTotalPropiedad * 1.10M;
        var cjPorcentCR = cjValorTotalPropiedad > 2000000.01m ? 0.05m : 0.08m;
        decimal cjValorCasoRenta = cjValorTotalPropiedad * cjPorcentCR / 12;

        var cjPrecioTerrenoConstm2Total = cjPrecioTerrenoConstm2 * 0.10M + cjPrecioTerrenoConstm2;

        result.ConstruccionAdicional = new ConstruccionAdicional
        {
            CocheraM2 = VNRCocheraM2,
            PorcheM2 = VNRporcheM2,
            TerrazaM2 = VNRterrazaM2,
            PasilloM2 = VNRpasilloM2,
            UtileriaM2 = VNRutileriaM2,
            VoladosM2 = VNRvoladoM2,
            TejabanesM2 = VNRtejabanaM2,
            MallasombraM2 = VNRmallaM2,
            AlbercaM2 = VNRalbercaM2,
        };

        result.ConstruccionProceso = new ConstruccionProceso
        {
            CocheraM2 = VNRCocheraConstM2,
            PorcheM2 = VNRporcheConstM2,
            TerrazaM2 = VNRterrazaConstM2,
            PasilloM2 = VNRpasilloConstM2,
            UtileriaM2 = VNRutileriaConstM2,
            VoladosM2 = VNRvoladoConstM2,
            TejabanesM2 = VNRtejabanConstM2,
            MallasombraM2 = VNRmallaConstM2,
            AlbercaM2 = VNRalbercaConstM2,
            InConstructionProcess = VNRconstructionProcess,
        };

        // PromedioM2Terreno comes from the suburb row's CantMSupTerrenoM2, and is 0 when that row
        // is absent.
        result.ColoniaComercial = new ValoresAcuerdoColoniaComercial
        {
            PrecioM2Construccion = ValorActM2Construccion,
            PrecioM2Terreno = precioM2Terreno,
            ValorTotalPropiedad = cicValorTotalPropiedad,
            ValorMinimoRecomendado = minimumValue,
            ValorMaximoRecomendado = maximumValue,
            ValorCasoRenta = causaRenta,
            PrecioMinM2Terreno = precioMinTerreno,
            PrecioMaxM2Terreno = precioMaxTerreno,
            PromedioM2Terreno = appData?.CantMSupTerrenoM2 ?? 0,
            PrecioM2TerrenoInmueble = ciPrecioTerrenom2,
            PrecioM2ConstruccionInmueble = ciPrecioTerrenoConstm2,
            PrecioM2ConstruccionInmuebleTotal = ciPrecioTerrenoConstm2Total,
        };

        // Reports the category row's land prices but the truncated suburb construction price.
        result.CategoriaComercial = new ValoresAcuerdoCategoriaComercial
        {
            PrecioM2Construccion = ValorActM2Construccion,
            PrecioM2Terreno = appDataByCategory.ValorActM2Terreno ?? 0,
            ValorTotalPropiedad = cjValorTotalPropiedad,
            ValorMinimoRecomendado = cjMv,
            ValorMaximoRecomendado = cjMx,
            ValorCasoRenta = cjValorCasoRenta,
            PrecioMinM2Terreno = appDataByCategory.PrecioMinTerreno ?? 0,
            PrecioMaxM2Terreno = appDataByCategory.PrecioMaxTerreno ?? 0,
            PrecioM2TerrenoInmueble = cjPrecioTerrenom2,
            PrecioM2ConstruccionInmueble = cjPrecioTerrenoConstm2,
            PrecioM2ConstruccionInmuebleTotal = cjPrecioTerrenoConstm2Total,
            PromedioM2Terreno = appDataByCategory.CantMSupTerrenoM2 ?? 0,
        };

        #endregion

        return result;
    }

    /// <summary>
    /// Maps four catalogue scores linearly onto the recommended range, with 20 points landing on
    /// the maximum and each point worth one sixteenth of the range. A total of 1,000,000 gives the
    /// range 900,000 to 1,100,000 and a step of 12,500, so 20 points give 1,100,000, 12 give
    /// 1,000,000 and 4 give 900,000. Scores outside 4 to 20 land outside the range.
    /// </summary>
    private async Task<decimal> ModifyValorTotalPropiedad(IRequestCommand command, decimal valorTotalPropiedad, decimal valorMinPropiedad, decimal valorMaxPropiedad)
    {
        if (!command.DetalleValorPropuesto)
        {
            return valorTotalPropiedad;
        }

        // When the flag is set, all four ids must have values; calling .Value on an empty one
        // throws InvalidOperationException.
        var edadvivienda = await catalogRepository.GetEdadVivienda(command.IdEdadVivienda!.Value);
        var tipoMantenimiento = await catalogRepository.GetMantenimiento(command.IdMantenimiento!.Value);
        var tipoAcabados = await catalogRepository.GetTipoAcabado(command.IdTipoAcabado!.Value);
        var instalacionEspecial = await catalogRepository.GetInstalacionEspecial(command.IdInstalacionEspecial!.Value);
        int puntos = edadvivienda.Valor + tipoMantenimiento.Valor + tipoAcabados.Valor + instalacionEspecial.Valor;
        decimal step = (valorMaxPropiedad - valorMinPropiedad) / 16;
        return valorMaxPropiedad + (step * (puntos - 20));
    }

    /// <summary>
    /// Returns a per-m² delta, not a new price: the three factors are summed and 3 subtracted, so
    /// factors of 1 give no change. For example, 1.1 + 0.9 + 0.8 - 3 = -0.2, and a price of 10,000
    /// gives -2,000; the result is 0 when DetalleValorConstruccion is off.
    /// </summary>
    private async Task<decimal> ModifyValorActM2Construccion(IRequestCommand command, decimal valorActM2Construccion)
    {
        if (!command.DetalleValorConstruccion)
        {
            return 0;
        }

        var factorTipoTecho = await catalogRepository.GetFactorTipoTecho(command.IdFactorTipoTecho!.Value);
        var factorMaterialConstruccion = await catalogRepository.GetFactorMaterialConstruccion(command.IdFactorMaterialConstruccion!.Value);
        var factorEspecial = await catalogRepository.GetFactorEspecial(command.IdFactorEspecial!.Value);

        decimal factorTotal = factorEspecial.Valor + factorMaterialConstruccion.Valor + factorTipoTecho.Valor - 3;
        // The delta is floored at -40%: a factor sum of 2.5 would give -0.5 and is raised to -0.4.
        // No upper bound is applied.
        factorTotal = factorTotal < -0.4M ? -0.4M : factorTotal;
        return valorActM2Construccion * factorTotal;
    }

    /// <summary>
    /// Scales the land price by one plus the deviations from 1 of the surface, location, topography
    /// and infrastructure factors, less 0.15 when basic services are absent. For example, 1.05,
    /// 0.95, 1.0 and 1.0 without services give -0.15, turning 1,000 into 850. When
    /// DetalleValorTerreno is off, the price is returned unchanged with no topography id.
    /// </summary>
    private async Task<(decimal PrecioM2Terreno, int? topographyFactorId)> ModifyPrecioM2Terreno(IRequestCommand command, decimal precioM2Terreno)
    {
        if (!command.DetalleValorTerreno)
        {
            return (precioM2Terreno, null);
        }

        // Topography is looked up by id together with the slope percentage; its ValorPorcentaje is
        // the factor, and its Id is returned to the caller. All four ids must be set when land
        // detail is on.
        var topografia = await catalogRepository.GetFactorTopografia(command.IdFactorTopografia!.Value, Convert.ToDecimal(command.PorcentajeInclinacion));
        var factorSuperficie = await catalogRepository.GetFactorSuperficie(command.IdFactorSuperficie!.Value);
        var factorUbicacion = await catalogRepository.GetFactorUbicacion(command.IdFactorUbicacion!.Value);
        var infraestructuraServicios = await catalogRepository.GetInfraestructuraServicios(command.IdInfraestructuraServicios!.Value);

        var factorSum = (factorSuperficie.Valor - 1) + (factorUbicacion.Valor - 1) + (topografia.ValorPorcentaje - 1);
        var infra = infraestructuraServicios.Valor - 1;
        // A null ServiciosBasicos is treated the same as false.
        var serviciosBasicosDeduction = !command.ServiciosBasicos.HasValue || !command.ServiciosBasicos.Value ? 0.15M : 0.00M;
        var adjustment = factorSum + ((infra) - (serviciosBasicosDeduction));

        // Floored at -0.4, so the land price falls by at most 40%: -0.55 becomes -0.4 and 1,000
        // becomes 600. Increases are not capped.
        adjustment = adjustment < -0.4M ? -0.4M : adjustment;
        precioM2Terreno *= (1 + adjustment);

        return (precioM2Terreno, topografia.Id);
    }
    #endregion
}
