using System.Text;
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
        role.IsInRole = request.Form.ContainsKey("IsInRole" + role.Id);
        roles.UpdateRole(role);
    }
    return HomePage();
});
app.Run("http://localhost:64000");

// The roles as a form of checkboxes, submitted by the Save changes link.
static IResult HomePage()
{
    var html = new StringBuilder("<form method=\"post\">");
    foreach (var role in new Roles().GetRoles())
    {
        html.Append($"<p><input type=\"checkbox\" id=\"IsInRole\" name=\"IsInRole{role.Id}\"{(role.IsInRole ? " checked" : "")}> {role.Name}</p>");
    }
    html.Append("<a href=\"javascript:document.forms[0].submit()\">Save changes</a></form>");
    return Results.Content(html.ToString(), "text/html");
}
