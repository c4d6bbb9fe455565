// Stand-in for UniWeb (the HTTP plug-in for Unity, namespace HTTP: Request, Response, Headers,
// UniWeb). Requests are real HTTP through HttpClient on a background task; Send returns a coroutine,
// run on the UniWeb object, that ends when the reply (or an error) arrives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

namespace HTTP
{
    public class UniWeb : MonoBehaviour
    {
        private static UniWeb s_instance;

        public static UniWeb Instance
        {
            get
            {
                if (s_instance == null)
                {
                    GameObject go = new GameObject("UniWeb");
                    DontDestroyOnLoad(go);
                    s_instance = go.AddComponent<UniWeb>();
                }
                return s_instance;
            }
        }
    }

    public class Headers
    {
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public void Set(string name, string value)
        {
            m_values[name] = value;
        }

        internal IEnumerable<KeyValuePair<string, string>> all()
        {
            return m_values;
        }
    }

    public class Response
    {
        internal Response(string text)
        {
            Text = text;
        }

        /// <summary>
        /// Only the body text of the reply is kept here, whereas UniWeb's Response also carries the
        /// status code, headers and raw bytes.
        /// </summary>
        public string Text { get; private set; }
    }

    public class Request
    {
        private static readonly HttpClient s_client = new HttpClient();

        private readonly string m_method;
        private readonly string m_uri;
        private byte[] m_bytes;
        private Task m_task;
        private volatile bool m_done;
        private volatile Exception m_exception;
        private volatile Response m_response;

        public Headers headers = new Headers();

        public Request(string method, string uri)
        {
            m_method = method;
            m_uri = uri;
        }

        public string Text
        {
            set { m_bytes = value == null ? null : Encoding.UTF8.GetBytes(value); }
        }

        public bool isDone
        {
            get { return m_done; }
        }

        public Exception exception
        {
            get { return m_exception; }
            set { m_exception = value; }
        }

        public Response response
        {
            get { return m_response; }
        }

        public Coroutine Send()
        {
            if (m_task == null)
                m_task = Task.Run(send);
            return UniWeb.Instance.StartCoroutine(wait());
        }

        private IEnumerator wait()
        {
            while (!m_done)
                yield return null;
        }

        private async Task send()
        {
            try
            {
                using (HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(m_method), m_uri))
                {
                    if (m_bytes != null)
                        message.Content = new ByteArrayContent(m_bytes);
                    foreach (KeyValuePair<string, string> h in headers.all())
                    {
                        if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value) && message.Content != null)
                        {
                            message.Content.Headers.Remove(h.Key);
                            message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    }
                    using (HttpResponseMessage reply = await s_client.SendAsync(message).ConfigureAwait(false))
                    {
                        m_response = new Response(await reply.Content.ReadAsStringAsync().ConfigureAwait(false));
                    }
                }
            }
            catch (Exception e)
            {
                m_exception = e;
            }
            m_done = true;
        }
    }
}
