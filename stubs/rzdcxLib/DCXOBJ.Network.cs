// Stand-in for the DICOM toolkit's dataset class (rzdcxLib.DCXOBJ): the part the network code uses.
namespace rzdcxLib
{
    public partial class DCXOBJ
    {
        /// <summary>Writes a dataset received over the network as a Part 10 file in the syntax it came in.</summary>
        internal void SaveReceived(string path, string ts, string sopClass, string sopInstance)
        {
            meta = new DCXOBJ();
            Put(meta, 0x00020002, sopClass);
            Put(meta, 0x00020003, sopInstance);
            Put(meta, 0x00020010, ts);
            saveFile(path);
        }
    }
}
