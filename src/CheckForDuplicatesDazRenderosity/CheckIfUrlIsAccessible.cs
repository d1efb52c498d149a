using System.Net;

namespace CheckForDuplicatesDazRenderosity
{
    /// <summary>
    /// Checks if a server answers at the given address before the update check downloads from it
    /// </summary>
    static class CheckIfUrlIsAccessible
    {
        /// <summary>
        /// Sends a HEAD request with a 5 second timeout. Any HTTP answer, even an error status,
        /// counts as reachable; only no response at all gives false.
        /// </summary>
        public static bool IsReachableUri(string uri)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "HEAD";
            request.Timeout = 5000;
            try
            {
                request.GetResponse().Close();
                return true;
            }
            catch (WebException e)
            {
                // an error status is an answer too
                if (e.Response != null)
                {
                    e.Response.Close();
                    return true;
                }
                return false;
            }
        }
    }
}
