// Test-only HTTP module, compiled by tests/run.sh into the test run's copy of the web root
// and registered only in that copy's Web.config; the shipped web root has no such module.
// A POST to Login.aspx carrying the header X-Test-SignIn: 1 is let past the licence check,
// so Login's own sign-in builds the signed-in session.
using System;
using System.Web;

namespace alroRex.Tests
{
    public class TestSignInModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.PreRequestHandlerExecute += OnPreRequestHandlerExecute;
        }

        private void OnPreRequestHandlerExecute(object sender, EventArgs e)
        {
            HttpRequest request = ((HttpApplication)sender).Context.Request;
            if (request.HttpMethod == "POST" && request.Headers["X-Test-SignIn"] == "1" &&
                request.Path.EndsWith("Login.aspx", StringComparison.OrdinalIgnoreCase))
                alroRex.UXUtilities.isDateExpired = false;
        }

        public void Dispose()
        {
        }
    }
}
