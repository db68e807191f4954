// The stand-in's test host: runs each coded step of assembly args[0] on a fresh page of URL args[1]; exits 1 when one fails.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.Design.Execution;

var path = Path.GetFullPath(args[0]);
var resolver = new AssemblyDependencyResolver(path);
AssemblyLoadContext.Default.Resolving += (context, name) => resolver.ResolveAssemblyToPath(name) is string file ? context.LoadFromAssemblyPath(file) : null;
ExecutionContext.DeploymentDirectory = Path.GetDirectoryName(path);
var steps = Assembly.LoadFrom(path).GetTypes().SelectMany(type => type.GetMethods()).Where(step => step.IsDefined(typeof(CodedStepAttribute))).ToList();
var failed = 0;
using (var manager = new Manager())
{
    foreach (var step in steps)
    {
        manager.ActiveBrowser.Driver.Navigate().GoToUrl(args[1]);
        var test = (BaseWebAiiTest)Activator.CreateInstance(step.DeclaringType);
        try
        {
            step.Invoke(test, null);
            Console.WriteLine(test.Log + "Passed: " + step.Name);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(test.Log + "Failed: " + step.Name + ": " + e.InnerException.Message);
            failed++;
        }
    }
}
Console.WriteLine($"{steps.Count - failed} passed, {failed} failed");
return failed > 0 ? 1 : 0;
