/*
 * Holds one shared API client. The first read of Client builds it on an HttpClient that carries
 * the ApiKey header, using API_BASE_URL if it is set and GetUri otherwise.
 */
namespace Dorrimex.Maui
{
    public static class WebApiService
    {
        public const string AppKey = "<APP_KEY>";

        private static HttpClient HttpClient { get; set; }
        private static NorroLor.NorroLorClient NorroLorClient { get; set; }
        public static NorroLor.NorroLorClient Client
        {
            get
            {
                if (NorroLorClient == null)
                    InitializeConnection();

                return NorroLorClient;
            }
        }

        /// <summary>
        /// local is fixed to false, so without the environment variable the client targets the
        /// production address.
        /// </summary>
        private static Boolean InitializeConnection()
        {
            bool local = false;

            // The existing HttpClient is reused if one is already present, so the ApiKey header is
            // added only once.
            if (HttpClient == null)
            {
                HttpClient = new HttpClient();
                HttpClient.DefaultRequestHeaders.Add("ApiKey", "<API_KEY>");
            }

            NorroLorClient = new NorroLor.NorroLorClient(Environment.GetEnvironmentVariable("API_BASE_URL") ?? GetUri(local), HttpClient);

            return true;
        }

        private static string GetUri(bool local)
        {
            if (local)
                return "https://localhost:44302/";
            else
                return "https://api-prod.example/";
        }
    }
}
