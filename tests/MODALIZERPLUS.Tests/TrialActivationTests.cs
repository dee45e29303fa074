/*
 * Drives the evaluation, trial activation and registration pages against the local licence service
 * that LicenceTests starts. It types into named controls and calls Next as a button would.
 * Answering collects and closes every message a page shows. The tests check the message text and
 * that neither the License object nor GlobalObjects.HasLicense ends up set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DICOMIZER;
using QuanoLia;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>The trial pages, EvaluationForm and TrialActivation, against the stand-in licence service.</summary>
    [Collection("GlobalObjects.specialPaths")]
    public class TrialActivationTests
    {
        /// <summary>Runs a page action and closes each MessageForm it shows, returning their texts.</summary>
        static List<string> Answering(Action action)
        {
            List<string> shown = new List<string>();
            // A Windows Forms timer ticks on the message loop, so it closes forms only while the
            // action is pumping messages, as a modally shown form does. Disposing the timer stops
            // the ticks once the action returns.
            using (Timer closer = new Timer { Interval = 100 })
            {
                closer.Tick += (s, e) =>
                {
                    // The list is copied because closing a form removes it from
                    // Application.OpenForms during the loop.
                    foreach (MessageForm mf in Application.OpenForms.OfType<MessageForm>().ToList())
                    {
                        shown.Add(mf.Controls.Find("lblMessage", true)[0].Text);
                        mf.Close();
                    }
                };
                closer.Start();
                action();
            }
            return shown;
        }

        static void Type(Form page, string box, string text) => page.Controls.Find(box, true)[0].Text = text;

        [Fact]
        public void TheStandInRefusesTheTrialAndTheLicenceStaysUnset()
        {
            // The instance only starts the service, and its Dispose at the end of the block kills
            // the service process.
            using (LicenceTests service = new LicenceTests())
            {
                service.StartStandIn();
                License license = new License();

                EvaluationForm evaluation = new EvaluationForm(license, null);
                Type(evaluation, "txtName", "Tester");
                Type(evaluation, "txtEMail", "tester@example.org");
                List<string> shown = Answering(evaluation.Next);
                Assert.StartsWith("Activation error", Assert.Single(shown));
                Assert.Contains("Refused", shown[0]);

                TrialActivation activation = new TrialActivation(license, null, false);
                Type(activation, "richTextActivationKey", "0123456789ABCDEF");
                Assert.Contains("Invalid e-mail address or evaluation code", Assert.Single(Answering(activation.Next)));
                Assert.False(license.Check());
                Assert.True(string.IsNullOrEmpty(license.ActivationCode));
                // A fresh License also fails Check, so nothing was stored where a new instance
                // would read it.
                Assert.False(new License().Check());
            }
        }

        [Fact]
        public void ARefusedActivationLeavesHasLicenseFalse()
        {
            using (LicenceTests service = new LicenceTests())
            {
                service.StartStandIn();
                // HasLicense is set false first, so the assertion after the page shows that Next
                // did not change it.
                DICOMCommon.GlobalObjects.HasLicense = false;
                using (Register register = new Register(new License(), false, null))
                {
                    Type(register, "txtSerial", "SN-17-0042");
                    Type(register, "txtEMail", "tester@example.org");
                    Assert.Contains("Refused", Assert.Single(Answering(register.Next)));
                }
                Assert.False(DICOMCommon.GlobalObjects.HasLicense);
                Assert.False(new License().Check());
            }
        }
    }
}
