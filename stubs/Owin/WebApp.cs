// Stand-in for the OWIN self-host (the packages Owin, Microsoft.Owin.Hosting, Microsoft.Owin.Host.HttpListener
// and Microsoft.AspNet.WebApi.Owin, which are not served): WebApp.Start runs the startup class, listens on the
// url with System.Net.HttpListener and serves every request through Web API's own HttpServer.
using Microsoft.Owin.Hosting;
using Owin;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

namespace Owin
{
    public interface IAppBuilder
    {
    }

    /// <summary>
    /// UseWebApi only stores the configuration, so the last call wins and nothing else forms a
    /// pipeline, unlike OWIN, where each Use adds middleware run in order.
    /// </summary>
    public static class WebApiAppBuilderExtensions
    {
        /// <summary>
        /// Hands the Web API configuration to the builder, which serves it.
        /// </summary>
        public static IAppBuilder UseWebApi(this IAppBuilder builder, HttpConfiguration configuration)
        {
            ((AppBuilder)builder).Configuration = configuration;
            return builder;
        }
    }
}

namespace Microsoft.Owin.Hosting
{
    internal class AppBuilder : IAppBuilder
    {
        internal HttpConfiguration Configuration;
    }

    public static class WebApp
    {
        /// <summary>
        /// Runs TStartup.Configuration and serves the result on the url; disposing the handle stops it.
        /// </summary>
        public static IDisposable Start<TStartup>(string url)
        {
            AppBuilder builder = new AppBuilder();
            typeof(TStartup).GetMethod("Configuration").Invoke(Activator.CreateInstance<TStartup>(), new object[] { builder });
            return new ListenerHost(url, builder.Configuration);
        }
    }

    internal class ListenerHost : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly HttpMessageInvoker server;

        internal ListenerHost(string url, HttpConfiguration configuration)
        {
            server = new HttpMessageInvoker(new HttpServer(configuration));
            listener.Prefixes.Add(url);
            listener.Start();
            Task.Run(Listen);
        }

        private async Task Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                _ = Serve(context);
            }
        }

        private async Task Serve(HttpListenerContext context)
        {
            HttpListenerRequest incoming = context.Request;
            HttpListenerResponse outgoing = context.Response;
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(incoming.HttpMethod), incoming.Url);
                if (incoming.HasEntityBody)
                {
                    request.Content = new StreamContent(incoming.InputStream);
                }
                foreach (string name in incoming.Headers)
                {
                    if (!request.Headers.TryAddWithoutValidation(name, incoming.Headers.GetValues(name)))
                    {
                        request.Content?.Headers.TryAddWithoutValidation(name, incoming.Headers.GetValues(name));
                    }
                }

                using (HttpResponseMessage response = await server.SendAsync(request, CancellationToken.None))
                {
                    outgoing.StatusCode = (int)response.StatusCode;
                    foreach (var header in response.Headers)
                    {
                        outgoing.AddHeader(header.Key, string.Join(", ", header.Value));
                    }
                    if (response.Content != null)
                    {
                        byte[] body = await response.Content.ReadAsByteArrayAsync();
                        // Of the content headers, only Content-Type and the length reach the
                        // client, unlike the OWIN Web API host, which copies every content header.
                        outgoing.ContentType = response.Content.Headers.ContentType?.ToString();
                        outgoing.ContentLength64 = body.Length;
                        await outgoing.OutputStream.WriteAsync(body, 0, body.Length);
                    }
                }
            }
            finally
            {
                outgoing.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
            server.Dispose();
        }
    }
}
