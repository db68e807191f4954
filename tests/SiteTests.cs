using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using BLL;
using Xunit;

namespace Tests
{
    [Collection("Site")]
    public class SiteTests
    {
        private static readonly HttpClient Client = new HttpClient { BaseAddress = new Uri("http://localhost:64000/") };

        [Fact]
        public async Task HomePageListsEveryRoleWithItsTick()
        {
            var roles = new Roles();
            foreach (var role in roles.GetRoles())
            {
                role.IsInRole = role.Id % 2 == 1;
                roles.UpdateRole(role);
            }
            var page = await Client.GetStringAsync("");
            Assert.Equal(new[] { true, false, true, false }, roles.GetRoles().Select(role => role.IsInRole));
            foreach (var role in roles.GetRoles())
            {
                Assert.Contains($"name=\"IsInRole{role.Id}\"{(role.IsInRole ? " checked" : "")}> {role.Name}<", page);
            }
        }

        [Fact]
        public async Task SaveChangesStoresExactlyTheTickedBoxes()
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["IsInRole2"] = "on", ["IsInRole4"] = "on" });
            (await Client.PostAsync("", form)).EnsureSuccessStatusCode();
            Assert.Equal(new[] { false, true, false, true }, new Roles().GetRoles().Select(role => role.IsInRole));
            var page = await Client.GetStringAsync("");
            Assert.Contains("name=\"IsInRole1\">", page);
            Assert.Contains("name=\"IsInRole2\" checked>", page);
        }
    }
}
