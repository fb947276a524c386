/*
 * Each test calls Host.Open first, sends requests through Host's Get, Post or Check helpers, and
 * asserts on fields of the JSON replies. Expected counts and values rest on the elements and
 * properties that Host.Open sets up, which the tests address by element number (1, 2 and 4).
 */
using Newtonsoft.Json.Linq;
using Renga;
using System;
using System.Linq;
using Xunit;

namespace TelroRen.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void StatusAndCreateParameter_FailAndClearBusyWhenNoProjectIsOpen()
        {
            Host.Open();
            // Closing the project right after opening it makes the next requests run with no
            // project open.
            Application.CloseProject();
            Assert.Equal("Failed", (string)Host.Get("api/model/status")["status"]);
            // Checking isBusy right after the failed status request shows that the failure path
            // clears the flag.
            Assert.False(API.WebServer.isBusy);
            Assert.Equal("Failed", (string)Host.Post("api/model/CreateParameter", new
            {
                elements = new[] { 1 },
                parameterDefinition = new { name = "Note", saprFields = new { rengaParameterType = "property" } }
            })["status"]);
        }

        [Fact]
        public void CategoryFilter_OnlyIncludedCategoryConditionsSelectElements()
        {
            Host.Open();
            // An empty condition list selects nothing, so zero elements is the baseline.
            Assert.Equal(0, (int)Host.Check(new object[0])["totalElements"]);
            Assert.Equal(0, (int)Host.Check(new[] { Host.Category(ObjectTypes.Wall, "Not included") })["totalElements"]);
            // Even a condition given "Included" together with "Property" selects nothing here.
            Assert.Equal(0, (int)Host.Check(new[] { Host.Category(ObjectTypes.Wall, "Included", "Property") })["totalElements"]);
            // The plain wall and door conditions together select 3 elements, and the extra "Not
            // included" door condition does not remove the doors they selected.
            Assert.Equal(3, (int)Host.Check(new[] {
                Host.Category(ObjectTypes.Wall), Host.Category(ObjectTypes.Door), Host.Category(ObjectTypes.Door, "Not included") })["totalElements"]);
        }

        [Fact]
        public void Check_ReportsParameterAndPropertyValuesOfEachType()
        {
            Host.Open();
            JObject check = Host.Check(new[] { Host.Category(ObjectTypes.Wall) },
                Host.Parameter("Height"), Host.Parameter("Thickness"), Host.Parameter("LoadBearing"),
                Host.Parameter("Fire rating", Host.FireRating), Host.Parameter("Storey", Host.Storey),
                Host.Parameter("Area", Host.Area), Host.Parameter("Checked", Host.Checked));

            // Three built-in rows and seven property rows: a name that is no built-in parameter adds none.
            Assert.Equal(10, check["elements"].First["parameters"].Count());
            Assert.Equal("3000", (string)Host.Row(check, 1, ParameterIds.Height)["value"]);
            // Expected doubles and booleans go through ToString instead of literals, so the
            // assertion holds under the culture the test runs in, for example "0,25" where a comma
            // is the decimal separator.
            Assert.Equal((0.25).ToString(), (string)Host.Row(check, 1, ParameterIds.Thickness)["value"]);
            Assert.Equal(true.ToString(), (string)Host.Row(check, 1, ParameterIds.LoadBearing)["value"]);
            Assert.Equal("EI 60", (string)Host.Row(check, 1, Host.FireRating)["value"]);
            Assert.Equal("2", (string)Host.Row(check, 1, Host.Storey)["value"]);
            Assert.Equal((12.5).ToString(), (string)Host.Row(check, 1, Host.Area)["value"]);
            Assert.Equal(true.ToString(), (string)Host.Row(check, 1, Host.Checked)["value"]);

            // Wall B has Height without a value, no Thickness, and its properties without values.
            JToken height = Host.Row(check, 2, ParameterIds.Height);
            // The present flag separates a parameter that exists without a value (present, empty)
            // from one that is absent (not present, also empty).
            Assert.True((bool)height["present"]);
            Assert.Equal("", (string)height["value"]);
            Assert.False((bool)Host.Row(check, 2, ParameterIds.Thickness)["present"]);
            Assert.Equal("", (string)Host.Row(check, 2, ParameterIds.Thickness)["value"]);
            Assert.Equal("", (string)Host.Row(check, 2, Host.Storey)["value"]);
        }

        [Fact]
        public void Check_ReportsAPropertyThatAnElementLacksAsNotPresent()
        {
            Host.Open();
            JObject check = Host.Check(new[] { Host.Category(ObjectTypes.Door) },
                Host.Parameter("Mark"), Host.Parameter("Storey", Host.Storey));
            // Element 4 is one of the doors the door condition selects; it lacks the Storey
            // property, so its row is still reported, as not present and with an empty value.
            JToken storey = Host.Row(check, 4, Host.Storey);
            Assert.False((bool)storey["present"]);
            Assert.Equal("", (string)storey["value"]);
        }
    }
}
