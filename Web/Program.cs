/*
 * Serves one page at localhost:64000 that shows every role as a checkbox in a form. Posting the
 * form sets each role's flag from whether its field was sent, saves every role, and returns the
 * page again.
 */
using System.Linq;
using BLL;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var app = WebApplication.Create(args);
app.MapGet("/", HomePage);
app.MapPost("/", (HttpRequest request) =>
{
    var roles = new Roles();
    foreach (var role in roles.GetRoles())
    {
        // Browsers leave unticked checkboxes out of the form, so a missing key stores false.
        role.IsInRole = request.Form.ContainsKey("IsInRole" + role.Id);
        roles.UpdateRole(role);
    }
    return HomePage();
});
app.Run("http://localhost:64000");

static IResult HomePage()
{
    return Results.Content("<form method=\"post\">" + string.Concat(new Roles().GetRoles().Select(role =>
        $"<p><input type=\"checkbox\" id=\"IsInRole\" name=\"IsInRole{role.Id}\"{(role.IsInRole ? " checked" : "")}> {role.Name}</p>"))
        + "<a href=\"javascript:document.forms[0].submit()\">Save changes</a></form>", "text/html");
}
