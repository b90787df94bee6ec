/*
 * Renders an embedded Razor view with a model to HTML and converts that HTML to PDF bytes with the
 * shared native converter.
 */
using DinkToPdf;
using DinkToPdf.Contracts;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;
using RazorLight;
using System.Threading.Tasks;

namespace MideLix.Web.Services
{
    public interface IPdfService
    {
        Task<byte[]> Create(string view, object model);
    }
    public class PdfService : IPdfService
    {
        // The native converter may be created only once in a process, so every call shares it.
        private static readonly SynchronizedConverter converter = new SynchronizedConverter(new PdfTools());

        /// <summary>
        /// Asyncronous function
        /// </summary>
        /// <param name="View"></param>
        /// <param name="Model"></param>
        public async Task<byte[]> Create(string view, object model)
        {
            // A new engine is built on each call, so its memory cache lasts only for that call.
            // Views are read as embedded resources of the assembly that holds Startup.
            var engine = new RazorLightEngineBuilder()
              .UseEmbeddedResourcesProject(typeof(Startup))
              .UseMemoryCachingProvider()
              .Build();

            var document = new HtmlToPdfDocument()
            {
                Objects =
                {
                    new ObjectSettings()
                    {
                        HtmlContent = await engine.CompileRenderAsync(view, model),
                        PagesCount = true
                    }
                }
            };

            // SynchronizedConverter runs conversions one at a time, so concurrent calls wait here,
            // and the conversion itself is synchronous.
            return converter.Convert(document);
        }
    }
}
