/*
 * Hosts the OWIN Web API as one process-wide object. Instance creates the server once using
 * double-checked locking and stores the Renga application in a static field. Start self-hosts the
 * API on the given host and port with Startup's configuration, and Stop disposes the host.
 */
using Microsoft.Owin.Hosting;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Owin;

using System.Web.Http;

using TelroRen.API.Models;
using Renga;
using System;

using TelroRen.RengaModels;
using TelroRen.RengaUtils;


namespace TelroRen.API
{
    public class WebServer
    {

        /// <summary>
        /// Set by Start to the listening address; it ends with a slash.
        /// </summary>
        public string BaseUrl;
        /// <summary>
        /// Set only by the constructor, which runs once, so later Instance calls do not replace it
        /// with their argument.
        /// </summary>
        public static Renga.IApplication RengaApp;

        private IDisposable _server = null;
        private static WebServer instance = null;
        private static Object syncRoot = new Object();

        public static bool isBusy = false;

        private bool isRunning = false;
        private WebServer(Renga.IApplication renga_app)
        {
            RengaApp = renga_app;
        }

        public static WebServer Instance(Renga.IApplication renga_app)
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    // The second null check inside the lock stops two threads that both passed the
                    // outer check from creating two servers.
                    if (instance == null) { instance = new WebServer(renga_app); }

                }

            }

            return instance;
        }


        public void Start(string _host, string _port)
        {

            // While the server is running, further Start calls are ignored, so the first host and
            // port stay in use.
            if (isRunning == false)
            {

                BaseUrl = string.Format(@"http://{0}:{1}/", _host, _port);
                this._server = WebApp.Start<Startup>(this.BaseUrl);
                isRunning = true;
            }

        }

        public void Stop()
        {
            if (this._server != null)
            {
                this._server.Dispose();
            }
            isRunning = false;
        }




    }
}
