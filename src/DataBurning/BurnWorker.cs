/*
 * Writes the contents of DirFolder to a disc through IMAPI2 on a BackgroundWorker. InitBurnWorker
 * has to run before StartBurning, which passes the chosen recorder to Burn as the worker's
 * argument. Burn builds a file system image, writes it and hooks the format's Update event to
 * ReportWrite, which turns write actions into progress reports or cancels the write.
 * OnProgressChanged turns those reports into status text on the caller's side. Errors travel as an
 * Exception inside a progress report, and the outcome travels as the worker's Result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using IMAPI2.Interop;

namespace DataBurning
{
    /// <summary>
    /// Burns a folder (DirFolder, a DICOMDIR export) to a disc through IMAPI2 on a background
    /// worker. EndOperationForm lists the recorders, hooks the worker's events, starts and cancels.
    /// The worker's Result is 0 when the disc was written, 1 on an error (reported through
    /// ShowMessageDel) and null when the burn was cancelled.
    /// </summary>
    public static class BurnWorker
    {
        public delegate void ShowMessage(string MessText, string Caption);

        public static bool IsBurning { get; set; }
        public static BackgroundWorker backgroundBurnWorker;
        public static ShowMessage ShowMessageDel;
        public static string DirFolder;

        /// <summary>
        /// Adds every recorder of the machine to recorders. Without IMAPI2 or a recorder it
        /// returns false.
        /// </summary>
        public static bool IsBurningAvailable(ref List<MsftDiscRecorder2> recorders)
        {
            // Found recorders are appended without clearing the list first; any failure, such as
            // IMAPI2 not being registered, gives false.
            try
            {
                MsftDiscMaster2 discMaster = new MsftDiscMaster2();
                if (!discMaster.IsSupportedEnvironment)
                    return false;
                // Enumerating the disc master gives each recorder's unique ID, which initializes a
                // recorder object.
                foreach (string uniqueId in discMaster)
                {
                    MsftDiscRecorder2 recorder = new MsftDiscRecorder2();
                    recorder.InitializeDiscRecorder(uniqueId);
                    recorders.Add(recorder);
                }
                return recorders.Count > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void InitBurnWorker()
        {
            backgroundBurnWorker = new BackgroundWorker();
            backgroundBurnWorker.WorkerReportsProgress = true;
            backgroundBurnWorker.WorkerSupportsCancellation = true;
            backgroundBurnWorker.DoWork += new DoWorkEventHandler(Burn);
        }

        public static void StartBurning(IDiscRecorder2 recorder)
        {
            IsBurning = true;
            // The recorder reaches Burn as DoWorkEventArgs.Argument.
            backgroundBurnWorker.RunWorkerAsync(recorder);
        }

        /// <summary>
        /// Runs on the UI thread: gives the status text and the percentage of a progress report,
        /// and shows an error report through ShowMessageDel.
        /// </summary>
        public static string OnProgressChanged(ProgressChangedEventArgs e, out int percent)
        {
            percent = e.ProgressPercentage;
            // UserState is an Exception for an error report from Burn and a string for every other
            // report.
            Exception error = e.UserState as Exception;
            if (error != null)
            {
                if (ShowMessageDel != null)
                    ShowMessageDel(error.Message, "Error Burning Disc!");
                return "Error Burning Disc!";
            }
            return (string)e.UserState;
        }

        private static void Burn(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            IDiscRecorder2 recorder = (IDiscRecorder2)e.Argument;
            MsftDiscFormat2Data format = new MsftDiscFormat2Data();
            try
            {
                format.Recorder = recorder;
                format.ClientName = "MODALIZERPLUS";
                // Media that can not be written raises an exception, so it ends in the catch and
                // is reported like any other error, with Result 1.
                if (!format.IsCurrentMediaSupported(recorder))
                    throw new Exception("The media in the recorder can not be written");

                worker.ReportProgress(0, "Preparing the files...");
                MsftFileSystemImage image = new MsftFileSystemImage();
                // With false, the folder's contents go at the disc root rather than inside a
                // folder named after DirFolder.
                image.Root.AddTree(DirFolder, false);
                IFileSystemImageResult result = image.CreateResultImage();

                // The Update handler is attached before Write because Write blocks until the write
                // ends and raises Update while it runs.
                format.Update += (s, progress) => ReportWrite(worker, format, (IDiscFormat2DataEventArgs)progress);
                format.Write(result.ImageStream);
                e.Result = 0;
            }
            catch (Exception ex)
            {
                // A cancel lands here because ReportWrite calls CancelWrite, which makes Write
                // throw; with a pending cancel nothing is reported and Result is null.
                if (worker.CancellationPending)
                {
                    e.Result = null;
                }
                else
                {
                    worker.ReportProgress(0, ex);
                    e.Result = 1;
                }
            }
        }

        private static void ReportWrite(BackgroundWorker worker, MsftDiscFormat2Data format, IDiscFormat2DataEventArgs progress)
        {
            if (worker.CancellationPending)
            {
                format.CancelWrite();
                return;
            }
            // Percent of sectors written since the start: StartLba 0, LastWrittenLba 2500 and
            // SectorCount 10000 give 25. The product is taken in long so large sector numbers do
            // not overflow, and a zero sector count gives 0.
            int percent = progress.SectorCount > 0 ? (int)(100L * (progress.LastWrittenLba - progress.StartLba) / progress.SectorCount) : 0;
            switch (progress.CurrentAction)
            {
                case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_VALIDATING_MEDIA:
                    worker.ReportProgress(0, "Validating the media...");
                    break;
                case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_WRITING_DATA:
                    // The progress value is capped at 100 while the text shows the raw percent.
                    worker.ReportProgress(Math.Min(percent, 100), "Writing data: " + percent + "%");
                    break;
                case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_FINALIZATION:
                    worker.ReportProgress(100, "Finalizing the disc...");
                    break;
                case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_COMPLETED:
                    worker.ReportProgress(100, "Completed");
                    break;
            }
        }
    }
}
