/*
 * Gives every test the same plugin, host and HTTP client, all held in static members, so test
 * parallelization is turned off for the assembly; Console.Out is also swapped while output is
 * captured. Open must come first in each test. It initializes the plugin only on the first call of
 * the run, keeping the result and the log text written meanwhile, and on every call reloads the
 * project file into the host. Get, Post and Check reach the plugin's server and parse each reply
 * as a JSON object. Category, Parameter, Write and Row build the request shapes the check and
 * write endpoints take and pick rows out of a check reply.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelroRen.Tests
{
    /// <summary>
    /// Does the host's part for the tests: loads the plugin once, opens a fresh copy of the test project,
    /// calls the plugin's API over HTTP and reads plugin.log and what the host writes to standard output.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        /// Passed to Initialize as the plugin folder and expected to hold test-project.json next to
        /// the test binaries.
        /// </summary>
        internal static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        internal static readonly string ProjectFile = Path.Combine(Folder, "test-project.json");
        /// <summary>
        /// The same folder the host stub's Application creates on first use; LogOf reads the
        /// plugin's log from here.
        /// </summary>
        internal static readonly string LogFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Renga Software", "Renga Standard", "plugin.log");
        /// <summary>
        /// Property ids the tests expect to find in the test project; a wall check must list these
        /// four, in this order.
        /// </summary>
        internal static readonly Guid FireRating = new Guid("a1000000-0000-4000-8000-000000000001");
        internal static readonly Guid Storey = new Guid("a1000000-0000-4000-8000-000000000002");
        internal static readonly Guid Area = new Guid("a1000000-0000-4000-8000-000000000003");
        internal static readonly Guid Checked = new Guid("a1000000-0000-4000-8000-000000000004");

        /// <summary>
        /// Null until the first Open, then shared by every test; only the Stop test stops and
        /// initializes it again.
        /// </summary>
        internal static TelroRen Plugin;
        /// <summary>
        /// Result of that first Initialize, kept so the Initialize test holds whichever test ran
        /// first.
        /// </summary>
        internal static bool Loaded;
        internal static string LoadLog;
        private static readonly HttpClient Client = new HttpClient { BaseAddress = new Uri("http://localhost:9000/") };

        static Host()
        {
            // The plugin's server is stopped and started again by the tests, so no connection is kept.
            Client.DefaultRequestHeaders.ConnectionClose = true;
        }

        internal static void Open()
        {
            // Initialize runs once per run, and LoadLog holds only the log text it appended.
            if (Plugin == null)
            {
                Plugin = new TelroRen();
                LoadLog = LogOf(() => Loaded = Plugin.Initialize(Folder));
            }
            // Reopening raises the host's ProjectOpened for the plugin and drops edits an earlier
            // test made in memory.
            Renga.Application.OpenProject(ProjectFile);
        }

        /// <summary>
        /// Blocks on the task, so a failed request or a non-success status throws inside the
        /// calling test.
        /// </summary>
        internal static JObject Get(string path) => Read(Client.GetAsync(path).Result);

        internal static JObject Post(string path, object body)
        {
            // Json.NET turns anonymous objects into JSON with their member names as keys, sent as
            // UTF-8 application/json.
            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            return Read(Client.PostAsync(path, content).Result);
        }

        private static JObject Read(HttpResponseMessage response)
        {
            // Throws on any non-2xx status; a reply whose JSON says "Failed" with a success status
            // still comes back parsed.
            response.EnsureSuccessStatusCode();
            // JObject.Parse throws when the reply is not a JSON object, for example an array.
            return JObject.Parse(response.Content.ReadAsStringAsync().Result);
        }

        internal static JObject Check(object[] conditions, params object[] parameters)
        {
            // With Check(new[] { Category(Wall) }), parameters is an empty array, so only the
            // filter is sent.
            return Post("api/model/check", new { activeFileName = "", eirElement = new { filter = new { conditions }, parameters } });
        }

        internal static object Category(Guid objectType, string condition = "Included", string category = "Category")
        {
            // Sent as { category, property, condition }, with the Guid written as its text.
            return new { category, property = objectType, condition };
        }

        /// <summary>
        /// A requested parameter: looked up as a built-in parameter by name and as a property by the Guid.
        /// </summary>
        internal static object Parameter(string name, Guid rengaGuid = default(Guid))
        {
            // With no Guid given, the default Guid's text is sent and the parameter can only match
            // by name.
            return new { name, saprFields = new { rengaGUID = rengaGuid.ToString() } };
        }

        internal static object Write(Guid property, string value, bool overwriteExistingValue)
        {
            // The value always goes as a string; the plugin must parse it for integer and double
            // properties.
            return new { value, overwriteExistingValue, saprFields = new { rengaGUID = property.ToString() } };
        }

        internal static JToken Row(JObject check, int elementId, Guid rowId)
        {
            // Single throws when the element or the row is missing or repeated, so the test fails
            // here.
            return check["elements"].Single(element => (int)element["id"] == elementId)["parameters"]
                .Single(row => (Guid)row["id"] == rowId);
        }

        internal static string LogOf(Action action)
        {
            // Example: a log 120 characters long before and 150 after returns its last 30
            // characters, which holds only while the log is appended to. With no log before, the
            // count starts at 0, and ReadAllText still throws if the action wrote none.
            int before = File.Exists(LogFile) ? File.ReadAllText(LogFile).Length : 0;
            action();
            return File.ReadAllText(LogFile).Substring(before);
        }

        internal static string OutputOf(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // The host stub writes its message boxes and selection changes with Console.WriteLine,
            // which now goes into output.
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                // Restored even when the action throws, so a failed test leaves later tests
                // writing to the real console.
                Console.SetOut(console);
            }
            return output.ToString();
        }
    }
}
