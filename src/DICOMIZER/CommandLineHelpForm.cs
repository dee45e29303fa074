/*
 * Shows a fixed, read-only text of the accepted command-line forms in a dialog that OK closes.
 */
using System;
using System.Windows.Forms;

namespace DICOMIZER
{
    /// <summary>
    /// Shown for -h or -help: lists the command-line forms that Program accepts.
    /// </summary>
    public partial class CommandLineHelpForm : Form
    {
        public CommandLineHelpForm()
        {
            InitializeComponent();
            // Lines are joined with CRLF because a multiline TextBox breaks lines only on CRLF.
            txtHelp.Text =
                "MODALIZERPLUS [-h | -help]\r\n" +
                "    Shows this help.\r\n\r\n" +
                "MODALIZERPLUS [-u | -uninstall]\r\n" +
                "    Asks whether to keep or delete the archive, the database and the stored files.\r\n\r\n" +
                "MODALIZERPLUS <file or folder> [<file or folder> ...]\r\n" +
                "    Opens the files, folders or DICOMDIR in the viewer.\r\n\r\n" +
                "MODALIZERPLUS [-O <folder>] [-Q <name>=<value> ...]\r\n" +
                "    -O <folder>  Snapshot mode: the viewer saves snapshots (DICOM and PNG) into the folder, which must exist.\r\n" +
                "    -Q           Opens Query/Retrieve at start with the query fields that follow:\r\n" +
                "                 PatientName, PatientID, PatientBirthDate, PatientSex, AccessionNumber, StudyDate, ModalitiesInStudy\r\n" +
                "                 (names are not case sensitive). Example: -Q PatientID=12 StudyDate=20240101\r\n";
            // Puts the caret at the start with nothing selected, so the text is not shown
            // highlighted when the box gets focus.
            txtHelp.Select(0, 0);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
