// Stand-in for the NemID client library: only the members src/File.cs calls. No NemID service is
// reached; the frame is stubs/frame.html, and its answer comes back as plain JSON.
namespace SPS.Client.Frame.NemId {
    using System;
    using System.Security.Cryptography;
    using System.Web;

    public class NemIDFrameBuilder {
        readonly string flow;
        protected string Data;

        public NemIDFrameBuilder() : this("LOGIN") {
        }

        protected NemIDFrameBuilder(string flow) {
            this.flow = flow;
        }

        public string FrameUrl {
            get {
                return VirtualPathUtility.ToAbsolute("~/stubs/frame.html") + "?flow=" + flow
                    + (Data == null ? "" : "&data=" + HttpUtility.UrlEncode(Data));
            }
        }

        // Posts what the frame answers as the form field "response" to responseUrl.
        public string GetScript(string responseUrl) {
            return "window.addEventListener('message', function (e) {"
                + " var f = document.createElement('form'), i = document.createElement('input');"
                + " f.method = 'post'; f.action = " + HttpUtility.JavaScriptStringEncode(responseUrl, true) + ";"
                + " i.type = 'hidden'; i.name = 'response'; i.value = e.data;"
                + " f.appendChild(i); document.body.appendChild(f); f.submit(); });";
        }
    }

    public class NemIDSignFrameBuilder : NemIDFrameBuilder {
        public NemIDSignFrameBuilder() : base("SIGN") {
        }

        protected NemIDSignFrameBuilder(string flow) : base(flow) {
        }

        public NemIDSignFrameBuilder SignText(string text) {
            Data = text;
            return this;
        }

        public NemIDSignFrameBuilder SignPdf(byte[] pdf) {
            using (var sha = SHA256.Create()) {
                Data = BitConverter.ToString(sha.ComputeHash(pdf)).Replace("-", "").ToLowerInvariant();
            }
            return this;
        }
    }

    public class KeyFileFrameBuilder : NemIDFrameBuilder {
        public KeyFileFrameBuilder() : base("KEYFILE_LOGIN") {
        }
    }

    public class KeyFileSignFrameBuilder : NemIDSignFrameBuilder {
        public KeyFileSignFrameBuilder() : base("KEYFILE_SIGN") {
        }
    }
}
namespace SPS.Client.Validation.NemID {
    using System.Web;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using SPS.Client.Api.Exceptions;
    using SPS.Core.Api.Frame.NemID;

    public class NemIDFlowValidator {
        /// <summary>
        /// Takes the posted "response" field as plain JSON and checks only that it parses, carries
        /// no FlowErrorCode and names a subject serial number; the NemID client library instead
        /// validates a signed response and the certificate behind it, with no such check in this
        /// stub.
        /// </summary>
        public NemIDFlowResult ValidateFromCtx(HttpContext ctx) {
            var response = (ctx ?? HttpContext.Current).Request.Form["response"];
            JObject answer;
            NemIDFlowResult result;
            try {
                answer = JObject.Parse(response ?? "");
                result = answer.ToObject<NemIDFlowResult>();
            } catch (JsonException) {
                throw new ValidationException("The response is missing or is not JSON", "INVALID_RESPONSE");
            }
            if (answer["FlowErrorCode"] != null) {
                throw new ValidationException("The flow ended with an error", "FLOW_ERROR",
                    (string)answer["UserMessage"], (string)answer["FlowErrorCode"]);
            }
            if (string.IsNullOrEmpty(result.AuthenticationInfo?.SubjectSerialNumber)) {
                throw new ValidationException("The response names no subject serial number", "INVALID_RESPONSE");
            }
            return result;
        }
    }
}
namespace SPS.Core.Api.Frame.NemID {
    public class NemIDFlowResult {
        public string Flow { get; set; }
        public string SignedData { get; set; }
        public AuthenticationInfo AuthenticationInfo { get; set; }
    }

    public class AuthenticationInfo {
        public string SubjectSerialNumber { get; set; }
    }
}
namespace SPS.Client.Api.Exceptions {
    using System;

    public class ValidationException : Exception {
        public ValidationException(string errorMessage, string status, string userMessage = null, string flowErrorCode = null)
            : base(errorMessage) {
            ErrorMessage = errorMessage;
            Status = status;
            UserMessage = userMessage;
            FlowErrorCode = flowErrorCode;
        }

        public string ErrorMessage { get; }
        public string Status { get; }
        public string UserMessage { get; }
        public string FlowErrorCode { get; }
    }
}
