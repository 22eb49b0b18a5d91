// Stand-in for the Facebook SDK (sign-in): nobody is logged in until the stand-in user logs in.
namespace Facebook.Unity
{
    public sealed class FB
    {
        public static bool IsLoggedIn { get; private set; }
    }
}
