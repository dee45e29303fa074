/*
 * Builds one selectable tile for a series, sequence or image object. The constructor shows a first
 * image, taken from a given list or from the object's own images, wires image and text clicks to
 * OnObjectSelected, and fills the Send to menu with the servers. Selection builds a ViewerInfo
 * from the object's study data, notifies the ViewerHandler observers and marks the tile. Sending
 * reads the object's file paths on the UI thread and pushes them to the chosen server on a
 * background thread, reporting through the three send handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DICOMCommon;
using DICOMViewerDAL;

namespace DICOMViewControlLibrary
{
    /// <summary>
    /// One tile of a thumbnails view: the first image of its object, the object's text and the
    /// edited mark. Selecting it raises SelectSeries (for a series) or SelectChild through the
    /// viewer handler; its menu sends the object's files to a PACS.
    /// </summary>
    public class DICOMThumbnail : UserControl
    {
        private ScaledImage imgThumb;
        private Label lblText;
        private Label lblEdited;
        private ContextMenuStrip cmThumb;
        internal ToolStripMenuItem sendToPACSToolStripMenuItem;

        /// <summary>
        /// The object behind the tile; its type decides which viewer action a selection raises.
        /// </summary>
        private IThumbnail _ObjectInfo;
        private ViewerHandler _ViewerHandler;
        private string _LocalAE;
        private List<ServerInfo> _Servers;
        private int _TimeOut;
        private string _PathToLogs;
        private DicomSecurity _DicomSecurity;
        private bool _IsSelected = false;
        /// <summary>
        /// Stays false until an image is drawn, either from the constructor's list or by
        /// SetThumbnailImage, so the owner can tell which tiles still need a picture.
        /// </summary>
        private bool _ImageLoaded = false;

        public OnFileSentEventHandler OnFileSent { get; set; }
        public OnStartFileSentHandler OnStartFileSent { get; set; }
        public OnCloseFileSentHandler OnCloseFileSent { get; set; }
        public DisplayChildren dDisplayChildren = null;

        public IThumbnail ObjectInfo
        {
            get { return _ObjectInfo; }
        }

        public bool IsSelected
        {
            get { return _IsSelected; }
        }

        /// <summary>
        /// Shows the first image of the given list on the tile.
        /// </summary>
        public DICOMThumbnail(List<ImageFile> images, IThumbnail obj, ViewerHandler handler, string localAE, List<ServerInfo> servers, int timeOut, string pathToLogs, DicomSecurity dicomSecurity)
            : this(obj, handler, localAE, servers, timeOut, pathToLogs, dicomSecurity, images)
        {
        }

        /// <summary>
        /// Shows the first image of the object on the tile.
        /// </summary>
        public DICOMThumbnail(IThumbnail obj, ViewerHandler handler, string localAE, List<ServerInfo> servers, int timeOut, string pathToLogs, DicomSecurity dicomSecurity)
            : this(obj, handler, localAE, servers, timeOut, pathToLogs, dicomSecurity, null)
        {
        }

        /// <summary>
        /// Both public constructors end here. A null server list becomes an empty one, so the menu
        /// code always gets a list.
        /// </summary>
        private DICOMThumbnail(IThumbnail obj, ViewerHandler handler, string localAE, List<ServerInfo> servers, int timeOut, string pathToLogs, DicomSecurity dicomSecurity, List<ImageFile> images)
        {
            InitializeComponent();
            _ObjectInfo = obj;
            _ViewerHandler = handler;
            _LocalAE = localAE;
            _Servers = servers ?? new List<ServerInfo>();
            _TimeOut = timeOut;
            _PathToLogs = pathToLogs;
            _DicomSecurity = dicomSecurity;
            lblText.Text = obj.GetDisplayText();
            CommonGUIFunctions.AddServersToContextMenu(sendToPACSToolStripMenuItem, _Servers, sendToPACSToolStripMenuItem_Click);
            imgThumb.OnImageClick = (s, e) => OnObjectSelected(false);
            lblText.Click += (s, e) => OnObjectSelected(false);
            // A list passed in takes precedence over the object's images. When both are null or
            // empty, the tile stays blank and _ImageLoaded stays false.
            List<ImageFile> list = images ?? obj.GetImages();
            if (list != null && list.Count > 0)
            {
                // The image's representative frame is shown when it has one; otherwise frame 0 is
                // shown.
                imgThumb.ViewDICOMFile(list[0], list[0].RepresentativeFrameNumber ?? 0, true);
                _ImageLoaded = true;
            }
        }

        public bool IsThumbnailImageLoaded()
        {
            return _ImageLoaded;
        }

        public void SetThumbnailImage(Bitmap bit)
        {
            imgThumb.SetImage(bit);
            _ImageLoaded = true;
        }

        /// <summary>
        /// Tells the observers that this object was selected; the thumbnails views show its
        /// children or its images.
        /// </summary>
        public void OnObjectSelected(bool FirstInSet)
        {
            GenericDICOM info = _ObjectInfo.GetMyInfo();
            ViewerInfo vi = new ViewerInfo();
            vi.PatientID = info.StudyInfo.PatientInfo.PatientID;
            vi.StudyInstanceUID = info.StudyInfo.StudyInstanceUID;
            vi.AdditionalInfo = _ObjectInfo;
            // A series is announced as SelectSeries with its SeriesInstanceUID. Every other object
            // goes out as SelectChild, carrying a SOP Instance UID only for an image thumbnail and
            // a set sequence flag only for a sequence.
            if (_ObjectInfo is Series)
            {
                vi.SeriesInstanceUID = (_ObjectInfo as Series).SeriesInstanceUID;
                _ViewerHandler.NotifyObservers(vi, ViewerAction.SelectSeries);
            }
            else
            {
                if (_ObjectInfo is ImageThumbnail) vi.SOPInstanceUID = (_ObjectInfo as ImageThumbnail).SOPInstanceUID;
                vi.IsSequence = _ObjectInfo is Sequence;
                _ViewerHandler.NotifyObservers(vi, ViewerAction.SelectChild);
            }
            // Only this tile is marked; other tiles keep their colour until ResetBackground is
            // called on them.
            SetSelectedBackground();
        }

        public void ResetBackground()
        {
            _IsSelected = false;
            // Same colour as the designer default, so a reset tile looks like a newly built one.
            BackColor = Color.FromArgb(64, 74, 81);
        }

        public void SetSelectedBackground()
        {
            _IsSelected = true;
            BackColor = Color.FromArgb(163, 187, 101);
        }

        public void ToggleEditedIcon(bool Edited)
        {
            lblEdited.Visible = Edited;
        }

        /// <summary>
        /// Sends every file of the object to the server of the clicked item, off the UI thread.
        /// </summary>
        private void sendToPACSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each server item carries its ServerInfo in Tag; an item without one does nothing.
            ServerInfo srv = (sender as ToolStripMenuItem).Tag as ServerInfo;
            if (srv == null) return;
            // Paths are collected before the thread starts, so the worker does not read the
            // object.
            string[] files = _ObjectInfo.GetImages().Select(i => i.FilePath).ToArray();
            OnStartFileSent?.Invoke(files.Length);
            Thread th = new Thread(() =>
            {
                bool succ = false;
                string err = "";
                // Any exception leaves succ false and puts its message in err. OnCloseFileSent is
                // invoked whether or not the send threw, and it runs on this worker thread, so a
                // handler that updates controls has to marshal to the UI thread.
                try { succ = PACSInteraction.SendToPACS(files, _LocalAE, srv.TargetAE, srv.TargetHostName, srv.TargetPort, _TimeOut, srv.UseTLS, _DicomSecurity, _PathToLogs, OnFileSent); }
                catch (Exception ex) { err = ex.Message; }
                OnCloseFileSent?.Invoke(succ, err);
            });
            // A background thread does not keep the process alive if the application closes
            // mid-send.
            th.IsBackground = true;
            th.Start();
        }

        private void InitializeComponent()
        {
            this.imgThumb = new DICOMViewControlLibrary.ScaledImage();
            this.lblText = new System.Windows.Forms.Label();
            this.lblEdited = new System.Windows.Forms.Label();
            this.cmThumb = new System.Windows.Forms.ContextMenuStrip();
            this.sendToPACSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // imgThumb
            // 
            this.imgThumb.Location = new System.Drawing.Point(4, 4);
            this.imgThumb.Name = "imgThumb";
            this.imgThumb.Size = new System.Drawing.Size(120, 120);
            // 
            // lblText
            // 
            this.lblText.ForeColor = System.Drawing.Color.White;
            this.lblText.Location = new System.Drawing.Point(4, 124);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(120, 18);
            // 
            // lblEdited
            // 
            this.lblEdited.BackColor = System.Drawing.Color.Orange;
            this.lblEdited.Location = new System.Drawing.Point(108, 6);
            this.lblEdited.Name = "lblEdited";
            this.lblEdited.Size = new System.Drawing.Size(14, 14);
            this.lblEdited.Text = "E";
            this.lblEdited.Visible = false;
            // 
            // cmThumb
            // 
            this.cmThumb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.sendToPACSToolStripMenuItem });
            this.cmThumb.Name = "cmThumb";
            // 
            // sendToPACSToolStripMenuItem
            // 
            this.sendToPACSToolStripMenuItem.Name = "sendToPACSToolStripMenuItem";
            this.sendToPACSToolStripMenuItem.Text = "Send to";
            // 
            // DICOMThumbnail
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(74)))), ((int)(((byte)(81)))));
            this.ContextMenuStrip = this.cmThumb;
            this.Controls.Add(this.lblEdited);
            this.Controls.Add(this.imgThumb);
            this.Controls.Add(this.lblText);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.Name = "DICOMThumbnail";
            this.Size = new System.Drawing.Size(128, 142);
            this.ResumeLayout(false);
        }
    }
}
