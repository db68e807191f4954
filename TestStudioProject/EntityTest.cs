/*
 * Connects to a SQL Server database from a test step and logs role names. The step opens the
 * configuration of the running test assembly from the deployment directory and takes a named
 * connection string. It logs that string with its password removed, then reads every Name from the
 * Roles table and writes each one to the log.
 */
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using ArtOfTest.Common.UnitTesting;
using ArtOfTest.WebAii.Controls;
using ArtOfTest.WebAii.Controls.HtmlControls;
using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.Design;
using ArtOfTest.WebAii.Design.Execution;
using ArtOfTest.WebAii.Win32;
using ArtOfTest.WebAii.Win32.Dialogs;

namespace TestStudioProject
{
    public class EntityTest : BaseWebAiiTest
    {
        public Pages Pages => _pages ?? (_pages = new Pages(Manager.Current));

        private Pages _pages;

        [CodedStep(@"New Coded Step")]
        public void EntityTest_CodedStep() {

            var myAssembly = Assembly.GetExecutingAssembly();
            Log.WriteLine(myAssembly.ManifestModule.Name);
            Log.WriteLine(ExecutionContext.DeploymentDirectory);
            // OpenExeConfiguration appends .config to this path, so the file read is the one next
            // to the deployed test assembly.
            var config = ConfigurationManager.OpenExeConfiguration(Path.Combine(ExecutionContext.DeploymentDirectory, myAssembly.ManifestModule.Name));


            Assert.IsNotNull(config);
            // A missing entry yields null from the indexer, and this line then throws.
            var myConnectionString = config.ConnectionStrings.ConnectionStrings["TempDataBaseEntities2"].ConnectionString;
            var safeConnection = new SqlConnectionStringBuilder(myConnectionString);
            // Only the logged copy loses the password; the original string is still the one used
            // to open the connection.
            safeConnection.Remove("Password");
            Log.WriteLine(safeConnection.ConnectionString);
            using var conn = new SqlConnection(myConnectionString);
            conn.Open();
            Log.WriteLine(conn.Database);
            
            var myCommand = conn.CreateCommand();
            myCommand.CommandText = "SELECT Name FROM Roles";
  
            using var myReader = myCommand.ExecuteReader();
            
            while (myReader.Read())
            {
              Log.WriteLine("Value of Name column: " + myReader["Name"]);
            }
            myReader.Close();

            conn.Close();

        }
    }
}
