namespace aguide
{
    public partial class MainActivity
    {
        /// <summary>
        /// The address to fetch for one of the app's server URLs. When the environment variable
        /// DATA_SERVER is set (for example http://127.0.0.1:8000), it replaces the URL's scheme
        /// and host and the path stays; unset, the URL is returned as it is.
        /// </summary>
        static string Server(string url)
        {
            string server = global::System.Environment.GetEnvironmentVariable("DATA_SERVER");
            if (string.IsNullOrEmpty(server))
            {
                return url;
            }
            return server.TrimEnd('/') + new global::System.Uri(url).PathAndQuery;
        }
    }
}
