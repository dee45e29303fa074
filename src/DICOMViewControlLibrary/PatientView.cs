/*
 * Lists the opened patients as top-level tree nodes keyed by ID and name, each holding study nodes
 * keyed by StudyInstanceUID and tagged with their Study, while _Studies keeps the same studies as
 * a flat list. Viewer notifications routed in AttachObserverHandlers add studies through
 * DoUiStuff. Picking a study node notifies the file collection's observers with SelectStudy and
 * passes the study to dDisplayStudySeries. SelectPatientAndStudyRowsInTree and RemoveStudy change
 * the tree from outside, and HasMeasurements calls dRefreshMeasurements on a study before reading
 * its measurements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DICOMViewerDAL;

namespace DICOMViewControlLibrary
{
    /// <summary>
    /// The tree of the opened patients and their studies. The first file of a load adds and
    /// selects its study; files of other studies add them unselected. Selecting a study shows its
    /// series through dDisplayStudySeries.
    /// </summary>
    public class PatientView : ThumbnailsView
    {
        private TreeView tvPatients;
        /// <summary>
        /// Holds one entry per study node, in the order they were added. AddStudy skips a study
        /// that is already under its patient, and RemoveStudy drops every entry with the matching
        /// UID.
        /// </summary>
        private List<Study> _Studies = new List<Study>();

        /// <summary>
        /// Both delegates are called with ?., so leaving them null just skips the call.
        /// </summary>
        public DisplayStudySeries dDisplayStudySeries = null;
        public RefreshMeasurements dRefreshMeasurements = null;

        public PatientView()
        {
            InitializeView();
        }

        /// <summary>
        /// True when a study that is open has measurements, after they were refreshed from the
        /// views.
        /// </summary>
        public bool HasMeasurements
        {
            get
            {
                // Studies are refreshed one at a time, and the loop stops at the first study that
                // has a measurement, so later studies are not refreshed. With no open studies the
                // result is false.
                foreach (Study st in _Studies)
                {
                    dRefreshMeasurements?.Invoke(st);
                    if (st.Measurements.Count > 0) return true;
                }
                return false;
            }
        }

        protected override void AttachObserverHandlers()
        {
            _ViewerInteractions.AddFirstImageHandler = new AddFirstImage(AddFirstImageFromViewerInfo);
            _ViewerInteractions.AddInactiveFileHandler = new AddInactiveFile(AddInactiveFileFromViewerInfo);
        }

        private void AddFirstImageFromViewerInfo(ViewerInfo info)
        {
            DoUiStuff(() =>
            {
                // AddStudy reads st.PatientInfo, so AdditionalInfo must hold a Study.
                Study st = info.AdditionalInfo as Study;
                TreeNode node = AddStudy(st);
                // A change of selection raises AfterSelect, which shows the study's series.
                tvPatients.SelectedNode = node;
            });
        }

        private void AddInactiveFileFromViewerInfo(ViewerInfo info)
        {
            // Nothing is selected here, so no series is shown for these studies.
            DoUiStuff(() => AddStudy(info.AdditionalInfo as Study));
        }

        /// <summary>
        /// Adds the study under its patient once and returns its node.
        /// </summary>
        private TreeNode AddStudy(Study st)
        {
            // Patients are told apart by ID and name together. For example, ID "42" with name "X"
            // gives the key "42|X", and the same ID with another name makes a second patient node.
            string patKey = st.PatientInfo.PatientID + "|" + st.PatientInfo.PatientName;
            TreeNode patNode = tvPatients.Nodes[patKey];
            if (patNode == null)
            {
                patNode = tvPatients.Nodes.Add(patKey, st.PatientInfo.GetDisplayText());
            }
            // The string indexer returns null when no node has that key. A study that is already
            // present therefore keeps its node and is not listed twice.
            TreeNode stNode = patNode.Nodes[st.StudyInstanceUID];
            if (stNode == null)
            {
                stNode = patNode.Nodes.Add(st.StudyInstanceUID, st.GetDisplayText());
                stNode.Tag = st;
                _Studies.Add(st);
                patNode.Expand();
            }
            return stNode;
        }

        private void tvPatients_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Patient nodes have no Tag, so selecting one does nothing.
            Study st = e.Node.Tag as Study;
            if (st != null)
            {
                if (_fColl != null)
                {
                    ViewerInfo vi = new ViewerInfo();
                    vi.PatientID = st.PatientInfo.PatientID;
                    vi.StudyInstanceUID = st.StudyInstanceUID;
                    vi.AdditionalInfo = st;
                    _fColl.ViewerInteractionsHandler.NotifyObservers(vi, ViewerAction.SelectStudy);
                }
                dDisplayStudySeries?.Invoke(st, _PathToLogs, true);
            }
        }

        public string GetCurrentPatient()
        {
            TreeNode node = tvPatients.SelectedNode;
            if (node == null) return "";
            // The tree has two levels, so a study node yields its patient's text and a patient
            // node yields its own text. With no selection the result is an empty string.
            return (node.Parent ?? node).Text;
        }

        public Study[] GetOpenStudies()
        {
            return _Studies.ToArray();
        }

        /// <summary>
        /// Marks the study's row as selected without showing its series again.
        /// </summary>
        public void SelectPatientAndStudyRowsInTree(Study st)
        {
            foreach (TreeNode patNode in tvPatients.Nodes)
            {
                TreeNode stNode = patNode.Nodes[st.StudyInstanceUID];
                if (stNode != null)
                {
                    // The handler is detached during the selection, so this change sends no
                    // SelectStudy notification and does not call dDisplayStudySeries. Only the
                    // first patient holding the UID is used, and a study that is not in the tree
                    // changes nothing.
                    tvPatients.AfterSelect -= tvPatients_AfterSelect;
                    tvPatients.SelectedNode = stNode;
                    tvPatients.AfterSelect += tvPatients_AfterSelect;
                    return;
                }
            }
        }

        /// <summary>
        /// Takes the study off the tree, and its patient when no study is left.
        /// </summary>
        public void RemoveStudy(Study st)
        {
            // The list entry is removed even when no tree node has the UID.
            _Studies.RemoveAll(s => s.StudyInstanceUID == st.StudyInstanceUID);
            foreach (TreeNode patNode in tvPatients.Nodes)
            {
                TreeNode stNode = patNode.Nodes[st.StudyInstanceUID];
                if (stNode != null)
                {
                    patNode.Nodes.Remove(stNode);
                    if (patNode.Nodes.Count == 0) tvPatients.Nodes.Remove(patNode);
                    return;
                }
            }
        }

        private void InitializeView()
        {
            this.tvPatients = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // tvPatients
            // 
            this.tvPatients.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(195)))), ((int)(((byte)(199)))));
            this.tvPatients.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvPatients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvPatients.HideSelection = false;
            this.tvPatients.Name = "tvPatients";
            this.tvPatients.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvPatients_AfterSelect);
            // 
            // PatientView
            // 
            this.pnlThumbs.Visible = false;
            // The base class's thumbnail panel is hidden above. Bringing the tree to the front
            // makes it dock last, so Fill gives it the remaining area.
            this.Controls.Add(this.tvPatients);
            this.tvPatients.BringToFront();
            this.Name = "PatientView";
            this.ResumeLayout(false);
        }
    }
}
