using System.Collections.Generic;
using System.Web;
using System.Web.Http;

namespace TALVITIX
{
    /// <summary>
    /// Registers the Web API routes and formatters; called once at startup through
    /// GlobalConfiguration.Configure.
    /// </summary>
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Eliminar el formateador XML si es que no se necesita
            config.Formatters.Remove(config.Formatters.XmlFormatter);

            // Configurar rutas de atributos Web API
            config.MapHttpAttributeRoutes();

            // Convention route used by controllers without attribute routes; attribute routes are
            // mapped first so they take precedence.
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
