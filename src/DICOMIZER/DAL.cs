/*
 * Keeps a local SQLite store of studies and history entries and a folder tree of DICOM files in
 * step with each other. All SQL is built as text, and every string value goes through SqlText
 * first. Imports copy each file into the archive folder under its study, series and SOP UIDs, then
 * call RebuildFromFiles. RebuildFromFiles deletes the STUDIES rows for each folder touched and
 * inserts one fresh row per folder, read from the files found there. Deleting, clean-up and
 * history reads and writes go through the same SQLiteDBService instance that the constructor
 * opens.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DICOMCommon;
using System.ComponentModel;
using System.Data;
using System.IO;
using rzdcxLib;
using DICOMViewerDAL;

namespace DICOMIZER
{
    public class DAL
    {
        /// <summary>
        /// Opened once in the constructor on the local archive database file; every query in the
        /// class goes through this instance.
        /// </summary>
        private SQLiteDBService _SQLDataBase = null;

        public DAL()
        {
            _SQLDataBase = new SQLiteDBService(GlobalObjects.specialPaths.LocalArchiveDBFile);
        }

        #region History

        /// <summary>
        /// Inserts the set with its action type, open date and path. It then reads back the largest
        /// set_id and stores it in newSet.SetId, so callers get the new id on the object they
        /// passed in.
        /// </summary>
        public void InsertNewHistorySet(HistorySet newSet)
        {
            _SQLDataBase.ExecuteQuery(
                "INSERT INTO HISTORY_SET (action_type, creation_time, path) VALUES (" +
                (int)newSet.ActionType + ",'" +
                _SQLDataBase.BuildDateToSQL(newSet.OpenDate) + "','" +
                SqlText(newSet.Path) +
                "')");

            // This has to run after the INSERT: it takes the highest set_id, which is the row just
            // added as long as ids only grow.
            newSet.SetId = ((int?)Convert.ToInt32(_SQLDataBase.ExecuteScalar("SELECT  MAX(set_id) FROM HISTORY_SET"))) ?? -1;
        }

        /// <summary>
        /// Writes one history row with the item's patient, study, series and instance fields,
        /// linked to its set by SetId. Callers read the new id from newItem.ActionId, which is
        /// filled in after the insert.
        /// </summary>
        public int InsertNewHistoryItem(HistoryItem newItem)
        {
            int retId = -1;
            //Compromise solution - current date at time of insert.
            newItem.OpenDate = DateTime.Now;

            _SQLDataBase.ExecuteQuery(
                "INSERT INTO HISTORY (action_type, creation_time, patient_name, patient_id, patient_sex, patient_birth_date, study_instance_uid, study_id, study_date_time, accession_number, modality, series_number, series_instance_uid, instance_number, sop_class_uid, sop_instance_uid, path, set_id)" +
                "VALUES(" +
                (int)newItem.ActionType + ",'" +
                _SQLDataBase.BuildDateToSQL(newItem.OpenDate) + "','" +
                SqlText(newItem.Patient_Name) + "','" +
                SqlText(newItem.Patient_ID) + "','" +
                SqlText(newItem.Patient_Sex) + "','" +
                SqlText(newItem.Patient_Birth_Date) + "','" +
                SqlText(newItem.Study_Instance_UID) + "','" +
                SqlText(newItem.StudyID) + "','" +
                SqlText(newItem.Study_Date) + "','" +
                SqlText(newItem.AccessionNumber) + "','" +
                SqlText(newItem.Modality) + "','" +
                SqlText(newItem.SeriesNumber) + "','" +
                SqlText(newItem.SeriesInstanceUID) + "','" +
                SqlText(newItem.InstanceNumber) + "','" +
                SqlText(newItem.SOPClassUID) + "','" +
                SqlText(newItem.SOPInstanceUID) + "','" +
                SqlText(newItem.Path) + "'," +
                newItem.SetId.ToString() + ")");

            // As with sets, the new action_id is taken as MAX(action_id) right after the insert.
            newItem.ActionId = ((int?)Convert.ToInt32(_SQLDataBase.ExecuteScalar("SELECT MAX(action_id) FROM HISTORY"))) ?? -1;

            return retId;
        }

        /// <summary>
        /// Returns every history action_id in ascending order, and writes to OldestSetId the set_id
        /// of the row with the lowest action_id. When the table is empty the list is empty and
        /// OldestSetId keeps the value the caller passed in.
        /// </summary>
        public List<int> GetByIds(ref int OldestSetId)
        {
            List<int> retCols = new List<int>();

            DataTable dbTable = _SQLDataBase.GetTable("HISTORY", "SELECT * FROM HISTORY ORDER BY action_id");
            if (dbTable != null && dbTable.Rows.Count > 0)
            {
                // Row 0 has the lowest action_id, so its set is treated as the oldest one.
                OldestSetId = Convert.ToInt32(dbTable.Rows[0]["set_id"]);

                foreach (DataRow Row in dbTable.Rows)
                {
                    retCols.Add(Convert.ToInt32(Row["action_id"]));
                }

            }
            return retCols;
        }

        /// <summary>
        /// Removes the set's item rows first and then the set row itself, so no HISTORY row points
        /// to a set that is gone.
        /// </summary>
        public void DeleteOldestSet(int OldestSetId)
        {
            _SQLDataBase.ExecuteQuery("DELETE FROM HISTORY WHERE set_id = " + OldestSetId.ToString());
            _SQLDataBase.ExecuteQuery("DELETE FROM HISTORY_SET WHERE set_id = " + OldestSetId.ToString());
        }

        /// <summary>
        /// Returns all sets newest first by creation_time. HistoryHandler keeps that order and adds
        /// new sets at the front.
        /// </summary>
        public List<HistorySet> GetHistorySets()
        {

            List<HistorySet> retItems = new List<HistorySet>();
            DataTable dbTable = _SQLDataBase.GetTable("HISTORY_SET", "SELECT * FROM HISTORY_SET ORDER BY creation_time DESC");
            if (dbTable != null && dbTable.Rows.Count > 0)
            {
                HistorySet set;
                foreach (DataRow Row in dbTable.Rows)
                {
                    set = new HistorySet(Convert.ToInt32(Row["set_id"]), (HistoryActionType)Convert.ToInt32(Row["action_type"]),
                        Convert.ToDateTime(Row["creation_time"]), Row["path"].ToString());
                    retItems.Add(set);
                }
            }

            return retItems;
        }

        public List<HistoryItem> GetHistory()
        {
            List<HistoryItem> retItems = new List<HistoryItem>();
            // Ordering by set_id keeps each set's items next to each other.
            // HistoryHandler.OnCreation relies on this to stop scanning once a set's run of items
            // ends.
            DataTable dbTable = _SQLDataBase.GetTable("HISTORY", "SELECT * FROM HISTORY ORDER BY set_id, creation_time DESC");
            if (dbTable != null && dbTable.Rows.Count > 0)
            {
                HistoryItem item;
                foreach (DataRow Row in dbTable.Rows)
                {
                    item = new HistoryItem(Convert.ToInt32(Row["action_id"]), (HistoryActionType)Convert.ToInt32(Row["action_type"]),
                        Convert.ToDateTime(Row["creation_time"]), Row["path"].ToString(), Convert.ToInt32(Row["set_id"]),
                        Row["patient_id"].ToString(), Row["patient_name"].ToString(), Row["patient_sex"].ToString(),
                        Row["patient_birth_date"].ToString(), Row["study_instance_uid"].ToString(), Row["study_id"].ToString(),
                        Row["study_date_time"].ToString(), Row["accession_number"].ToString(), Row["modality"].ToString(),
                        Row["series_number"].ToString(), Row["series_instance_uid"].ToString(), Row["sop_class_uid"].ToString(),
                        Row["sop_instance_uid"].ToString(), Row["instance_number"].ToString()
                        );
                    retItems.Add(item);
                }
            }

            return retItems;
        }
        #endregion

        /// <summary>
        /// Builds one ArchiveItem per STUDIES row, newest StudyDate first. The list is empty when
        /// the table has no rows.
        /// </summary>
        public BindingList<ArchiveItem> GetAllStudies()
        {
            BindingList<ArchiveItem> retItems = new BindingList<ArchiveItem>();
            DataTable dbTable = _SQLDataBase.GetTable("STUDIES", "SELECT * FROM STUDIES ORDER BY StudyDate DESC");
            if (dbTable != null && dbTable.Rows.Count > 0)
            {
                ArchiveItem ai;
                foreach (DataRow Row in dbTable.Rows)
                {
                    // Status is stored as an integer and turned into the StudyStatus name here.
                    // CleanUp and CleanRetrieved therefore compare ai.Status against enum names as
                    // strings.
                    ai = new ArchiveItem(Convert.ToInt32(Row["Id"]), Row["PatientId"].ToString(), Row["PatientName"].ToString(),
                        Row["PatientSex"].ToString(), Row["PatientBirthDate"].ToString(), Row["StudyUID"].ToString(),
                        Row["StudyDate"].ToString(), ((StudyStatus)Convert.ToInt32(Row["Status"])).ToString(),
                        Convert.ToDateTime(Row["CreationDate"]), Row["AccessionNumber"].ToString(), Row["AETitle"].ToString(),
                        Row["Host"].ToString(), Convert.ToInt32(Row["Port"]), Row["InstitutionName"].ToString(),
                        Convert.ToInt32(Row["SeriesNum"]), Convert.ToInt32(Row["ImagesNum"]), Row["StudyDescription"].ToString(),
                        Row["ModalitiesInStudy"].ToString(), Row["BodyPartExamined"].ToString()
                        );
                    retItems.Add(ai);
                }

            }
            return retItems;
        }

        /// <summary>
        /// Returns the first STUDIES row whose StudyUID matches, or null when there is none.
        /// </summary>
        public ArchiveItem FindStudyByUID(string studyInstanceUID)
        {
            DataTable dbTable = _SQLDataBase.GetTable("STUDIES", "SELECT * FROM STUDIES WHERE (StudyUID = '" + SqlText(studyInstanceUID) + "')");
            if (dbTable != null && dbTable.Rows.Count > 0 )
            {
                DataRow Row = dbTable.Rows[0];

                return new ArchiveItem(Convert.ToInt32(Row["Id"]), Row["PatientId"].ToString(), Row["PatientName"].ToString(),
                        Row["PatientSex"].ToString(), Row["PatientBirthDate"].ToString(), Row["StudyUID"].ToString(),
                        Row["StudyDate"].ToString(), ((StudyStatus)Convert.ToInt32(Row["Status"])).ToString(),
                        Convert.ToDateTime(Row["CreationDate"]), Row["AccessionNumber"].ToString(), Row["AETitle"].ToString(),
                        Row["Host"].ToString(), Convert.ToInt32(Row["Port"]), Row["InstitutionName"].ToString(),
                        Convert.ToInt32(Row["SeriesNum"]), Convert.ToInt32(Row["ImagesNum"]), Row["StudyDescription"].ToString(),
                        Row["ModalitiesInStudy"].ToString(), Row["BodyPartExamined"].ToString());
            }
            return null;
        }
        /// <summary>
        /// Adds a STUDIES row unless one already exists for the same PatientId and StudyUID; in
        /// that case it does nothing. The new row gets Status Retrieved when fromQR is set and
        /// Stored_Locally otherwise, and CreationDate is the current time. The item's own Id,
        /// Status and CreationDate are not used.
        /// </summary>
        public void InsertNewStudy(ArchiveItem rowInfo, bool fromQR = false)
        {
            object StudyId = _SQLDataBase.ExecuteScalar("SELECT  MAX(Id) AS StudyId FROM STUDIES WHERE (PatientId = '" + SqlText(rowInfo.Patient_ID) + "') AND (StudyUID = '" + SqlText(rowInfo.Study_Instance_UID) + "')");
            // MAX over no matching rows yields no value, so a null result, empty text or an id of
            // 0 or less all count as "not stored yet".
            if (StudyId != null && StudyId.ToString() != "" && Convert.ToInt32(StudyId) > 0)
            {
            }
            else
            {
                _SQLDataBase.ExecuteQuery(
                    "INSERT INTO STUDIES (PatientName, PatientId, PatientSex, PatientBirthDate, StudyUID, StudyDate, Status, CreationDate, AccessionNumber, AETitle, Port, Host, InstitutionName, SeriesNum, ImagesNum, StudyDescription, ModalitiesInStudy, BodyPartExamined) " +
                    "VALUES ('" +
                    SqlText(rowInfo.Patient_Name) + "','" +
                    SqlText(rowInfo.Patient_ID) + "','" +
                    SqlText(rowInfo.Patient_Sex) + "','" +
                    SqlText(rowInfo.Patient_Birth_Date) + "','" +
                    SqlText(rowInfo.Study_Instance_UID) + "','" +
                    SqlText(rowInfo.Study_Date) + "'," +
                    (fromQR ? (int)StudyStatus.Retrieved : (int)StudyStatus.Stored_Locally).ToString() + ",'" +
                    _SQLDataBase.BuildDateToSQL(System.DateTime.Now) + "','" +
                    SqlText(rowInfo.AccessionNumber) + "','" +
                    SqlText(rowInfo.AETitle) + "'," +
                    rowInfo.Port.ToString() + ",'" +
                    SqlText(rowInfo.Host) + "','" +
                    SqlText(rowInfo.Institution_Name) + "'," +
                    rowInfo.Series_Num.ToString() + "," +
                    rowInfo.Images_Num.ToString() + ",'" +
                    SqlText(rowInfo.Study_Description) + "','" +
                    SqlText(rowInfo.Modalities_In_Study) + "','" +
                    SqlText(rowInfo.Body_Part_Examined) + "')"
                );
            }
        }

        /// <summary>
        /// Uses the same duplicate check as the ArchiveItem overload but reports the outcome: false
        /// when the patient/study pair already exists, true after inserting. Rows from this path
        /// have empty AETitle and Host and Port -1, and are always marked Stored_Locally.
        /// </summary>
        public bool InsertNewStudy(ProcedureInfo procInfo)
        {
            object StudyId = _SQLDataBase.ExecuteScalar("SELECT  MAX(Id) AS StudyId FROM STUDIES WHERE (PatientId = '" + SqlText(procInfo.PatientInfo.Patient_ID) + "') AND (StudyUID = '" + SqlText(procInfo.StudyInstanceUID) + "')");
            if (StudyId != null && StudyId.ToString() != "" && Convert.ToInt32(StudyId) > 0)
            {
                return false;
            }
            else
            {
                _SQLDataBase.ExecuteQuery(
                    "INSERT INTO STUDIES (PatientName, PatientId, PatientSex, PatientBirthDate, StudyUID, StudyDate, Status, CreationDate, AccessionNumber, AETitle, Port, Host, InstitutionName, SeriesNum, ImagesNum, StudyDescription, ModalitiesInStudy, BodyPartExamined) " +
                    "VALUES ('" + 
                    SqlText(procInfo.PatientInfo.Patient_Name) + "','" + 
                    SqlText(procInfo.PatientInfo.Patient_ID) + "','" + 
                    SqlText(procInfo.PatientInfo.PatientSex) + "','" + 
                    SqlText(procInfo.PatientInfo.PatientBirthDate) + "','" + 
                    SqlText(procInfo.StudyInstanceUID) + "','" + 
                    SqlText(procInfo.StudyDate) + "'," +
                    ((int)StudyStatus.Stored_Locally).ToString() + ",'" +
                    _SQLDataBase.BuildDateToSQL(System.DateTime.Now) + "','" + 
                    SqlText(procInfo.AccNo) + "','" + 
                    "" + "'," +
                    (-1).ToString() + ",'" + 
                    "" + "','" + 
                    SqlText(procInfo.InstitutionName) + "'," + 
                    procInfo.NumOfSeries.ToString() + "," + 
                    procInfo.NumOfImages.ToString() + ",'" + 
                    SqlText(procInfo.RequestedProcedureDescription) + "','" + 
                    SqlText(procInfo.Modality) + "','" + 
                    SqlText(procInfo.BodyPartExamined) + "')"
                );
                return true;
            }
        }

        public void UpdateStatus(ArchiveItem rowInfo, StudyStatus newStatus)
        {
            UpdateStatus(rowInfo.Patient_ID, rowInfo.Study_Instance_UID, newStatus);
        }

        /// <summary>
        /// Changes the status of the newest row (highest Id) for the patient and study, and
        /// optionally its AETitle, Host and Port. Example: AET "ARCH", host blank and port 104 give
        /// "UPDATE STUDIES SET Status = n, AETitle = 'ARCH', Port = '104' WHERE (Id = id)".
        /// </summary>
        public void UpdateStatus(string patId, string StudyUID, StudyStatus newStatus, string AET = "", string host = "", int port = -1)
        {
            int StudyId = Convert.ToInt32(_SQLDataBase.ExecuteScalar("SELECT  MAX(Id) AS StudyId FROM STUDIES WHERE (PatientId = '" + SqlText(patId) + "') AND (StudyUID = '" + SqlText(StudyUID) + "')"));

            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append(string.Format("UPDATE STUDIES SET Status = {0}", (int)newStatus));
            // Blank or whitespace-only AET and host leave those columns as they are, and so does a
            // port of 0 or less.
            if (AET != null && AET.Trim() != "")
                query.Append(", AETitle = '" + SqlText(AET) + "'");
            if (host != null && host.Trim() != "")
                query.Append(", Host = '" + SqlText(host) + "'");
            if (port > 0)
                query.Append(string.Format(", Port = '{0}'", port));
            query.Append(" WHERE (Id = " + StudyId.ToString() + ")");

            _SQLDataBase.ExecuteQuery(query.ToString());
        }

        /// <summary>
        /// Deletes the study's folder under the local archive, including its contents. Nothing is
        /// removed unless the combined path lies strictly inside the archive folder.
        /// </summary>
        public void DeleteStudyFolder(string Study_Instance_UID)
        {
            string archiveFolder = Program.GetLocalArchivePath();
            string folder = Path.Combine(archiveFolder, Study_Instance_UID);

            if (!IsWithinFolder(archiveFolder, folder))
            {
                return;
            }

            if (Directory.Exists(folder))
            {
                // Delete errors are swallowed so that DeleteStudy still removes the database row
                // even if files are locked or already gone.
                try
                {
                    Directory.Delete(folder, true);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Removes the files before the row. This lets ClearAll, CleanUp and CleanRetrieved drop a
        /// study in one call.
        /// </summary>
        public void DeleteStudy(ArchiveItem ai)
        {
            DeleteStudyFolder(ai.Study_Instance_UID);
            _SQLDataBase.ExecuteQuery("DELETE FROM STUDIES WHERE (Id = " + ai.Id.ToString() + ")");
        }
        /// <summary>
        /// Fetches every study and deletes each one in turn, folder and row alike.
        /// </summary>
        public void ClearAll()
        {
            BindingList<ArchiveItem> list = GetAllStudies();
            foreach (ArchiveItem ai in list)
            {
                DeleteStudy(ai);
            }
        }

        /// <summary>
        /// When the folder holds a DICOMDIR, only the files it lists are returned. Otherwise every
        /// file below the folder is returned, of any type; files that fail to open are skipped
        /// later during import.
        /// </summary>
        private string[] GetFilesList(string FromFolder)
        {
            string[] DICOMfilesPaths = null;

            string dicomDir = Path.Combine(FromFolder, "DICOMDIR");
            if (File.Exists(dicomDir))
            {
                DICOMFilesCollection tmp = new DICOMFilesCollection(null);
                List<string> dicomFiles = tmp.LoadDICOMDIR(dicomDir, FromFolder);
                
                DICOMfilesPaths = dicomFiles.ToArray();
            }
            else
                DICOMfilesPaths = Directory.GetFiles(FromFolder, "*.*", SearchOption.AllDirectories);

            return DICOMfilesPaths;
        }
        
        /// <summary>
        /// Returns only the first element of ImportFiles_, the number of distinct studies met.
        /// </summary>
        public int ImportFiles(string FromFolder, bool DeleteSource, RebuildUpdatingHook updateGui, bool RebuildLAOnly = false, bool overwrite = false)
        {
            string[] DICOMfilesPaths = GetFilesList(FromFolder);
            return ImportFiles_(DICOMfilesPaths, DeleteSource, updateGui, RebuildLAOnly, overwrite)[0];
        }

        public int ImportFiles(string[] DICOMfiles, bool DeleteSource, RebuildUpdatingHook updateGui, bool RebuildLAOnly = false, bool overwrite = false)
        {
            string[] DICOMfilesPaths = DICOMfiles;
            return ImportFiles_(DICOMfilesPaths, DeleteSource, updateGui, RebuildLAOnly, overwrite)[0];
        }

        public int[] ImportFiles_(string FromFolder, bool DeleteSource, RebuildUpdatingHook updateGui, bool RebuildLAOnly = false, bool overwrite = false)
        {
            string[] DICOMfilesPaths = GetFilesList(FromFolder);
            return ImportFiles_(DICOMfilesPaths, DeleteSource, updateGui, RebuildLAOnly, overwrite);
        }

        /// <summary>
        /// Copies each file to archive/studyUID/seriesUID/sopUID.dcm, with a GSPS_ prefix when the
        /// modality value is PR. It then rebuilds the STUDIES rows of every study met. The result
        /// is {studies, instances}: for example, five files from two studies where one copy fails
        /// give {2, 4}.
        /// </summary>
        public int[] ImportFiles_(string[] DICOMFiles, bool DeleteSource, RebuildUpdatingHook updateGui, bool RebuildLAOnly = false, bool overwrite = false)
        {
            DCXAPP dcxApp = StartLocalArchiveOperationLogging("ImportFromFiles.log");
            int numSuccStudies = 0;
            int numProcessedInstances = 0;
            string localArchFolder = Program.GetLocalArchivePath();
            List<string> FoldersToRebuild = new List<string>();
            try
            {
                // Holds the study UIDs already met in this call, not what the database holds. Each
                // study is therefore created, counted and queued for rebuild only once.
                List<string> StudiesInDB = new List<string>();
                DCXOBJ dcxtmp = new DCXOBJ();
                string currStudyUID = "";
                string localStudyPath = "";
                string localSerPath = "";
                string serUID = "";
                string sopUID = "";


                foreach (string fPath in DICOMFiles)
                {
                    try
                    {
                        dcxtmp.openFile(fPath);
                        dcxApp.WriteToLog(LOG_LEVEL.LOG_LEVEL_INFO, fPath + " file was opened.");
                        currStudyUID = DCXFunctions.GetElementValueAsString(dcxtmp, 0x0020000D, "").Trim();

                        // Files without a study UID are skipped without being counted or reported
                        // to updateGui.
                        if (currStudyUID == string.Empty)
                        {
                            continue;
                        }

                        //check if this is gsps
                        bool isGSPSModality = (DCXFunctions.GetElementValueAsString(dcxtmp, 0x00080060, "") == "PR");

                        localStudyPath = Path.Combine(localArchFolder, currStudyUID);

                        // A UID that would resolve outside the archive folder, or to the folder
                        // itself, sends the file to the next iteration.
                        if (!IsWithinFolder(localArchFolder, localStudyPath))
                        {
                            continue;
                        }

                        #region rebuild for local archive
                        // With RebuildLAOnly, the first file that has a usable study UID ends the
                        // whole call. Only that study's folder is re-indexed, nothing is copied,
                        // and {0, 0} is returned.
                        if (RebuildLAOnly)
                        {
                            FoldersToRebuild.Add(localStudyPath);
                            RebuildFromFiles(updateGui, FoldersToRebuild);
                            return new int[] { numSuccStudies, numProcessedInstances };
                        }
                        #endregion

                        #region import

                        FileInfo fi = new FileInfo(fPath);

                        if (!StudiesInDB.Contains(currStudyUID))
                        {
                            if (!Directory.Exists(localStudyPath))
                            {
                                Directory.CreateDirectory(localStudyPath);
                            }

                            FoldersToRebuild.Add(localStudyPath);
                            StudiesInDB.Add(currStudyUID);
                            numSuccStudies++;
                            dcxApp.WriteToLog(LOG_LEVEL.LOG_LEVEL_INFO, "Study " + currStudyUID + " was inserted to DB");
                        }

                        serUID = DCXFunctions.GetElementValueAsString(dcxtmp, 0x0020000E, "").Trim();
                        sopUID = DCXFunctions.GetElementValueAsString(dcxtmp, 0x00080018, "").Trim();

                        // Without a series UID the file goes straight into the study folder.
                        // Without a SOP UID it keeps its original file name.
                        if (serUID != string.Empty)
                        {
                            localSerPath = Path.Combine(localStudyPath, serUID);

                            if (!IsWithinFolder(localStudyPath, localSerPath))
                            {
                                continue;
                            }

                            if (!Directory.Exists(localSerPath))
                            {
                                Directory.CreateDirectory(localSerPath);
                            }
                        }
                        else
                        {
                            localSerPath = localStudyPath;
                        }
                        if (sopUID != string.Empty)
                            localSerPath = Path.Combine(localSerPath, (isGSPSModality ? "GSPS_" : "") + sopUID + ".dcm");
                        else
                            localSerPath = Path.Combine(localSerPath, fi.Name);

                        // Repeats the containment check on the final file path, since the series
                        // and SOP UIDs also come from the file.
                        if (!IsWithinFolder(localStudyPath, localSerPath))
                        {
                            continue;
                        }

                        // Source and destination are compared with forward slashes turned into
                        // backslashes. A file already in its archive place is neither copied nor
                        // deleted when DeleteSource is set.
                        if (fPath.Trim().Replace("/", "\\") != localSerPath.Trim().Replace("/", "\\"))
                        {
                            // When overwrite is false and the destination exists, File.Copy
                            // throws. The catch below then skips the file, and it is not counted
                            // as processed.
                            File.Copy(fPath, localSerPath, overwrite);
                            if (DeleteSource)
                                File.Delete(fPath);
                        }
                        #endregion
                    }
                    catch (Exception)
                    {
                        // Any failure on one file only skips that file. The study may already have
                        // been counted and queued for rebuild.
                        continue;
                    }
                    // Only files that got through every step are counted. updateGui receives the
                    // total number of files and the running count.
                    numProcessedInstances++;
                    if (updateGui != null)
                        updateGui(DICOMFiles.Length, numProcessedInstances);
                }
            }
            catch (Exception)
            {
                // An error outside the per-file handling returns the counts so far and skips the
                // rebuild.
                return new int[] { numSuccStudies, numProcessedInstances };
            }
            // Re-indexes only the study folders first met in this call, so the new STUDIES rows
            // reflect what is now on disk.
            RebuildFromFiles(updateGui, FoldersToRebuild);
            return new int[] { numSuccStudies, numProcessedInstances };
        }

        /// <summary>
        /// Recreates STUDIES rows from the archive folders and returns the number of study folders
        /// inserted. With a folder list, only those studies are re-indexed; with null, the table is
        /// emptied and every subfolder of the archive is scanned.
        /// </summary>
        public int RebuildFromFiles(RebuildUpdatingHook updateGui, List<string> foldersToRebuild = null, bool fromQR = false)
        {
            DCXAPP dcxApp = StartLocalArchiveOperationLogging("RebuildFromFiles.log");
            string localArchFolder = Program.GetLocalArchivePath();

            if (foldersToRebuild != null)
            {
                foreach (string fldr in foldersToRebuild)
                {
                    // The study UID is taken from the folder path by removing the archive path and
                    // all slashes, e.g. "C:\LA\1.2.3" with archive "C:\LA" gives "1.2.3". The old
                    // row must go first, or InsertNewStudy would see it and skip the insert.
                    _SQLDataBase.ExecuteQuery("DELETE FROM STUDIES WHERE (StudyUID = '" + SqlText(fldr.Replace(localArchFolder, "").Replace("\\", "").Replace("/", "")) + "')");
                }
            }
            else
            {
                _SQLDataBase.ExecuteQuery("DELETE FROM STUDIES");
            }

            int numProcessedInstances = 0;
            string[] studyDirs;
            if (foldersToRebuild != null)
                studyDirs = foldersToRebuild.ToArray();
            else
                studyDirs = Directory.GetDirectories(localArchFolder);

            ArchiveItem ai = null;
            DCXOBJ dcxtmp = new DCXOBJ();
            string modalities = "";
            string bodyParts = "";
            foreach (string studyDir in studyDirs)
            {
                modalities = "";
                bodyParts = "";
                // The instance count is every file below the study folder, including any placed
                // directly in it. The series count is the number of its immediate subfolders.
                string[] allFiles = Directory.GetFiles(studyDir, "*.*", SearchOption.AllDirectories);
                string[] serDirs = Directory.GetDirectories(studyDir, "*.*", SearchOption.TopDirectoryOnly);
                dcxApp.WriteToLog(LOG_LEVEL.LOG_LEVEL_INFO, studyDir + " folder was scanned.");
                // Empty study folders get no row and are not counted.
                if (allFiles.Length == 0)
                {
                    continue;
                }
                try
                {
                    try
                    {
                        dcxtmp.openFile(allFiles[0]);
                    }
                    catch (Exception) { dcxtmp.getElementByTag(0x00080016);}
                    
                    dcxApp.WriteToLog(LOG_LEVEL.LOG_LEVEL_INFO, allFiles[0] + " file was opened.");
                    // With a single series folder, modality and body part come from the first file
                    // found anywhere in the study.
                    if (serDirs.Length == 1)
                    {
                        modalities = DCXFunctions.GetElementValueAsString(dcxtmp, 0x00080060, "");
                        bodyParts = DCXFunctions.GetElementValueAsString(dcxtmp, 0x00180015, "");
                    }
                    else
                    {
                        // With several series folders, one file per folder is read: the first file
                        // whose path contains that folder path. Its modality is always appended
                        // with a trailing backslash, and its body part only when it is not empty,
                        // e.g. CT and PT series give "CT\PT\".
                        foreach (string serDir in serDirs)
                        {
                            foreach (string file in allFiles)
                            {
                                if (file.Contains(serDir))
                                {
                                    try
                                    {
                                        DCXOBJ dcxTmp = new DCXOBJ();
                                        dcxTmp.openFile(file);
                                        modalities += DCXFunctions.GetElementValueAsString(dcxTmp, 0x00080060, "") + "\\";
                                        if (DCXFunctions.GetElementValueAsString(dcxTmp, 0x00180015, "") != "")
                                            bodyParts += DCXFunctions.GetElementValueAsString(dcxTmp, 0x00180015, "") + "\\";
                                    }
                                    catch
                                    {
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // The patient and study fields come from the first file, while the series and
                    // instance counts come from the folder scan.
                    ai = InsertStudyFromDICOM(dcxtmp, modalities, bodyParts, serDirs.Length, allFiles.Length, fromQR);
                    dcxApp.WriteToLog(LOG_LEVEL.LOG_LEVEL_INFO, "Study " + ai.Study_Instance_UID + " was inserted to DB.");
                    // The count goes up only after a study row was built without error; failures
                    // inside this try leave the study out.
                    numProcessedInstances++;
                    if (updateGui != null)
                        updateGui(studyDirs.Length, numProcessedInstances);
                }
                catch (Exception)
                {
                }
            }
            return numProcessedInstances;
        }

        /// <summary>
        /// Deletes studies whose age passes the DeleteAfter setting (default OneMonth) and whose
        /// status matches DeleteIf (default Stored). Never turns clean-up off, and any DeleteAfter
        /// value not handled below keeps every study.
        /// </summary>
        public void CleanUp()
        {
            DeleteAfterMode da = DeleteAfterMode.OneMonth;
            if (Program.config.IsKeyExists("DeleteAfter"))
            {
                da = (DeleteAfterMode)Program.config.GetIntegerValue("DeleteAfter");
            }
            if (da == DeleteAfterMode.Never)
            {
                return;
            }
            DeleteIfMode di = DeleteIfMode.Stored;
            if (Program.config.IsKeyExists("DeleteIf"))
            {
                di = (DeleteIfMode)Program.config.GetIntegerValue("DeleteIf");
            }

            BindingList<ArchiveItem> list = GetAllStudies();
            foreach (ArchiveItem ai in list)
            {
                // Age is counted in whole days since the row's CreationDate, which is when the row
                // was inserted.
                int days = (DateTime.Now - ai.CreationDate).Days;
                bool deleteAfterdecide = false;
                switch (da)
                {
                    case DeleteAfterMode.OneDay:
                        // Uses strictly greater than, so OneDay needs at least two full days: a
                        // study created 36 hours ago has Days = 1 and is kept.
                        deleteAfterdecide = days > 1;
                        break;
                    case DeleteAfterMode.OneWeek:
                        deleteAfterdecide = days > 7;
                        break;
                    case DeleteAfterMode.OneMonth:
                        deleteAfterdecide = days > 30;
                        break;
                    case DeleteAfterMode.Immediately:
                        deleteAfterdecide = true;
                        break;
                }
                if (!deleteAfterdecide)
                {
                    continue;
                }
                bool deleteIfdecide = false;
                // Always deletes everything except Retrieved studies, Commited deletes only
                // Committed ones and Stored deletes only Stored_Remotely ones. Any other value
                // deletes nothing.
                switch (di)
                {
                    case DeleteIfMode.Always:
                        deleteIfdecide = ai.Status != StudyStatus.Retrieved.ToString();
                        break;
                    case DeleteIfMode.Commited:
                        deleteIfdecide = ai.Status == StudyStatus.Committed.ToString();
                        break;
                    case DeleteIfMode.Stored:
                        deleteIfdecide = ai.Status == StudyStatus.Stored_Remotely.ToString();
                        break;
                }
                if (deleteIfdecide)
                {
                    DeleteStudy(ai);
                }
            }
        }

        /// <summary>
        /// Deletes every study whose status is Retrieved, both its folder and its row.
        /// </summary>
        public void CleanRetrieved()
        {
            BindingList<ArchiveItem> list = GetAllStudies();
            foreach (ArchiveItem ai in list)
            {
                if (ai.Status == StudyStatus.Retrieved.ToString())
                    DeleteStudy(ai);
            }
        }

        #region helpers
        /// <summary>
        /// Doubles single quotes so the value fits inside a '...' SQL literal, e.g. O'Brien becomes
        /// O''Brien. Convert.ToString turns a null object into an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        private static bool IsWithinFolder(string baseFolder, string path)
        {
            // The separator appended to the base makes "C:\LA2\x" fail a check against "C:\LA",
            // and makes the base folder itself fail too. An empty base means the current
            // directory.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            // Both paths are fully resolved first, so ".." parts cannot slip past, and case is
            // ignored.
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each call creates a new DCXAPP that logs at info level to the named file in the common
        /// log folder.
        /// </summary>
        private DCXAPP StartLocalArchiveOperationLogging(string LogFileName)
        {
            string logFile = Path.Combine(DICOMCommon.GlobalObjects.PathToLogs, LogFileName);
            DCXAPP dcxApp = new DCXAPP();
            dcxApp.LogLevel = rzdcxLib.LOG_LEVEL.LOG_LEVEL_INFO;
            dcxApp.StartLogging(logFile);
            return dcxApp;
        }

        /// <summary>
        /// Reads the patient and study fields from the opened object into an ArchiveItem, in the
        /// constructor order used by GetAllStudies. It passes the counts and the joined modality
        /// and body-part texts through, then stores the item through InsertNewStudy. The value read
        /// into encoding is passed for the patient id and name, institution and description; the
        /// other fields get an empty string there.
        /// </summary>
        private ArchiveItem InsertStudyFromDICOM(DCXOBJ obj, string Modalities, string BodyParts, int SerNum, int InstNum, bool fromQR = false)
        {
            string encoding = DCXFunctions.GetElementValueAsString(obj, 0x00080005, "");

            ArchiveItem uidData = new ArchiveItem(-1,
                DCXFunctions.GetElementValueAsString(obj, 0x00100020, encoding),
                DCXFunctions.GetElementValueAsString(obj, 0x00100010, encoding),
                DCXFunctions.GetElementValueAsString(obj, 0x00100040, ""),
                DCXFunctions.GetElementValueAsString(obj, 0x00100030, ""),
                DCXFunctions.GetElementValueAsString(obj, 0x0020000D, ""), //Study_Instance_UID
                DCXFunctions.GetElementValueAsString(obj, 0x00080020, ""), //Study_Date
                "", DateTime.Now,
                DCXFunctions.GetElementValueAsString(obj, 0x00080050, ""), //AccNO
                "", "", -1,
                DCXFunctions.GetElementValueAsString(obj, 0x00080080, encoding),
                SerNum, InstNum,
                DCXFunctions.GetElementValueAsString(obj, 0x00081030, encoding),
                Modalities, BodyParts);

            // A row that already exists for this patient and study is left as it is. The returned
            // item still carries Id -1.
            InsertNewStudy(uidData, fromQR);

            return uidData;
        }

        /// <summary>
        /// Reports whether any study has status Retrieved. Any error, including a count that is not
        /// a 64-bit integer, gives false.
        /// </summary>
        internal bool HasRetrieved()
        {
            try
            {
                Int64 numOfRetrieved = (Int64)_SQLDataBase.ExecuteScalar(string.Format("SELECT COUNT(*) FROM STUDIES WHERE STATUS={0}", (int)StudyStatus.Retrieved));
                return numOfRetrieved > 0;
            }
            catch 
            {
                return false;
            }
        }
        
        #endregion
    }
}
