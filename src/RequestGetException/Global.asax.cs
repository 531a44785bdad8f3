/*
 * At startup, applies WebApiConfig.Register so the controllers' attribute routes are mapped.
 */
using System.Web;
using System.Web.Http;

namespace RequestGetException
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            System.Web.Http.GlobalConfiguration.Configure(WebApiConfig.Register);
        }
    }
}
