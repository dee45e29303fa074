/*
 * Borderless information dialog shown while a report is edited outside the program, centred over
 * the open form named "StartForm". It closes through its OK button or through CloseMe, which may
 * be called from any thread.
 */
using System;
using System.Windows.Forms;


namespace DICOMIZER
{
    public partial class ReportEditWaitingForm : Form
    {
        ImagesForm _ImagesForm = null;        

        // popup form constructor
        public ReportEditWaitingForm(ImagesForm pImagesForm)
        {
            _ImagesForm = pImagesForm;

            InitializeComponent();

            Form aStartForm = Application.OpenForms["StartForm"];
            // Centres vertically. For example, a start form 800 high and this 250-high form give
            // an offset of (800-250)/2 = 275.
            this.Top = aStartForm.Top + ((aStartForm.Height - this.Height) / 2);
            this.Left = aStartForm.Left + ((aStartForm.Width - this.Width) / 2);
        }

        private void DoUiStuff(Action UIstuff)
        {
            try
            {
                // Calls from a worker thread are marshalled to the form's UI thread through
                // Invoke, and any exception is swallowed.
                if (this.InvokeRequired) this.Invoke(new MethodInvoker(UIstuff)); else UIstuff();
            }
            catch (Exception) { } // posibleobjected disposed                        

        }
        public void CloseMe()
        {
            DoUiStuff(() =>
            {
                this.Close();
            });
        }
        private void btnDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
