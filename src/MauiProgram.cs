/*
 * Builds the MAUI app: sets App as the root, registers two bundled fonts under short aliases, and
 * registers the list-point services for dependency injection.
 */
using Microsoft.Extensions.Logging;
using Einkaufsliste.Interfaces;
using Einkaufsliste.Services;

namespace Einkaufsliste
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder();
            builder
                .UseMauiApp<App>()
                .ConfigureFonts(fonts =>
                {
                    fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                    fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
                });

            // As a singleton, every consumer shares one Items collection, and the container
            // supplies its XML service through the constructor.
            builder.Services.AddSingleton<IListPointService, ListPointService>();
            builder.Services.AddSingleton<IListPointXmlService, ListPointXmlService>();
            
            return builder.Build();
        }
    }
}
