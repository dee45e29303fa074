/*
 * Handles the data-removal question at uninstall. It collects the local archive storage folder,
 * the archive database folder and the per-user documents folder from GlobalObjects.specialPaths
 * into allLocations. Clean then asks whether to keep that data and follows either answer with a
 * confirmation listing the folders that currently exist. Declining the confirmation returns to the
 * first question, so the loop ends only on a confirmed choice or Cancel. Canceled starts true and
 * turns false only after a confirmed keep or delete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DICOMCommon;

namespace DICOMIZER
{
    internal class UnInstallCleaner
    {
        /// <summary>
        /// Being a set, two special paths that resolve to the same string are listed and deleted
        /// only once.
        /// </summary>
        public HashSet<string> allLocations;
        private readonly string ArchiveStoragePath;
        private readonly string ArchiveDBPath;
        private readonly string dalvonexDocuments;
        /// <summary>
        /// Starts true so that Cancel, or closing the dialog without Yes or No, reports as
        /// cancelled.
        /// </summary>
        private bool _canceled=true;
        public UnInstallCleaner()
        {
            
            allLocations = new HashSet<string>();
            ArchiveDBPath = GlobalObjects.specialPaths.LocalArchiveDBFolder;
            ArchiveStoragePath = GlobalObjects.specialPaths.DefaultLocalArchiveStorageDir;
            dalvonexDocuments = GlobalObjects.specialPaths.PerUserDocuments;
            
            allLocations.Add(ArchiveStoragePath);
            allLocations.Add(ArchiveDBPath);
            allLocations.Add(dalvonexDocuments);


        }


        public bool Canceled { get => _canceled;  }

        #region utils
        /// <summary>
        /// Deletes recursively and returns false instead of throwing; a missing folder counts as
        /// success. The callers here ignore the result.
        /// </summary>
        private static bool DeleteDir(string dir)
        {
            try
            {
                if (Directory.Exists(dir)) Directory.Delete(dir,true);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region clean methods
        /// <summary>
        /// Deletes archive storage and the database first, then documents, then every entry in
        /// allLocations. Folders already removed by the earlier steps are skipped by the Exists
        /// check in DeleteDir.
        /// </summary>
        public void CleanData()
        {
            CleanArchive();
            CleanDocs();
            CleanFromConfigs();
           
                
        }


        #endregion

        #region warnings
        /// <summary>
        /// Blocks on a modal Yes/No dialog; any answer other than Yes, including closing the
        /// dialog, counts as No.
        /// </summary>
        private bool ShowWarning(StringBuilder sb)
        {
            addPaths(sb);
            sb.AppendLine("Are you sure?");
            MessageForm msgForm = new MessageForm(sb.ToString(), MessageType.Information, MessageButtons.YesNo, "", 
                false,"");
            msgForm.ShowDialog();
            return msgForm.SelectedMessageAction == MessageAction.Yes;
        }
        private bool ShowDeleteWarning()
        {
            
            StringBuilder sb = new StringBuilder("The following directories will be permanently removed:");
            return ShowWarning(sb);
        }
        private bool ShowKeepWarning()
        {
            
            StringBuilder sb = new StringBuilder("The following directories will remain on your machine:");
            return ShowWarning(sb);
        }
        /// <summary>
        /// Lists only folders that exist right now, so the list may be empty. The Contains check
        /// skips a path already followed by a newline in the text.
        /// </summary>
        private void addPaths(StringBuilder sb)
        {
            sb.AppendLine();
            foreach (string p in allLocations)
            {
                if (Directory.Exists(p) && !sb.ToString().Contains(p + "\n")) sb.AppendLine(p);
            }
            sb.AppendLine(); 
        }
        #endregion
        #region regions
        private void CleanArchive()
        {
            DeleteDir(ArchiveStoragePath);
            DeleteDir(ArchiveDBPath);
            
                
            
        }
        private void CleanDocs()
        {
            DeleteDir(dalvonexDocuments);
        }

        private void CleanFromConfigs()
        {
            if (allLocations.Count > 0)
            {

                foreach (string p in allLocations) DeleteDir(p);
            }
        }
        #endregion
        #region api

        /// <summary>
        /// Shows the same message form again on each pass. Yes keeps the data and No deletes it,
        /// each after its own confirmation. Cancel ends the loop and leaves Canceled unchanged.
        /// </summary>
        public void Clean()
        {
            MessageForm msgForm = new MessageForm("MODALIZER+ saved files that may contain confidential patient healthcare information (PHI)\n" +
                                                      "Do you want to keep your data ?", MessageType.Warning, MessageButtons.YesNoCancel, "", false,"");

            bool sure = false;
            while (!sure)
            {
                msgForm.ShowDialog();
                if (msgForm.SelectedMessageAction == MessageAction.Yes)
                {
                    sure = ShowKeepWarning();
                    if (sure)
                    {
                        _canceled = false;
                        
                    }
                }
                else if (msgForm.SelectedMessageAction == MessageAction.No)
                {
                    sure = ShowDeleteWarning();
                    if (sure)
                    {
                        CleanData();
                        _canceled = false;
                    }
                }
                else
                {
                    sure = true;
                }
            }
        }

        #endregion


    }
}
