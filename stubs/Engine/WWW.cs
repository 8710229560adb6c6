// Stand-in for the Unity engine's WWW and WWWForm (UnityEngine): a real HTTP request through
// HttpClient, so the standard http_proxy setting (HttpClient.DefaultProxy) decides where the
// game's fixed hosts are reached. Not the engine.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> alanlar = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { alanlar.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    public sealed class WWW
    {
        readonly Task<(string text, string error)> istek;

        public WWW(string url) : this(url, null) { }

        // A GET, or a form POST with a WWWForm.
        public WWW(string url, WWWForm form)
        {
            istek = Task.Run(async () =>
            {
                try
                {
                    using (var istemci = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
                    {
                        HttpResponseMessage cevap = form == null ? await istemci.GetAsync(url)
                            : await istemci.PostAsync(url, new FormUrlEncodedContent(form.alanlar));
                        string govde = await cevap.Content.ReadAsStringAsync();
                        return (govde, cevap.IsSuccessStatusCode ? null : (int)cevap.StatusCode + " " + cevap.ReasonPhrase);
                    }
                }
                catch (Exception e) { return ("", e.Message); }
            });
        }

        public bool isDone { get { return istek.IsCompleted; } }
        public string text { get { return isDone ? istek.Result.text : ""; } }
        public string error { get { return isDone ? istek.Result.error : null; } }
    }
}
