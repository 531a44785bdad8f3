/*
 * Turns on attribute routing only, so routes come solely from attributes such as the controller's
 * Route("").
 */
using System.Web;
using System.Web.Http;

namespace RequestGetException
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API routes
            config.MapHttpAttributeRoutes();
        }
    }
}
