// Stand-in for the Master Audio plug-in: the scripts import its namespace and call nothing in it.
namespace DarkTonic.MasterAudio
{
    public class MasterAudio
    {
    }
}
