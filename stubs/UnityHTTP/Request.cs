// Stand-in for UnityHTTP (the HTTP.Request/Response client for Unity): Send posts (or gets) the form to
// the uri on a worker thread and hands the finished request to the callback on the engine's main loop
// (through a hidden dispatcher object). A failed request has a null response and its exception set,
// and is logged as a warning.
// src/HTTP/RequestState.cs is the library's own RequestState, used here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using UnityEngine;

namespace HTTP
{
    public class Response
    {
        public int status;
        public byte[] bytes;

        public string Text
        {
            get { return bytes == null ? null : Encoding.UTF8.GetString(bytes); }
        }

        // The body read as JSON: objects as Hashtable, arrays as ArrayList; null if it is not an object.
        public Hashtable Object
        {
            get { return ToHashtable(MiniJSON.Json.Deserialize(Text)) as Hashtable; }
        }

        private static object ToHashtable(object value)
        {
            Dictionary<string, object> dictionary = value as Dictionary<string, object>;

            if (dictionary != null)
            {
                Hashtable table = new Hashtable();
                foreach (KeyValuePair<string, object> pair in dictionary)
                {
                    table[pair.Key] = ToHashtable(pair.Value);
                }
                return table;
            }

            List<object> list = value as List<object>;

            if (list != null)
            {
                ArrayList array = new ArrayList();
                foreach (object item in list)
                {
                    array.Add(ToHashtable(item));
                }
                return array;
            }

            return value;
        }
    }

    public class Request
    {
        private static readonly HttpClient client = new HttpClient();

        public string method;
        public Uri uri;
        public byte[] bytes;
        public Response response;
        public Exception exception;
        public RequestState state = RequestState.Waiting;

        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public Request(string method, string uri, WWWForm form)
        {
            this.method = method.ToUpperInvariant();
            this.uri = new Uri(uri);
            bytes = form.data;

            foreach (KeyValuePair<string, string> header in form.headers)
            {
                headers[header.Key] = header.Value;
            }
        }

        public bool isDone
        {
            get { return state == RequestState.Done; }
        }

        public void Send(Action<Request> completedCallback)
        {
            ResponseCallbackDispatcher.EnsureInstance();
            state = RequestState.Reading;
            HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), uri);

            if (method != "GET" && bytes != null)
            {
                message.Content = new ByteArrayContent(bytes);
                string contentType;
                if (headers.TryGetValue("Content-Type", out contentType))
                {
                    message.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
            }

            client.SendAsync(message).ContinueWith(task =>
            {
                try
                {
                    HttpResponseMessage reply = task.Result;
                    response = new Response { status = (int)reply.StatusCode, bytes = reply.Content.ReadAsByteArrayAsync().Result };
                }
                catch (Exception e)
                {
                    exception = e;
                    Debug.LogWarning("HTTP " + method + " " + uri + " failed: " + e.GetBaseException().Message);
                }

                state = RequestState.Done;

                if (completedCallback != null)
                {
                    ResponseCallbackDispatcher.Enqueue(() => completedCallback(this));
                }
            });
        }
    }

    // Runs the requests' callbacks in the engine's frame loop, on the main thread.
    internal class ResponseCallbackDispatcher : MonoBehaviour
    {
        private static readonly Queue<Action> pending = new Queue<Action>();
        private static ResponseCallbackDispatcher instance;

        public static void Enqueue(Action callback)
        {
            lock (pending)
            {
                pending.Enqueue(callback);
            }
        }

        // Made on the main thread when a request is sent from there.
        internal static void EnsureInstance()
        {
            if (instance == null)
            {
                GameObject dispatcher = new GameObject("HTTPResponseCallbackDispatcher");
                DontDestroyOnLoad(dispatcher);
                instance = dispatcher.AddComponent<ResponseCallbackDispatcher>();
            }
        }

        private void Update()
        {
            while (true)
            {
                Action callback;

                lock (pending)
                {
                    if (pending.Count == 0)
                    {
                        return;
                    }
                    callback = pending.Dequeue();
                }

                callback();
            }
        }
    }
}
