// Stand-in for the vendor's licence server, which can't be reached here: it refuses every key.
namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// The vendor's licence server as the program asks it about a licence key.
    /// </summary>
    public static class LicenceServer
    {
        /// <summary>
        /// Whether the server accepts the key; this stand-in accepts none.
        /// </summary>
        public static bool Accepts(string key)
        {
            return false;
        }
    }
}
