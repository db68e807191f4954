/*
 * Integration tests against the web app running at localhost:64000, driven over HTTP or through a
 * headless browser. They check what the page shows and what the shared Roles table then holds, and
 * they expect four roles. Because every test reads or writes the same database, the first and
 * third tests set the flags they check before checking them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using ArtOfTest.WebAii.Controls.HtmlControls;
using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.Design.Execution;
using BLL;
using TestStudioProject;
using ViewModels;
using Xunit;

namespace Tests
{
    public class RolesTests
    {
        private const string Url = "http://localhost:64000/";

        private static readonly HttpClient Client = new HttpClient();

        [Fact]
        public async Task SaveChangesStoresTheTicksAndTheHomePageListsEachRoleWithItsTick()
        {
            // Only roles 2 and 4 are ticked. The handler sets every role from whether its key was
            // sent, so roles 1 and 3 become false whatever they held before.
            await Client.PostAsync(Url, new FormUrlEncodedContent(new Dictionary<string, string> { ["IsInRole2"] = "on", ["IsInRole4"] = "on" }));
            var roles = new Roles().GetRoles();
            Assert.Equal(new[] { false, true, false, true }, roles.Select(role => role.IsInRole));
            var page = await Client.GetStringAsync(Url);
            // Each role's checkbox name, checked attribute and label must appear together exactly
            // as the page renders them.
            Assert.All(roles, role => Assert.Contains($"name=\"IsInRole{role.Id}\"{(role.IsInRole ? " checked" : "")}> {role.Name}<", page));
        }

        [Fact]
        public void EntityTestLogsTheConnectionWithoutItsPasswordAndTheRoles()
        {
            // The coded step runs here without the runner, so the directory the runner would set
            // is set by hand.
            ExecutionContext.DeploymentDirectory = AppContext.BaseDirectory;
            var test = new EntityTest();
            test.EntityTest_CodedStep();
            Assert.Contains("Initial Catalog=TempDataBase;User ID=sa\nTempDataBase\nValue of Name column: Administrator\nValue of Name column: Editor\n"
                + "Value of Name column: Author\nValue of Name column: Reader\n", test.Log.ToString());
        }

        [Fact]
        public void PageModelFindsEachControlAndCheckBoxTestTicksTheFirstRole()
        {
            // Role 1 is rewritten from a fresh view model first, so the tick checked at the end
            // has to come from the coded step.
            new Roles().UpdateRole(new RoleViewModel { Id = 1 });
            using (var manager = new Manager())
            {
                manager.ActiveBrowser.Driver.Navigate().GoToUrl(Url);
                var page = new Pages(manager).HomePage;
                Assert.All(new HtmlControl[] { page.SaveChangesLink, page.IsInRoleCheckBox, page.IsInRole1CheckBox, page.IsInRole2CheckBox, page.IsInRole3CheckBox, page.IsInRole4CheckBox }, Assert.NotNull);
                new CheckBoxTest().CheckBoxTest_CodedStep();
                // The element found earlier is read live, so it shows the state the coded step
                // left.
                Assert.True(page.IsInRole1CheckBox.BaseElement.WebElement.Selected);
            }
        }
    }
}
