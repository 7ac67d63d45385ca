using System.Web;
using System.Web.Http;

namespace TALVITIX
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        /// <summary>
        /// Runs once per application domain start, before any request is served.
        /// </summary>
        protected void Application_Start()
        {
            // Esto está en el método de inicialización
            GlobalConfiguration.Configure(WebApiConfig.Register);
        }
    }

}
