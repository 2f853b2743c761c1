using System;
using System.Web;

namespace Demo {
    /// <summary>
    /// ASP.NET binds these handlers to application and session events by their names. Each handler
    /// is empty, so the application adds no behaviour at start, per request, on error or at session
    /// boundaries.
    /// </summary>
    public class Global : HttpApplication {
        protected void Application_Start(Object sender, EventArgs e) {
        }

        protected void Session_Start(Object sender, EventArgs e) {
        }

        protected void Application_BeginRequest(Object sender, EventArgs e) {
        }

        protected void Application_AuthenticateRequest(Object sender, EventArgs e) {
        }

        protected void Application_Error(Object sender, EventArgs e) {
        }

        protected void Session_End(Object sender, EventArgs e) {
        }

        protected void Application_End(Object sender, EventArgs e) {
        }
    }
}
namespace Demo {
    using System;

    public class Index : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
        }
    }
}
namespace Demo {
    using System;

    public class Main : System.Web.UI.MasterPage {
        /// <summary>
        /// The runtime binds these protected fields to the master markup's controls by ID, so a
        /// field name must match the ID in the markup.
        /// </summary>
        protected System.Web.UI.WebControls.ContentPlaceHolder Title;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceholderNoForm;

        protected void Page_Load(object sender, EventArgs e) {
        }
    }
}
namespace Demo.secure {
    using System;
    using System.Web.Security;
    using Newtonsoft.Json;
    using SPS.Core.Api.Frame.NemID;

    /// <summary>
    /// Shows the flow result that the response handler put in session. A request without that
    /// result is signed out and sent to logon.
    /// </summary>
    public class ShowResult : System.Web.UI.Page {
        protected string Result;

        protected void Page_Load(object sender, EventArgs e) {
            // The "as" cast gives null both when the key is missing and when another type is
            // stored there, so both cases take the sign-out path.
            var demoResult = Session["demoNemIdResult"] as NemIDFlowResult;
            if (demoResult == null) {
                // Clearing the forms cookie first stops a request with a cookie but no session
                // result from staying signed in.
                FormsAuthentication.SignOut();
                Response.Redirect("~/open/NemidLogon.aspx");
                return;
            }
            // Result holds HTML: indented JSON wrapped in pre tags, so its line breaks and
            // indentation show in the page.
            Result = "<pre>" + JsonConvert.SerializeObject(demoResult, Formatting.Indented) + "</pre>";
        }
    }
}
namespace Demo.open {
    using System;
    using SPS.Client.Validation.NemID;

    /// <summary>
    /// Validates the returned flow and stores the result under the session key that ShowResult
    /// reads. It then sets the forms cookie and redirects; a validation failure is shown on this
    /// page instead.
    /// </summary>
    public class HandleResponse : System.Web.UI.Page {
        protected string Result;

        protected void Page_Load(object sender, EventArgs e) {
            try {
                var validator = new NemIDFlowValidator();
                var demoResult = validator.ValidateFromCtx(null);
                // This must be stored before the redirect, because ShowResult signs the user out
                // when this key is empty.
                Session["demoNemIdResult"] = demoResult;
                // The subject serial number becomes the forms identity. Passing false makes the
                // cookie non-persistent, so it ends with the browser session.
                System.Web.Security.FormsAuthentication.SetAuthCookie(demoResult.AuthenticationInfo.SubjectSerialNumber, false);
                Response.Redirect("~/secure/ShowResult.aspx");
            } catch (SPS.Client.Api.Exceptions.ValidationException ex) {
                // The parts are joined with br tags. The user message is bracketed so that an
                // empty value still shows as [].
                Result = "Error: " + ex.ErrorMessage
                    + "<br/>Status: " + ex.Status
                    + "<br/>User message (if set in response): [" + ex.UserMessage + "]"
                    + "<br/>FlowErrorCode: " + ex.FlowErrorCode;
            }
        }
    }
}
namespace Demo.open {
    using System;
    using SPS.Client.Frame.NemId;

    public class KeyFileLogon : System.Web.UI.Page {
        /// <summary>
        /// These are protected so the page markup can read the script and frame address that
        /// Page_Load builds.
        /// </summary>
        protected string FrameScript;
        protected string FrameUrl;

        protected void Page_Load(object sender, EventArgs e) {
            var fb = new KeyFileFrameBuilder();
            // ResolveUrl turns the app-relative path into a browser path; for example, under /app
            // it gives /app/open/HandleResult.aspx.
            FrameScript = fb.GetScript(this.ResolveUrl("~/open/HandleResult.aspx"));
            FrameUrl = fb.FrameUrl;
        }
    }
}
namespace Demo.open {
    using System;
    using System.IO;
    using System.Web.Hosting;
    using System.Configuration;
    using SPS.Client.Frame.NemId;

    public class KeyFileSignPdfDemo : System.Web.UI.Page {
        protected string FrameScript;
        protected string FrameUrl;

        protected void Page_Load(object sender, EventArgs e) {
            // The testPdfPath app setting is a virtual path that is mapped to a disk file. A
            // missing file makes ReadAllBytes throw during page load.
            var pdf = File.ReadAllBytes(HostingEnvironment.MapPath(ConfigurationManager.AppSettings["testPdfPath"]));
            // SignPdf returns a builder, and FrameUrl and GetScript below are read from it.
            var fb = new KeyFileSignFrameBuilder().SignPdf(pdf);
            FrameUrl = fb.FrameUrl;
            FrameScript = fb.GetScript(this.ResolveUrl("~/open/HandleResult.aspx"));
        }
    }
}
namespace Demo.open {
    using System;
    using SPS.Client.Frame.NemId;

    public class KeyFileSignTextDemo : System.Web.UI.Page {
        protected string FrameScript;
        protected string FrameUrl;

        protected void Page_Load(object sender, EventArgs e) {
            // The \n pairs give a blank line between title and body. This is the same text that
            // SignTextDemo signs.
            const string text = "Test signature (TEXT)\n\nThis is a test signature.";
            var fb = new KeyFileSignFrameBuilder().SignText(text);
            FrameScript = fb.GetScript(this.ResolveUrl("~/open/HandleResult.aspx"));
            FrameUrl = fb.FrameUrl;
        }
    }
}
namespace Demo.open {
    using System;
    using SPS.Client.Frame.NemId;

    public class NemidLogon : System.Web.UI.Page {
        protected string FrameScript;
        protected string FrameUrl;

        protected void Page_Load(object sender, EventArgs e) {
            // This builds the logon frame, and ShowResult redirects here when no result is in
            // session.
            var fb = new NemIDFrameBuilder();
            FrameScript = fb.GetScript(this.ResolveUrl("~/open/HandleResult.aspx"));
            FrameUrl = fb.FrameUrl;
        }
    }
}
namespace Demo.open {
    using System;
    using System.IO;
    using System.Web.Hosting;
    using System.Configuration;
    using SPS.Client.Frame.NemId;

    public class SignPdfDemo : System.Web.UI.Page {
        protected string FrameScript;
        protected string FrameUrl;

        protected void Page_Load(object sender, EventArgs e) {
            var pdf = File.ReadAllBytes(HostingEnvironment.MapPath(ConfigurationManager.AppSettings["testPdfPath"]));
            // This is the same PDF flow as KeyFileSignPdfDemo, built with the other sign frame
            // builder.
            var fb = new NemIDSignFrameBuilder().SignPdf(pdf);
            FrameScript = fb.GetScript(this.ResolveUrl("~/open/HandleResult.aspx"));
            FrameUrl = fb.FrameUrl;
        }
    }
}
namespace Demo.open {
    using System;
    using SPS.Client.Frame.NemId;

    public class SignTextDemo : System.Web.UI.Page {
        protected string FrameScript;
        protected string FrameUrl;

        protected void Page_Load(object sender, EventArgs e) {
            var text = "Test signature (TEXT)\n\nThis is a test signature.";
            // SignText returns the configured builder, whose script and URL fill the page fields.
            var fb = new NemIDSignFrameBuilder().SignText(text);
            FrameScript = fb.GetScript(this.ResolveUrl("~/open/HandleResult.aspx"));
            FrameUrl = fb.FrameUrl;
        }
    }
}
