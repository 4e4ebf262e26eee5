/*
 * Checks a console harness by writing XML fixtures into a fresh temporary folder that is made the
 * current directory, then calling harness entry points and checking what they print or return. The
 * constructor creates and enters the folder, and Dispose leaves and deletes it. Run swaps
 * Console.Out for a buffer and splits the captured text into lines. Each test writes its fixtures
 * before running the harness, so the files exist when the harness reads them.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using ximple_dev_csharp;

namespace XmlNavigation.Tests
{
    /// <summary>
    /// Runs the harness in a folder of documents the tests write, at the relative paths its code
    /// names, and reads what it prints. The harness works in the current folder, so these tests
    /// run one at a time.
    /// </summary>
    public class HarnessTests : IDisposable
    {
        /// <summary>
        /// The nav_0_1 variant changes only level1's textCount from 2 to 3, and the test expects
        /// test4 still to pass and test5 to fail for it.
        /// </summary>
        private const string Counted = "<?xml version='1.0'?>\n<root textCount='2'>text<level1 textCount='2'>a<!--c--><level2 textCount='0'/></level1><?pi x?></root>";
        /// <summary>
        /// In this fixture each attr equals the element's count of child elements: root has two
        /// a:level1 children and attr='2'. The nav_40_1 variant raises root's attr to 3, which
        /// breaks this.
        /// </summary>
        private const string Namespaced = "<?xml version='1.0'?>\n<root attr='2' xmlns:a='level1' xmlns:b='level2' xmlns:c='level3'>"
            + "<a:level1 attr='1'><b:level2 attr='1'><c:level3 attr='0'/></b:level2></a:level1><a:level1 attr='0'/></root>";
        private const string Plain = "<?xml version='1.0'?>\n<root attr='2'><level1 attr='1'><level2 attr='2'><level3 attr='0'/><level3 attr='0'/></level2></level1><level1 attr='0'/></root>";
        /// <summary>
        /// The ap_0_1 variant turns the second level2:level2 under the first level1:level1 into a
        /// level1:level1.
        /// </summary>
        private const string Prefixed = "<?xml version='1.0'?>\n<root xmlns:level1='l1' xmlns:level2='l2'>"
            + "<level1:level1><level2:level2/><level2:level2/></level1:level1><level1:level1><level2:level2/></level1:level1></root>";

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder. The "N"
        /// format gives 32 hex digits with no hyphens.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "harness" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This is captured when the field is initialized, before the constructor changes the
        /// current directory.
        /// </summary>
        private readonly string m_Previous = Environment.CurrentDirectory;

        public HarnessTests()
        {
            Directory.CreateDirectory(m_Folder);
            Environment.CurrentDirectory = m_Folder;
        }

        public void Dispose()
        {
            // The working directory is restored first so the process is no longer inside the
            // folder when it is deleted recursively.
            Environment.CurrentDirectory = m_Previous;
            Directory.Delete(m_Folder, true);
        }

        private static void Write(string path, string text)
        {
            // Creates the missing parent folders of the resolved path so that WriteAllText has a
            // folder to write into.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, text);
        }

        private static string[] Run(Action harness)
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                harness();
            }
            finally
            {
                // Restoring in finally keeps a throwing harness from leaving later output
                // redirected.
                Console.SetOut(console);
            }
            // Splitting on '\n' and trimming '\r' handles both line-ending styles. A trailing
            // newline leaves one empty final element.
            return output.ToString().Split('\n').Select(line => line.TrimEnd('\r')).ToArray();
        }

        [Fact]
        public void MainPassesWellShapedFilesAndFailsTheRest()
        {
            Write("c:\\xml\\cdata2.xml", "<a>x<![CDATA[<y>]]>z</a>");
            Write("c:/benchmark_2.7/xml_old2/nav_0_0.xml", Counted);
            Write("c:/benchmark_2.7/xml_old2/nav_0_1.xml", Counted.Replace("<level1 textCount='2'>", "<level1 textCount='3'>"));
            Write("c:/benchmark_2.7/xml/nav_40_0.xml", Namespaced);
            Write("c:/benchmark_2.7/xml/nav_40_1.xml", Namespaced.Replace("<root attr='2'", "<root attr='3'"));
            Write("c:/benchmark_2.7/xml/ap_0_0.xml", Prefixed);
            Write("c:/benchmark_2.7/xml/ap_0_1.xml", Prefixed.Replace("<level2:level2/><level2:level2/>", "<level2:level2/><level1:level1/>"));

            string[] lines = Run(() => XmlNavigationTests.Main(new string[0]));

            Assert.Equal("x<y>z", lines[0]);
            Func<string, string[]> about = file => lines.Where(line => line.StartsWith("c://benchmark_2.7//" + file + " ")).ToArray();
            Assert.Equal(new[] { "passed! test4", "passed! test4", "passed! test5", "passed! test5" },
                about("xml_old2//nav_0_0.xml").Select(line => line.Substring(line.IndexOf(' ') + 1)));
            Assert.Equal(new[] { "passed! test4", "passed! test4", "failed test5", "failed test5" },
                about("xml_old2//nav_0_1.xml").Select(line => line.Substring(line.IndexOf(' ') + 1)));
            Assert.All(about("xml//nav_40_0.xml"), line => Assert.EndsWith(" passed!", line));
            Assert.All(about("xml//nav_40_1.xml"), line => Assert.EndsWith(" failed!", line));
            Assert.All(about("xml//ap_0_0.xml"), line => Assert.EndsWith(" passed!", line));
            Assert.All(about("xml//ap_0_1.xml"), line => Assert.EndsWith(" failed!", line));
            Assert.Equal(4, about("xml//ap_0_1.xml").Length);
            // nav_39_4.xml is never written, so all four of its results are expected to fail.
            Assert.Equal(new[] { "failed test4", "failed test4", "failed test5", "failed test5" },
                about("xml_old2//nav_39_4.xml").Select(line => line.Substring(line.IndexOf(' ') + 1)));
            // ap_39_4.xml is also never written, yet four lines are still expected for it.
            Assert.Equal(4, about("xml//ap_39_4.xml").Length);
        }

        [Fact]
        public void NamespaceDeclarationsAreRejectedAndAcceptedAsTheCommentsExpect()
        {
            string[] lines = Run(() => XmlNavigationTests.checkNamespaceDeclarations());
            // Trimming comes before the "test" prefix check, so indented result lines also count.
            string[] results = lines.Select(line => line.Trim()).Where(line => line.StartsWith("test")).ToArray();
            // test17 is no parse case: it moves to the first child in namespace "--" named a, and
            // the root's children are a (no namespace) and cde:ggg, so it finds none.
            Assert.Equal(new string[0], results.Where(line => !line.Contains(" ok") && !line.StartsWith("test17 ")).ToArray());
            // Distinct collapses repeated ok lines for the same test, so each of test1 to test21
            // except test17 must appear exactly once.
            Assert.Equal(Enumerable.Range(1, 21).Where(n => n != 17).Select(n => "test" + n),
                results.Where(line => line.Contains(" ok")).Select(line => line.Substring(0, line.IndexOf(' '))).Distinct());
        }

        [Fact]
        public void TextInsertedAfterTheHeadIsWritten()
        {
            // insertTextAfterHead writes t1111.xml into this folder, so the folder must exist
            // first.
            Directory.CreateDirectory("c:/xml");
            XmlNavigationTests.insertTextAfterHead();
            Assert.EndsWith("<a>text</a>", File.ReadAllText("c:/xml/t1111.xml"));
        }

        [Fact]
        public void RecoveryWalksAndIndexesAgreeOnAGoodDocument()
        {
            Write("plain.xml", Plain);
            Assert.True(XmlNavigationTests.testRecoverNode("plain.xml", 3));
            Assert.True(XmlNavigationTests.CheckTreeStructure("plain.xml", 3));
            Assert.True(XmlNavigationTests.testIndex("plain.xml", 5));
            // level2 has two level3 children, so setting its attr to 1 breaks the count rule that
            // Plain keeps. Both the structure check and the index check are expected to catch
            // this.
            Write("wrong.xml", Plain.Replace("<level2 attr='2'>", "<level2 attr='1'>"));
            Assert.False(XmlNavigationTests.CheckTreeStructure("wrong.xml", 3));
            Assert.False(XmlNavigationTests.testIndex("wrong.xml", 5));
        }
    }
}
