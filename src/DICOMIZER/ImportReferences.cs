/*
 * Shared enums, delegates and the wizard-page contract used across the UI and the file-retention
 * settings.
 */
using DICOMCommon;
using rzdcxLib;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace DICOMIZER
{
    public enum MessageType { Success, Warning, Error, Information }
    public enum MessageAction { None, Yes, No, Cancel }
    public enum MessageButtons { OK, YesNo, YesNoCancel, None, OKCancel }
    public enum TemplateTypes { Common, Image, PDF, Video, SR }
    public enum StudyStatus { New, Stored_Remotely, Committed, Retrieved, Stored_Locally }

    /// <summary>
    /// Values are explicit, so Init is 3 even though it is declared last.
    /// </summary>
    public enum PlayState
    {
        Stopped = 0,
        Paused = 1,
        Running = 2,
        Init = 3,
    }

    public enum DeleteAfterMode
    {
        Immediately,
        OneDay,
        OneWeek,
        OneMonth,
        Never
    }

    public enum DeleteIfMode
    {
        Commited,
        Stored,
        Always
    }

    /// <summary>
    /// The order is the reverse of DeleteAfterMode: Never is 0 here but 4 there, so an int cast
    /// between the two enums flips the meaning.
    /// </summary>
    public enum DeleteAfterModes
    {
        Never = 0,
        OneDay,
        OneWeek,
        OneMonth,
        Immediately
    }

    /// <summary>
    /// Values skip 2, so Always is 3 here while DeleteIfMode.Always is 2.
    /// </summary>
    public enum DeleteIfModes
    {
        CommittedSuccessfully = 0,
        StoredSuccessfully = 1,
        Always = 3
    }

    // Event handling functions
    public delegate void btnExecuteClick(object sender, EventArgs e);
    public delegate void comboBoxFormat(object sender, ListControlConvertEventArgs e);

    public delegate void DisplayFile(FileThumbnailControl fromControl);
    public delegate void DeleteFileFromList(FileThumbnailControl fromControl);
    public delegate void EditComment(FileThumbnailControl fromControl);
    public delegate void ResetEchoButton();

    /// <summary>
    /// GetMainCaption returns the caption and can change the caller's ShowCancel flag through its
    /// ref parameter.
    /// </summary>
    public interface IWizardForm
    {
        void Next();
        void Back();
        string GetMainCaption(ref bool ShowCancel);
    }
}
