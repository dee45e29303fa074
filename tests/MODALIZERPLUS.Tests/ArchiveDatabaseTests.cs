/*
 * Runs a round trip through the local archive database. The test points the global special paths
 * at a test profile and overwrites that profile's database file with the seed database that sits
 * beside the test assembly. It then inserts one study through DAL and reads it back by its study
 * UID. The asserts show three things: a new study gets the Stored_Locally status, its creation
 * time is set near now even though the item passes DateTime.MinValue, and an apostrophe in the
 * patient name survives.
 */
using System;
using System.IO;
using DICOMCommon;
using DICOMIZER;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>The local archive: DAL over SQLiteDBService on a copy of the seed database.</summary>
    [Collection("GlobalObjects.specialPaths")]
    public class ArchiveDatabaseTests
    {
        [Fact]
        public void DalStoresAStudyInTheSeedDatabaseAndReadsItBack()
        {
            GlobalObjects.specialPaths = new SpecialPaths("DALVONEX", "MODALIZER_PLUS_v7", "MODALIZERPLUS_TESTS");
            string db = GlobalObjects.specialPaths.LocalArchiveDBFile;
            Directory.CreateDirectory(Path.GetDirectoryName(db));
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(ArchiveDatabaseTests).Assembly.Location), "MODALIZERDB.db"), db, true);

            DAL dal = new DAL();
            // The ticks suffix gives each run a study UID that no study in the seed can share,
            // which the Assert.Single at the end relies on.
            string uid = "1.2.826.0.1.3680043.2.1143." + DateTime.Now.Ticks;
            dal.InsertNewStudy(new ArchiveItem(0, "PID-7", "O'Brien^Ann", "F", "19700102", uid, "20240305", "", DateTime.MinValue,
                "ACC1", "PACS", "127.0.0.1", 11112, "Clinic", 1, 3, "Chest", "CR", "CHEST"));
            ArchiveItem back = dal.FindStudyByUID(uid);

            Assert.Equal("O'Brien^Ann", back.Patient_Name);
            Assert.Equal("PID-7", back.Patient_ID);
            Assert.Equal("20240305", back.Study_Date);
            Assert.Equal(StudyStatus.Stored_Locally.ToString(), back.Status);
            Assert.Equal(3, back.Images_Num);
            Assert.True(DateTime.Now - back.CreationDate < TimeSpan.FromMinutes(1));
            Assert.Single(dal.GetAllStudies(), s => s.Study_Instance_UID == uid);
        }
    }
}
