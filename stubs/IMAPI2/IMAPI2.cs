// Stand-in for the interop of Windows' disc recording API IMAPI2 (namespace IMAPI2.Interop), with the
// members that DataBurning.BurnWorker and EndOperationForm call. There is one recorder, and its
// "disc" is a folder: the setting BurnFolder (appSettings of the program's configuration), or
// "MODALIZERPLUS disc" in the temp folder when the setting is empty. Writing copies the files of the
// image into that folder, in the tree they have in the image.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace IMAPI2.Interop
{
    /// <summary>Lists the recorders of the machine by their unique ids; here only the folder recorder.</summary>
    public class MsftDiscMaster2 : IEnumerable
    {
        internal const string FolderRecorderId = "FOLDER-RECORDER";

        public bool IsSupportedEnvironment { get { return true; } }

        public IEnumerator GetEnumerator()
        {
            yield return FolderRecorderId;
        }
    }

    public interface IDiscRecorder2
    {
        string ActiveDiscRecorder { get; }
        string ProductId { get; }
        /// <summary>The drive paths of the recorder; here the folder it writes into.</summary>
        object[] VolumePathNames { get; }
        void InitializeDiscRecorder(string recorderUniqueId);
    }

    public class MsftDiscRecorder2 : IDiscRecorder2
    {
        string _id;

        public string ActiveDiscRecorder { get { return _id; } }

        public string ProductId { get { return "Folder recorder"; } }

        public object[] VolumePathNames { get { return new object[] { Folder }; } }

        public void InitializeDiscRecorder(string recorderUniqueId)
        {
            if (recorderUniqueId != MsftDiscMaster2.FolderRecorderId)
                throw new ArgumentException("Unknown recorder " + recorderUniqueId);
            _id = recorderUniqueId;
        }

        internal static string Folder
        {
            get
            {
                string folder = ConfigurationManager.AppSettings["BurnFolder"];
                return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "MODALIZERPLUS disc") : folder;
            }
        }
    }

    /// <summary>A directory of the image being built.</summary>
    public interface IFsiDirectoryItem
    {
        /// <summary>Adds the files under sourceDirectory, inside a folder of its name when includeBaseDirectory.</summary>
        void AddTree(string sourceDirectory, bool includeBaseDirectory);
    }

    /// <summary>The data of a built image: its files, each with its path inside the image.</summary>
    public class FsiStream
    {
        internal List<KeyValuePair<string, string>> Files = new List<KeyValuePair<string, string>>();
        internal long Blocks;
    }

    public interface IFileSystemImageResult
    {
        FsiStream ImageStream { get; }
    }

    public class MsftFileSystemImage : IFsiDirectoryItem, IFileSystemImageResult
    {
        const int BlockSize = 2048;
        FsiStream _image = new FsiStream();

        public IFsiDirectoryItem Root { get { return this; } }

        public FsiStream ImageStream { get { return _image; } }

        public void AddTree(string sourceDirectory, bool includeBaseDirectory)
        {
            string from = Path.GetFullPath(sourceDirectory).TrimEnd(Path.DirectorySeparatorChar);
            string baseName = includeBaseDirectory ? Path.GetFileName(from) : "";
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                _image.Files.Add(new KeyValuePair<string, string>(file, Path.Combine(baseName, file.Substring(from.Length + 1))));
                _image.Blocks += (new FileInfo(file).Length + BlockSize - 1) / BlockSize;
            }
        }

        public IFileSystemImageResult CreateResultImage()
        {
            return this;
        }
    }

    public enum IMAPI_FORMAT2_DATA_WRITE_ACTION
    {
        IMAPI_FORMAT2_DATA_WRITE_ACTION_VALIDATING_MEDIA = 0,
        IMAPI_FORMAT2_DATA_WRITE_ACTION_WRITING_DATA = 4,
        IMAPI_FORMAT2_DATA_WRITE_ACTION_FINALIZATION = 5,
        IMAPI_FORMAT2_DATA_WRITE_ACTION_COMPLETED = 6,
    }

    /// <summary>The progress that MsftDiscFormat2Data.Update passes.</summary>
    public interface IDiscFormat2DataEventArgs
    {
        IMAPI_FORMAT2_DATA_WRITE_ACTION CurrentAction { get; }
        int StartLba { get; }
        int SectorCount { get; }
        int LastWrittenLba { get; }
    }

    public delegate void DiscFormat2Data_EventHandler(object sender, object progress);

    /// <summary>Writes an image to the recorder's media; here copies its files into the recorder's folder.</summary>
    public class MsftDiscFormat2Data
    {
        class Progress : IDiscFormat2DataEventArgs
        {
            public IMAPI_FORMAT2_DATA_WRITE_ACTION CurrentAction { get; set; }
            public int StartLba { get { return 0; } }
            public int SectorCount { get; set; }
            public int LastWrittenLba { get; set; }
        }

        volatile bool _cancel;

        public IDiscRecorder2 Recorder { get; set; }

        public string ClientName { get; set; }

        public event DiscFormat2Data_EventHandler Update;

        /// <summary>The folder is always a blank, writable disc.</summary>
        public bool IsCurrentMediaSupported(IDiscRecorder2 recorder)
        {
            return true;
        }

        public void CancelWrite()
        {
            _cancel = true;
        }

        public void Write(FsiStream data)
        {
            _cancel = false;
            string folder = (string)Recorder.VolumePathNames[0];
            Progress progress = new Progress { SectorCount = (int)data.Blocks };
            Report(progress, IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_VALIDATING_MEDIA);
            Directory.CreateDirectory(folder);
            foreach (KeyValuePair<string, string> file in data.Files)
            {
                if (_cancel)
                    throw new OperationCanceledException("The write was cancelled");
                string to = Path.Combine(folder, file.Value);
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file.Key, to, true);
                progress.LastWrittenLba += (int)((new FileInfo(to).Length + 2047) / 2048);
                Report(progress, IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_WRITING_DATA);
            }
            Report(progress, IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_FINALIZATION);
            Report(progress, IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_COMPLETED);
        }

        void Report(Progress progress, IMAPI_FORMAT2_DATA_WRITE_ACTION action)
        {
            progress.CurrentAction = action;
            if (Update != null)
                Update(this, progress);
        }
    }
}
