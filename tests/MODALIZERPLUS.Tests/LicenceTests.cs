/*
 * Starts a local licence service under mono on the port of the client's configured URL. It then
 * calls each activation web method and checks that none succeeds and that a License object stays
 * unactivated. StartStandIn is internal so the trial page tests can start the same service, and
 * Dispose ends the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DICOMCommon;
using DICOMIZER.ActivationWS;
using QuanoLia;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>The activation client against the stand-in licence service (stubs/LicenseServiceStandIn).</summary>
    [Collection("GlobalObjects.specialPaths")]
    public class LicenceTests : IDisposable
    {
        Process standIn;

        public void Dispose()
        {
            // Killing a process that has already exited would throw, hence the check. Waiting lets
            // the process end before another test starts one on the same port.
            if (standIn != null && !standIn.HasExited) { standIn.Kill(); standIn.WaitForExit(); }
        }

        /// <summary>Starts the stand-in on the port of the address the client takes from the settings.</summary>
        internal ActivationWS StartStandIn()
        {
            GlobalObjects.specialPaths = new SpecialPaths("DALVONEX", "MODALIZER_PLUS_v7", "MODALIZERPLUS_TESTS");
            ActivationWS ws = new ActivationWS();
            Uri url = new Uri(ws.Url);
            // Only the loopback address is accepted, so the test never talks to a remote service.
            Assert.Equal("127.0.0.1", url.Host);
            string exe = Path.Combine(Path.GetDirectoryName(typeof(LicenceTests).Assembly.Location), "LicenseServiceStandIn.exe");
            standIn = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + url.Port) { UseShellExecute = false, RedirectStandardOutput = true });
            // ReadLine blocks until the service prints its first line, so no request is sent
            // before it is listening. A process that ends first yields null and fails the check.
            Assert.StartsWith("listening", standIn.StandardOutput.ReadLine());
            return ws;
        }

        [Fact]
        public void TheStandInRefusesEveryRequestAndTheLicenceStaysUnset()
        {
            ActivationWS ws = StartStandIn();
            License license = new License();
            ws.test();
            ActivationResponse evaluation = ws.Evaluate(new EvaluationRequest { ProductCode = Product.DICOMIZER, Email = "tester@example.org", Name = "Tester" });
            Assert.NotEqual(ActivationResultCode.Success, evaluation.Status);
            ActivationResponse activation = ws.Activate(new ActivationRequest { ProductCode = Product.DICOMIZER, PurchaseInfo = new PurchaseInfo { CustomerEmail = "tester@example.org", SerialNumber = "1" } });
            Assert.NotEqual(ActivationResultCode.Success, activation.Status);
            Assert.Null(activation.ActivationCode);
            Assert.Equal(SUBSCR_STATUS.UNRECOGNIZED, ws.CheckSubscription("1", "tester@example.org").status);

            // No evaluation key was sent, so a key the user makes up is all there is to enter.
            Assert.StartsWith("Refused", ws.ActivateEvaluationLicense("0123456789ABCDEF"));
            // The License object itself rejects the made-up key as an invalid serial and keeps no
            // activation code.
            Assert.Equal(ACTIVATION_ERROR_CODES.INVALID_SERIAL, license.Activate("0123456789ABCDEF"));
            Assert.False(license.Check());
            Assert.True(string.IsNullOrEmpty(license.ActivationCode));
        }
    }
}
