/*
 * Base reply type and the link status reply built on it. Every Response starts as Success and
 * carries the plugin assembly version, so derived replies inherit both without setting them.
 * status is serialized as its enum name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Renga;
using System;
using System.Collections.Generic;
using System.Web;


namespace TelroRen.API.Models
{
    public class Response
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public ResponseStatus status { get; set; }
        public string pluginVersion { get; set; }

        public Response()
        {
            status = ResponseStatus.Success;
            // GetType returns the runtime type, so the version comes from the assembly that
            // declares the concrete reply class.
            pluginVersion = this.GetType().Assembly.GetName().Version.ToString();
        }
        public enum ResponseStatus
        {
            Success,
            Failed,
            Busy
        }
    }

    public class LinkStatus : Response
    {
        public OpenProject activeDocument { get; set; }
        public IList<OpenProject> openedDocuments { get; set; }
        public SaprVersion appVersion { get; set; }
        /// <summary>
        /// activeDocument and appVersion start as empty objects, while openedDocuments stays null
        /// until assigned.
        /// </summary>
        public LinkStatus()
        {
            this.activeDocument = new OpenProject();
            this.appVersion = new SaprVersion();
        }

        public class SaprVersion
        {
            public string versionName { get; set; }
            public string versionNumber { get; set; }
            public string versionBuild { get; set; }


            public SaprVersion()
            {
                // Only versionName has a fixed default; number and build start empty and must be
                // filled in.
                versionName = "Renga";
                versionNumber = string.Empty;
                versionBuild = string.Empty;
            }
        }

    }

    public class OpenProject
    {
        /* активный документ */
        public string title { get; set; }
        public string filePath { get; set; }
    }
}
