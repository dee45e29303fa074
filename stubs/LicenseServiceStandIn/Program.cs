using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;

namespace LicenseServiceStandIn
{
    /// <summary>
    /// Stands in for the activation web service (SOAP 1.1, namespace http://tempuri.org/) that the
    /// client DICOMIZER.ActivationWS.ActivationWS calls. It refuses everything: Activate and
    /// Evaluate answer NotFoundInDB, ActivateEvaluationLicense answers a refusal text, and
    /// CheckSubscription answers UNRECOGNIZED. test answers, so the client sees the service up.
    /// Usage: LicenseServiceStandIn.exe PORT [ADDRESS]   (ADDRESS defaults to 127.0.0.1)
    /// </summary>
    static class Program
    {
        const string Ns = "http://tempuri.org/";
        const string Refusal = "Refused: this licence service is a stand-in and activates nothing.";

        static int Main(string[] args)
        {
            if (args.Length < 1 || !ushort.TryParse(args[0], out ushort port))
            {
                Console.Error.WriteLine("usage: LicenseServiceStandIn PORT [ADDRESS]");
                return 2;
            }
            string address = args.Length > 1 ? args[1] : "127.0.0.1";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + address + ":" + port + "/");
            listener.Start();
            Console.WriteLine("listening on http://" + address + ":" + port + "/");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    Answer(ctx);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
            }
        }

        static void Answer(HttpListenerContext ctx)
        {
            string action = (ctx.Request.Headers["SOAPAction"] ?? "").Trim('"');
            if (action.StartsWith(Ns))
                action = action.Substring(Ns.Length);
            using (StreamReader r = new StreamReader(ctx.Request.InputStream))
                r.ReadToEnd();
            Console.WriteLine(action);

            string body;
            int status = 200;
            switch (action)
            {
                case "test":
                    body = Result(action, "stand-in");
                    break;
                case "Activate":
                case "Evaluate":
                    body = Result(action, "<Status>NotFoundInDB</Status><StatusDescription>" + SecurityElement.Escape(Refusal) + "</StatusDescription>");
                    break;
                case "ActivateEvaluationLicense":
                    body = Result(action, SecurityElement.Escape(Refusal));
                    break;
                case "CheckSubscription":
                    body = Result(action, "<status>UNRECOGNIZED</status><expiration>0001-01-01T00:00:00</expiration><lastActivity>0001-01-01T00:00:00</lastActivity><available_activations>0</available_activations>");
                    break;
                default:
                    status = 500;
                    body = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>Unknown operation '" + SecurityElement.Escape(action) + "'</faultstring></soap:Fault>";
                    break;
            }
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        /// <summary>The document/literal wrapped answer of an operation: OpResponse/OpResult.</summary>
        static string Result(string op, string content)
        {
            return "<" + op + "Response xmlns=\"" + Ns + "\"><" + op + "Result>" + content + "</" + op + "Result></" + op + "Response>";
        }
    }
}
