/*
 * Declares the delegate signatures that the view-control components use to call each other. It
 * also declares enums for button groups and message boxes, and an interface for storing and
 * reading history sets.
 */
using DICOMCommon;
using DICOMViewerDAL;
using System;
using System.Collections.Generic;

namespace DICOMViewControlLibrary
{
    public delegate void UpdateLoopMode(int LoopMode);
    /// <summary>
    /// The tag is passed twice: as an int in TagEnum and as separate group and element strings.
    /// </summary>
    public delegate void HexChanged(int TagEnum, string group, string element);
    public delegate void DeleteMeasurements(Study st);
    public delegate void AddSeriesToView(IThumbnail series);
    public delegate void OnGroupVisibilityChanged(ButtonsGroup gr, bool IsVisible);
    public delegate void UpdatePatientInfo(string PatInfo);
    public delegate void AddTag();//method for callbacks
    public delegate bool AddTagEnabled();
    public delegate void ToggleTags();
    public delegate void dAddTagEdit(TagEditRecord ter);
    /// <summary>
    /// Looks edits up by three string keys (study, series and instance) and returns an array, while
    /// dAddTagEdit hands over one record at a time.
    /// </summary>
    public delegate TagEditRecord[] dGetTagEdits(string study, string series, string instance);
    public delegate void SelectLUT(int LUTIndex);
    /// <summary>
    /// Width comes before center here, the reverse of IBaseImage.SetWindow(WC, WW), so a preset of
    /// width 400 and center 40 is passed as SelectPreset(400, 40).
    /// </summary>
    public delegate void SelectPreset(int WW, int WC); //set presets
    public delegate void DeletePreset(ContrastPresetControl fromCtrl);
    public delegate void EditPreset(ContrastPresetControl fromCtrl);
    public delegate void CheckForEditedTags();
    /// <summary>
    /// Columns come first, so a grid three wide and two high is requested as ResetSeriesLayout(3,
    /// 2).
    /// </summary>
    public delegate void ResetSeriesLayout(int Columns, int Rows);
    public delegate void ImageClick(object sender, EventArgs e);
    public delegate void ReloadStudyStructure(string studyInstanceUID, bool reloadTags);
    public delegate void RefreshMeasurements(Study st);
    /// <summary>
    /// Port is a ushort, so only values from 0 to 65535 can be passed.
    /// </summary>
    public delegate DICOMCommon.ServerInfo GetServerInfo(string AETitle, string Host, ushort Port);
    public delegate void DisplayStudySeries(Study st, string pPathToLogs, bool ReloadAll);
    public delegate void DisplayChildren(IThumbnail DICOMObj, bool FirstInSet, string pPathToLogs, bool ReloadAll);
    public delegate void CloseCurrentStudy(string PatId, string StUID, bool CloseInPanels);
    public delegate void RemoveMeasurementsFromMemory(Study st);
    public delegate void RefreshMainContainer(bool SetAlways);
    public delegate void ScrollImageThumbnail(bool NextImage);
    public delegate void ExportStudy(string StudyFolder);
    /// <summary>
    /// The default belongs to the delegate type, so invoking it with no argument passes true for
    /// ResetFrame.
    /// </summary>
    public delegate void OnCinePause(bool ResetFrame = true);
    public delegate void OnCineStop();
    public delegate void OpenItemHandler(string[] paths, bool FromLA, DICOMCommon.ServerInfo serv);
    /// <summary>
    /// Unlike its neighbours this delegate is internal, so only code in this assembly can name it;
    /// targetStudy may be omitted and is then null.
    /// </summary>
    internal delegate void dAttachNonDICOM(AttachNonDICOMType actionType, Study targetStudy = null);
    public delegate void dHandleAttachToStudy(string[] files, AttachNonDICOMType actionType, Dictionary<string, List<Measurement>> measurements, Study targetStudy = null);

    public enum ButtonsGroup
    {
        All, Open, Image, Zoom, Tools, Navigation
    }

    public interface IHistoryInterface
    {
        int AddSet(HistorySet set);
        void AddItems(List<HistoryItem> opened);
        List<HistorySet> GetSets(HistoryPeriod period);
        ArchiveItem FindStudy(string StudyUID);
        HistorySet GetTodaySetByID(int SetId);
    }

    public enum MessageButtons
    {
        OK, YesNo, YesNoCancel
    }

    public enum MessageAction
    {
        None, Yes, No, Cancel
    }

    public enum MessageType
    {
        Success, Warning, Error
    }
}
