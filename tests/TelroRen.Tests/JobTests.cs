/*
 * Drives the plugin through the host stub and its HTTP API and checks what can be seen from
 * outside: the log file, the host's console lines, the primary panel, the selection and the JSON
 * replies. Each test calls Host.Open first, so it makes no difference which test loads the plugin,
 * and each one starts from the project as the file holds it. Expected ids, names and values come
 * from test-project.json. The Stop test ends by initializing the plugin again, so tests that run
 * after it can still reach the server.
 */
using Newtonsoft.Json.Linq;
using Renga;
using System;
using System.Linq;
using System.Net.Sockets;
using Xunit;

namespace TelroRen.Tests
{
    /// <summary>
    /// One test for each job of the plugin, as the host loads it.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Initialize_LogsFolderAndServerAddsButtonAndServesApi()
        {
            Host.Open();
            Assert.True(Host.Loaded);
            // The plugin folder must be logged at the end of a line, right after ": ".
            Assert.Contains(": " + Host.Folder + Environment.NewLine, Host.LoadLog);
            Assert.Contains("Webserver True", Host.LoadLog);
            Assert.Contains("IRMA Plugin", Application.PrimaryPanelButtons());
            // A success reply shows that Initialize's server is listening on port 9000.
            Assert.Equal("Success", (string)Host.Get("api/model/status")["status"]);
        }

        [Fact]
        public void AboutButton_ShowsInfoMessageBoxWithAboutText()
        {
            Host.Open();
            string output = Host.OutputOf(() => Assert.True(Application.ClickButton("IRMA Plugin")));
            // The host stub prints icon, quoted title and message in this shape, so one line pins
            // all three.
            Assert.Contains("MessageBox MessageIcon_Info \"О программе\": Плагин IRMA для Renga версия 1.5", output);
        }

        [Fact]
        public void OpeningProject_IsLoggedWithItsPath()
        {
            Host.Open();
            // Only this second open is captured; Load stores the full path, and ProjectFile is
            // already absolute, so the two are equal.
            string log = Host.LogOf(() => Application.OpenProject(Host.ProjectFile));
            Assert.Contains("Open project: " + Host.ProjectFile, log);
        }

        [Fact]
        public void Status_ReportsActiveProjectAndHostVersion()
        {
            Host.Open();
            JObject status = Host.Get("api/model/status");
            Assert.Equal("Success", (string)status["status"]);
            // The title is the project file's name; the version number is the host's Major, 1 in
            // the stub, given as text.
            Assert.Equal("Test project", (string)status["activeDocument"]["title"]);
            Assert.Equal(Host.ProjectFile, (string)status["activeDocument"]["filePath"]);
            Assert.Equal(Host.ProjectFile, (string)status["openedDocuments"].Single()["filePath"]);
            Assert.Equal(new Application().Version.Major.ToString(), (string)status["appVersion"]["versionNumber"]);
        }

        [Theory]
        [InlineData("api/dictionary/GetAllBuiltInCategories", "categories", typeof(ObjectTypes))]
        [InlineData("api/dictionary/GetAllBuiltInParameters", "parameters", typeof(ParameterIds))]
        public void Dictionary_ListsNameAndCodeOfEveryEntry(string path, string list, Type dictionary)
        {
            Host.Open();
            // Each public static property gives its name and Guid text, such as "Wall " and the
            // Wall Guid. Assert.Equal on sequences compares in order, so the API must list entries
            // in the order reflection returns them.
            var expected = dictionary.GetProperties().Select(entry => entry.Name + " " + entry.GetValue(null));
            var listed = Host.Get(path)[list].Select(entry => (string)entry["name"] + " " + (string)entry["code"]);
            Assert.Equal(expected, listed);
        }

        [Fact]
        public void Check_ReportsIncludedElementsWithMarkCategoryRowsAndTheirProperties()
        {
            Host.Open();
            JObject check = Host.Check(new[] { Host.Category(ObjectTypes.Wall) },
                Host.Parameter("Mark"), Host.Parameter("Fire rating", Host.FireRating));

            // Two walls pass the filter; the first listed must be object 1.
            Assert.Equal(2, (int)check["totalElements"]);
            JToken wall = check["elements"].First;
            Assert.Equal(1, (int)wall["id"]);
            Assert.Equal("Wall A", (string)wall["familyName"]);
            // typeName carries the Mark value and familyName the object's name.
            Assert.Equal("W-1", (string)wall["typeName"]);
            Assert.Equal("Wall", (string)wall["category"]);
            Assert.Equal("W-1", (string)Host.Row(check, 1, ParameterIds.Mark)["value"]);
            Assert.Equal("EI 60", (string)Host.Row(check, 1, Host.FireRating)["value"]);
            // These are the properties assigned to the wall type, in the order the check lists
            // them.
            Assert.Equal(new[] { Host.FireRating, Host.Storey, Host.Area, Host.Checked },
                check["parameters"].Select(parameter => (Guid)parameter["id"]));

            // An object without a Mark parameter is reported with an empty mark.
            Assert.Equal("", (string)Host.Check(new[] { Host.Category(ObjectTypes.Beam) })["elements"].Single()["typeName"]);
        }

        [Fact]
        public void Select_SelectsTheIdsThatExistAndLogsTheirCount()
        {
            Host.Open();
            string log = null;
            string output = Host.OutputOf(() => log = Host.LogOf(() =>
                Host.Post("api/model/select", new { elements = new[] { 3, 99, 1 } })));
            // Id 99 is not in the project, so the host keeps 3 and 1 in their requested order, and
            // the logged count of 2 leaves 99 out.
            Assert.Contains("Selection: 3, 1", output);
            Assert.Contains("Select 2 elements...", log);
        }

        [Fact]
        public void CreateParameter_AddsStringPropertyToTheListedElementsTypesOnly()
        {
            Host.Open();
            JObject created = Host.Post("api/model/CreateParameter", new
            {
                elements = new[] { 3, 99 },
                parameterDefinition = new { name = "Note", saprFields = new { rengaParameterType = "property" } }
            });
            Assert.Equal("Success", (string)created["status"]);
            // The server's busy flag must be cleared once the request has finished.
            Assert.False(API.WebServer.isBusy);

            // Element 3 is the only listed element that exists, so Note should reach its object
            // type and no other.
            JToken note = Host.Check(new[] { Host.Category(ObjectTypes.Column) })["parameters"]
                .Single(parameter => (string)parameter["name"] == "Note");
            Assert.Equal("PropertyType_String", (string)note["saprFields"]["rengaParameterType"]);
            // Walls and doors are not among the listed types and must not get Note.
            Assert.DoesNotContain(Host.Check(new[] { Host.Category(ObjectTypes.Wall), Host.Category(ObjectTypes.Door) })["parameters"],
                parameter => (string)parameter["name"] == "Note");
        }

        [Fact]
        public void SaveToElements_WritesStringIntegerAndDoubleOnlyWhereOverwriteIsSet()
        {
            Host.Open();
            Host.Post("api/model/SaveToElements", new
            {
                elements = new[] { 99, 1 },
                parameters = new[] { Host.Write(Host.FireRating, "REI 90", true), Host.Write(Host.Storey, "5", true), Host.Write(Host.Area, "20.5", true) }
            });
            // With overwrite off, element 4 keeps the fire rating it already has.
            Host.Post("api/model/SaveToElements", new { elements = new[] { 4 }, parameters = new[] { Host.Write(Host.FireRating, "EI 15", false) } });

            JObject check = Host.Check(new[] { Host.Category(ObjectTypes.Wall), Host.Category(ObjectTypes.Door) },
                Host.Parameter("Fire rating", Host.FireRating), Host.Parameter("Storey", Host.Storey), Host.Parameter("Area", Host.Area));
            Assert.Equal("REI 90", (string)Host.Row(check, 1, Host.FireRating)["value"]);
            Assert.Equal("5", (string)Host.Row(check, 1, Host.Storey)["value"]);
            // The expected text uses the current culture's decimal separator, as double.ToString
            // does.
            Assert.Equal((20.5).ToString(), (string)Host.Row(check, 1, Host.Area)["value"]);
            Assert.Equal("EI 30", (string)Host.Row(check, 4, Host.FireRating)["value"]);

            // A value that does not parse fails the whole write, and what was written before it is rolled back.
            JObject failed = Host.Post("api/model/SaveToElements", new
            {
                elements = new[] { 1 },
                parameters = new[] { Host.Write(Host.FireRating, "EI 45", true), Host.Write(Host.Storey, "", true) }
            });
            Assert.Equal("Failed", (string)failed["status"]);
            check = Host.Check(new[] { Host.Category(ObjectTypes.Wall) }, Host.Parameter("Fire rating", Host.FireRating));
            Assert.Equal("REI 90", (string)Host.Row(check, 1, Host.FireRating)["value"]);
        }

        [Fact]
        public void Stop_FreesThePortAndInitializeServesAgain()
        {
            Host.Open();
            Host.Plugin.Stop();
            // Nothing listens on port 9000 once Stop has run, so the connection is refused.
            Assert.Throws<SocketException>(() => new TcpClient("localhost", 9000));

            // Leaves the plugin serving again, which the tests that run after this one need.
            Assert.True(Host.Plugin.Initialize(Host.Folder));
            Assert.Equal("Success", (string)Host.Get("api/model/status")["status"]);
        }
    }
}
