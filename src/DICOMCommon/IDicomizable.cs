/*
 * Contract for objects that write their content into a DCXOBJ.
 */
namespace DICOMCommon
{
    using rzdcxLib;

    public interface IDicomizable
    {
        void ToDICOM(DCXOBJ output);
    }
}
