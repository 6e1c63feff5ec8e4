// Stand-in for the web server's integrated Windows authentication, which Mono's hosting does not do.
// An HTTP module, registered in the site's web.config, that gives each request the identity of the user
// the front web server authenticated (REMOTE_USER, e.g. from nginx basic authentication), as a Windows
// account of this machine: "MACHINE\user".
namespace Obdetec.Cubed.Web.Stubs
{
    using System;
    using System.Security.Principal;
    using System.Web;

    public class WindowsAuthenticationStandIn : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.AuthenticateRequest += delegate(object sender, EventArgs e)
            {
                HttpContext context = ((HttpApplication)sender).Context;
                string user = context.Request.ServerVariables["REMOTE_USER"];
                if (!string.IsNullOrEmpty(user))
                {
                    context.User = new GenericPrincipal(new GenericIdentity(Environment.UserDomainName + "\\" + user, "Basic"), new string[0]);
                }
            };
        }

        public void Dispose()
        {
        }
    }
}
