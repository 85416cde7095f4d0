/*
 * Checks the status analyzer against small topic files written to a temporary directory, one per
 * test instance, which is deleted again in Dispose. Helpers wrap a body in a xanx root, run
 * Analyze over a list of paths, and load the HTML output as XML so XPath queries can read counts
 * and lists from it. The tests fix the Green, Yellow, Red and Gray classification rules, the
 * failure statuses for missing and malformed files, and that results keep input order. They also
 * fix which nodes count for each topic type, how the topic name is chosen, and that results throw
 * before Analyze runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;
using XANXStatusLibrary;

namespace XANXStatusLibrary.Tests
{
    public class XANXStatusAnalyzerTests : IDisposable
    {
        private const string Green = "<abstract>Does it.</abstract><syntax><func name=\"Green\"><m>x</m><return>y</return></func></syntax>";
        private const string Yellow = "<abstract>Does it.</abstract><syntax><func name=\"Yellow\"><m>TBD</m></func></syntax>";
        private const string Red = "<abstract> </abstract><syntax><func name=\"Red\"><m/></func></syntax>";
        private const string Gray = "<syntax><func name=\"Gray\"><m>x</m></func></syntax>";

        /// <summary>
        /// The GUID suffix keeps each test instance's files apart from those of other instances and
        /// runs.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "xanx-tests-" + Guid.NewGuid());

        public XANXStatusAnalyzerTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            // The recursive delete also removes every file the test wrote.
            Directory.Delete(m_dir, true);
        }

        private string Write(string name, string content)
        {
            string path = Path.Combine(m_dir, name);
            File.WriteAllText(path, content);
            return path;
        }

        private string Topic(string name, string body)
        {
            // IsXANXFile only accepts a xanx root element, so every topic body is wrapped in one.
            return Write(name, "<xanx>" + body + "</xanx>");
        }

        private static XANXStatusAnalyzer Run(params string[] paths)
        {
            XANXStatusAnalyzer analyzer = new XANXStatusAnalyzer();
            analyzer.Analyze(new List<string>(paths));
            return analyzer;
        }

        private XANXAnalyzedFile AnalyzeOne(string body)
        {
            // Single also asserts that the analyzer produced exactly one result entry for one
            // input path.
            return Run(Topic("one.xml", body)).Results.m_AnalyzedFiles.Single();
        }

        private static XmlDocument Html(string html)
        {
            XmlDocument xdoc = new XmlDocument();
            // LoadXml throws unless the generated HTML is well-formed XML, so every HTML test also
            // checks that property.
            xdoc.LoadXml(html);
            return xdoc;
        }

        private static string[] Texts(XmlDocument xdoc, string xpath)
        {
            return xdoc.SelectNodes(xpath).Cast<XmlNode>().Select(n => n.InnerText).ToArray();
        }

        [Fact]
        public void IsXANXFile_TakesOnlyReadableFilesWithXanxRoot()
        {
            Assert.True(XANXStatusAnalyzer.IsXANXFile(Topic("a.xml", Green)));
            // Files are rejected for a wrong root element, for malformed XML and for a missing
            // file.
            Assert.False(XANXStatusAnalyzer.IsXANXFile(Write("b.xml", "<other><xanx/></other>")));
            Assert.False(XANXStatusAnalyzer.IsXANXFile(Write("c.xml", "<xanx><abstract></xanx>")));
            Assert.False(XANXStatusAnalyzer.IsXANXFile(Path.Combine(m_dir, "missing.xml")));
        }

        [Fact]
        public void Analyze_GivesEachFileItsStatusAndTopicName()
        {
            string green = Topic("green.xml", Green);
            string missing = Path.Combine(m_dir, "missing.xml");
            string invalid = Write("invalid.xml", "<xanx>");
            // The good files come first and the two failures last, so indices 0 to 3 and 4 to 5
            // check that results keep input order.
            List<XANXAnalyzedFile> files = Run(green, Topic("yellow.xml", Yellow), Topic("red.xml", Red),
                Topic("gray.xml", Gray), missing, invalid).Results.m_AnalyzedFiles;

            Assert.Equal(
                new[] { "Green_Rewritten", "Yellow_SomeWorkDone", "Red_NoWorkDone", "Gray_NotConverting" },
                files.Take(4).Select(f => f.m_eConversionStatus.ToString()));
            Assert.All(files.Take(4), f => Assert.Equal(XANXAnalyzedFile.AnalyzedStatus.Succeeded, f.m_eAnalyzeStatus));
            Assert.Equal(new[] { "Green", "Yellow", "Red", "Gray" }, files.Take(4).Select(f => f.m_sMethodName));
            // A successful entry stores the full path, while the failed entries below keep the
            // path exactly as given.
            Assert.Equal(Path.GetFullPath(green), files[0].m_sFileName);
            Assert.Equal(XANXAnalyzedFile.AnalyzedStatus.Failed_NotFound, files[4].m_eAnalyzeStatus);
            Assert.Equal(missing, files[4].m_sFileName);
            Assert.Equal(XANXAnalyzedFile.AnalyzedStatus.Failed_NotValidXML, files[5].m_eAnalyzeStatus);
            Assert.Equal(invalid, files[5].m_sFileName);
        }

        [Fact]
        public void ResultHTML_CountsAndListsCategoriesAndErrors()
        {
            string green = Topic("green.xml", Green);
            string missing = Path.Combine(m_dir, "missing.xml");
            string invalid = Write("invalid.xml", "<xanx>");
            XmlDocument html = Html(Run(green, Topic("green2.xml", Green), Topic("red.xml", Red), missing, invalid).ResultHTML);

            // The third cell holds the count. Here green and green2 give 2, red gives 1, and TOTAL
            // is 3 of the 5 inputs because the missing and invalid files are left out.
            Assert.Equal("2", Texts(html, "//tr[td='All Syntax Documented']/td[3]").Single());
            Assert.Equal("0", Texts(html, "//tr[td='Some Syntax Missing']/td[3]").Single());
            Assert.Equal("1", Texts(html, "//tr[td='No Syntax Documented']/td[3]").Single());
            Assert.Equal("3", Texts(html, "//tr[td='TOTAL']/td[3]").Single());
            Assert.Equal(new[] { Path.GetFullPath(green), Path.Combine(m_dir, "green2.xml") }, Texts(html, "//span[@id='complete']//td"));
            // An empty category still renders one row with a placeholder text.
            Assert.Equal(new[] { "No Files In This Category" }, Texts(html, "//span[@id='copy_over_complete']//td"));
            // Each error kind gets a heading with its count, followed by the paths as given.
            Assert.Equal(new[] { "Files Not Found - 1 files", "Files With Invalid XML - 1 files" }, Texts(html, "//blockquote/h5"));
            Assert.Equal(new[] { missing, invalid }, Texts(html, "//blockquote/ul/li"));
            Assert.Empty(Texts(html, "//p[.='No analysis errors reported!']"));

            // With no failures the run prints the "no errors" paragraph and leaves out the error
            // blockquote.
            XmlDocument clean = Html(Run(green).ResultHTML);
            Assert.Single(Texts(clean, "//p[.='No analysis errors reported!']"));
            Assert.Empty(Texts(clean, "//blockquote"));
        }

        [Fact]
        public void NameCountHTML_GivesOneRowPerNameSortedByCount()
        {
            // Three Green, two Yellow and one Red topic give the name counts 3, 2 and 1.
            XmlDocument html = Html(Run(Topic("a.xml", Green), Topic("b.xml", Yellow), Topic("c.xml", Green),
                Topic("d.xml", Yellow), Topic("e.xml", Green), Topic("f.xml", Red)).NameCountHTML);

            // Only rows that contain td cells are read, and they are expected in ascending order
            // of count.
            Assert.Equal(new[] { "1 Red", "2 Yellow", "3 Green" },
                html.SelectNodes("//tr[td]").Cast<XmlNode>().Select(tr => tr.ChildNodes[0].InnerText + " " + tr.ChildNodes[1].InnerText));
        }

        [Fact]
        public void Results_ThrowBeforeAnalyzeHasRun()
        {
            XANXStatusAnalyzer analyzer = new XANXStatusAnalyzer();
            // Assert.Throws requires exactly System.Exception, so a derived exception type would
            // fail this test.
            Assert.Throws<Exception>(() => analyzer.ResultHTML);
            Assert.Throws<Exception>(() => analyzer.NameCountHTML);
            Assert.Throws<Exception>(() => analyzer.Results);
        }

        [Fact]
        public void Analyze_HiddenAbstractIsGray()
        {
            // The show="0" attribute makes the topic Gray even though its abstract and m are
            // written.
            Assert.Equal(XANXAnalyzedFile.ConversionStatus.Gray_NotConverting,
                AnalyzeOne("<abstract show=\"0\">Does it.</abstract><syntax><func name=\"f\"><m>x</m></func></syntax>").m_eConversionStatus);
        }

        [Theory]
        [InlineData("", XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone)]
        [InlineData(" \n ", XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone)]
        [InlineData(" TBD ", XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone)]
        [InlineData("tbd", XANXAnalyzedFile.ConversionStatus.Green_Rewritten)]
        public void Analyze_EmptyBlankAndTBDAreNotWritten(string text, XANXAnalyzedFile.ConversionStatus expected)
        {
            string body = "<abstract show=\"1\">Does it.</abstract><syntax><func name=\"f\"><m>" + text + "</m></func></syntax>";
            Assert.Equal(expected, AnalyzeOne(body).m_eConversionStatus);
        }

        [Theory]
        [InlineData("<func name=\"f\"><m>x</m><return>TBD</return></func>", XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone)]
        [InlineData("<prop name=\"p\"><m>TBD</m></prop>", XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone)]
        [InlineData("<prop name=\"p\"><return>TBD</return></prop>", XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone)]
        [InlineData("<event name=\"e\"><m>TBD</m></event>", XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone)]
        [InlineData("<event name=\"e\"><return>TBD</return></event>", XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone)]
        [InlineData("<enum name=\"e\"><m>TBD</m></enum>", XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone)]
        [InlineData("<enum name=\"e\"><m>x</m><return>TBD</return></enum>", XANXAnalyzedFile.ConversionStatus.Green_Rewritten)]
        [InlineData("<constructor><m>TBD</m></constructor>", XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone)]
        [InlineData("<constructor><m>x</m><return>TBD</return></constructor>", XANXAnalyzedFile.ConversionStatus.Green_Rewritten)]
        [InlineData("<func name=\"f\"><p><m>TBD</m></p></func>", XANXAnalyzedFile.ConversionStatus.Green_Rewritten)]
        [InlineData("<structure name=\"c\"><m>TBD</m><return>TBD</return></structure>", XANXAnalyzedFile.ConversionStatus.Green_Rewritten)]
        [InlineData("<namespace name=\"n\"><m>TBD</m></namespace>", XANXAnalyzedFile.ConversionStatus.Green_Rewritten)]
        public void Analyze_CountsTheMAndReturnNodesOfEachTopicType(string syntax, XANXAnalyzedFile.ConversionStatus expected)
        {
            Assert.Equal(expected, AnalyzeOne("<abstract>Does it.</abstract><syntax>" + syntax + "</syntax>").m_eConversionStatus);
        }

        [Fact]
        public void Analyze_ClassWithUnwrittenAbstractIsRed()
        {
            // The structure's m is written, so the TBD abstract alone makes it Red.
            Assert.Equal(XANXAnalyzedFile.ConversionStatus.Red_NoWorkDone,
                AnalyzeOne("<abstract>TBD</abstract><syntax><structure name=\"c\"><m>x</m></structure></syntax>").m_eConversionStatus);
        }

        [Theory]
        [InlineData("<title>T</title><syntax><namespace name=\"N\"/></syntax>", "N")]
        [InlineData("<title>T</title><abstract>Does it.</abstract>", "T")]
        [InlineData("<syntax><prop/></syntax>", "(Unknown)")]
        [InlineData("<abstract>Does it.</abstract>", "(Unknown)")]
        public void Analyze_TopicNameComesFromSyntaxNameElseTitle(string body, string expected)
        {
            Assert.Equal(expected, AnalyzeOne(body).m_sMethodName);
        }
    }
}
