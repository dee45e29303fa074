// Stand-in for the interop of Windows Media Player's type library (namespace WMPLib): the controls
// interface of the player, with the members the program calls.
namespace WMPLib
{
    public interface IWMPControls
    {
        void play();
        void stop();
    }
}
