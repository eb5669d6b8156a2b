using DIGISM;
using VelbeVo.Services;

namespace VelbeVo
{
    public static class Constants
    {
        // the password of the admin mode (five clicks on "სასწორები")
        public const string AdminPassword = "velbevo";

        public static ILogger GetLogger()
        {
            return new DBLogger();
        }
    }
}
