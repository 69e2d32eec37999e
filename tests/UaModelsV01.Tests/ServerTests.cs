/*
 * Checks the server from outside and inside. One test runs the built program as a child process
 * and reads its console; one compares the embedded UANodeSet with the node id constants; one
 * starts a TestServerManager in this process, where the model resource is not found. The last
 * swaps Console.Out, which is process-wide, and restores it in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using GARMEREX.StackerII;
using GARMEREX.UaModelsV01;
using UnifiedAutomation.UaBase;
using UnifiedAutomation.UaServer;
using Xunit;

namespace GARMEREX.UaModelsV01.Tests
{
    public class ServerTests
    {
        [Fact]
        public async Task ProgramStartsLoadsTheModelAndStopsOnEnter()
        {
            string program = Path.Combine(AppContext.BaseDirectory, "UaModelsV01.dll");
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + program + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (Process process = Process.Start(start))
            {
                // The newline is written first, so it is already buffered when the program waits
                // for Enter and stops.
                process.StandardInput.WriteLine();
                // Output is read asynchronously before waiting, so a full stdout pipe cannot block
                // the child while WaitForExit waits.
                Task<string> read = process.StandardOutput.ReadToEndAsync();
                bool exited = process.WaitForExit(30000);
                // On the 30 s timeout the child is killed so it does not outlive the test.
                if (!exited) process.Kill();
                Assert.True(exited);
                string output = await read;

                Assert.Contains("Starting StackerIINodeManager.", output);
                Assert.Contains("Loading the StackerII Model.", output);
                Assert.Contains("Endpoint URL: opc.tcp://localhost:48030", output);
                Assert.Contains("Stopping StackerIINodeManager.", output);
                Assert.DoesNotContain("Failed to start", output);
                Assert.DoesNotContain("ERROR", output);
                Assert.Equal(0, process.ExitCode);
            }
        }

        [Fact]
        public void EmbeddedModelHasANodeForEveryIdConstant()
        {
            Assembly assembly = typeof(TestServerManager).Assembly;
            // Single fails the test if no resource, or more than one, ends with this name.
            string name = assembly.GetManifestResourceNames().Single(n => n.EndsWith(".uamodelsv01.xml"));
            XElement nodeSet = XDocument.Load(assembly.GetManifestResourceStream(name)).Root;
            XNamespace ua = nodeSet.Name.Namespace;
            // ImportUaNodeset maps ns=N to the file's Nth Uri, so ns=1 here must be the StackerII
            // namespace.
            Assert.Equal(Namespaces.StackerII, nodeSet.Element(ua + "NamespaceUris").Element(ua + "Uri").Value);
            string[] nodeIds = nodeSet.Elements().Select(e => (string)e.Attribute("NodeId")).ToArray();

            // Every public static field of the three classes is cast to ExpandedNodeId; a field of
            // another type would throw InvalidCastException.
            var ids = new[] { typeof(DataTypeIds), typeof(ObjectIds), typeof(VariableIds) }
                .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
                .Select(f => (ExpandedNodeId)f.GetValue(null)).ToArray();
            // Pins the count, so adding or removing a constant means updating 22.
            Assert.Equal(22, ids.Length);
            foreach (ExpandedNodeId id in ids)
            {
                Assert.Equal(Namespaces.StackerII, id.NamespaceUri);
                Assert.Contains("ns=1;i=" + id.Identifier, nodeIds);
            }
        }

        [Fact]
        public void MissingModelIsReportedAndTheServerKeepsRunning()
        {
            // The test host is the entry assembly here, and it embeds no model.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                ServerManager server = new TestServerManager();
                ApplicationInstance.Default.Start(server, null, server, false);
                Assert.Contains("Failed to start StackerIINodeManager", output.ToString());

                // The shutdown message is expected even though the node manager failed to start.
                server.Stop();
                Assert.Contains("Stopping StackerIINodeManager.", output.ToString());
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}
