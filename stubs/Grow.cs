// Stand-in for the Grow analytics and sync service (not rebuilt): each part records that it was
// started.
namespace Grow.Highway
{
    public static class GrowHighway
    {
        public static bool Started { get; private set; }

        public static void Initialize()
        {
            Started = true;
        }
    }
}

namespace Grow.Insights
{
    public static class GrowInsights
    {
        public static bool Started { get; private set; }

        public static void Initialize()
        {
            Started = true;
        }
    }
}

namespace Grow.Sync
{
    public static class GrowSync
    {
        public static bool SessionSync { get; private set; }
        public static bool HighwaySync { get; private set; }

        public static void Initialize(bool sessionSync, bool highwaySync)
        {
            SessionSync = sessionSync;
            HighwaySync = highwaySync;
        }
    }
}
