/*
 * Fills a borderless dialog with one worklist entry: the constructor writes one two-cell row per
 * field into the list, in the fixed order below, and puts the patient name in the caption bar. The
 * OK and Cancel results come from the dialog results set on the two buttons.
 */
using System;
using System.Windows.Forms;
using DICOMCommon;

namespace DICOMIZER
{
    /// <summary>
    /// Shows every field of the chosen worklist entry before the procedure starts (the two-step
    /// worklist). Continue returns OK; Cancel or closing returns Cancel and the caller stays on the
    /// worklist.
    /// </summary>
    public partial class ShowFullInfoForm : Form
    {
        public ShowFullInfoForm(MWQueryEntry QE)
        {
            // Creates lvInfo and lblCaption, so it must run before any line below touches them.
            InitializeComponent();
            // Replaces the designer's default caption text with the patient name.
            lblCaption.Text = QE.PatientName;
            AddField("Patient Name", QE.PatientName);
            AddField("Last Name", QE.LastName);
            AddField("First Name", QE.FirstName);
            AddField("Patient ID", QE.PatientID);
            AddField("Patient Birth Date", QE.PatientBirthDate);
            AddField("Patient Sex", QE.PatientSex);
            AddField("Patient Location", QE.PatientLocation);
            AddField("Accession Number", QE.AccessionNumber);
            AddField("Referring Physician Name", QE.ReferringPhysiciansName);
            AddField("Study Instance UID", QE.StudyUID);
            AddField("Requested Procedure ID", QE.RequestedProcedureID);
            AddField("Requested Procedure Description", QE.RequestedProcedureDescription);
            AddField("Scheduled Procedure Step ID", QE.ScheduledProcedureStepID);
            AddField("Scheduled Procedure Step Description", QE.ScheduledProcedureStepDescription);
            AddField("Station Name", QE.StationName);
            AddField("Modality", QE.Modality);
            AddField("Procedure Start Date", QE.ProcedureStartDate);
            AddField("Procedure Start Time", QE.ProcedureStartTime);
        }

        private void AddField(string Name, string Value)
        {
            // The first string lands in the Field column and the second in the Value column. A
            // null value becomes an empty cell, so every row still has a Value cell.
            lvInfo.Items.Add(new ListViewItem(new string[] { Name, Value ?? "" }));
        }
    }
}
