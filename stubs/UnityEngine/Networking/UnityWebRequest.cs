// Stand-in for Unity's UnityWebRequest: a GET done with HttpClient, finished when SendWebRequest
// returns.
using System;
using System.Net.Http;

namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool isDone
        {
            get { return true; }
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data;
        public bool isDone;
    }

    public class UnityWebRequest : IDisposable
    {
        private static HttpClient client = new HttpClient();
        private string url;
        public bool isDone;
        public bool isNetworkError;
        public string error;
        public DownloadHandler downloadHandler = new DownloadHandler();

        public static UnityWebRequest Get(string uri)
        {
            UnityWebRequest request = new UnityWebRequest();
            request.url = uri;
            return request;
        }

        public AsyncOperation SendWebRequest()
        {
            try
            {
                // This blocks until the whole body is read, unlike Unity, whose SendWebRequest
                // returns at once and finishes in later frames.
                HttpResponseMessage response = client.GetAsync(url).Result;
                downloadHandler.data = response.Content.ReadAsByteArrayAsync().Result;
                if (!response.IsSuccessStatusCode)
                {
                    error = string.Format("HTTP/{0} {1} {2}", response.Version, (int)response.StatusCode, response.ReasonPhrase);
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.GetBaseException().Message;
            }
            isDone = true;
            downloadHandler.isDone = true;
            return new AsyncOperation();
        }

        // No native request is held here: SendWebRequest read the response to its end.
        public void Dispose()
        {
        }
    }
}
