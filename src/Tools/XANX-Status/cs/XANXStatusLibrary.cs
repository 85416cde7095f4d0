/*
 * Scans a list of XML documentation files, classifies each one by how much of its description text
 * is filled in, and renders the tallies as HTML report strings. Analyze is the entry point: it
 * loads each path with external resolution off and records missing or malformed files in the
 * shared XANXStatusAnalyzerResults. It turns each loaded document into an XANXAnalyzedFile through
 * AnalyzeXANXDocument, then builds both reports from that shared list. The counting and listing
 * helpers all walk m_Results.m_AnalyzedFiles, so their numbers only mean something after Analyze
 * has filled it. ResultHTML, NameCountHTML and Results throw until Analyze has finished, and each
 * call to Analyze clears and rebuilds everything.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;

namespace XANXStatusLibrary
{
    /// <summary>
    /// One instance holds the outcome of its latest Analyze call. The report builders read that
    /// stored state instead of taking it as parameters, so they must run after the result list is
    /// complete.
    /// </summary>
    public class XANXStatusAnalyzer
    {
        /// <summary>
        /// Status report built by CreateHTML; a string field, so it is null until the first
        /// Analyze.
        /// </summary>
        private string m_ResultHTML;
        /// <summary>
        /// Count-per-topic-name table built by CreateNameCountHTML.
        /// </summary>
        private string m_NameCountHTML;
        /// <summary>
        /// Set only at the end of Analyze, after both HTML strings exist; the public properties
        /// check it before returning anything.
        /// </summary>
        private bool m_fHasResults;
        private int m_privateJunkMethodCount;
        /// <summary>
        /// Result store that every counting and listing helper reads. It is created once and
        /// cleared at the start of each Analyze rather than replaced, so a reference taken earlier
        /// from Results sees the new data.
        /// </summary>
        private XANXStatusAnalyzerResults m_Results;

        /// <summary>
        /// Starts with no results, so the report properties throw until Analyze runs.
        /// </summary>
        public XANXStatusAnalyzer()
        {
            m_fHasResults = false;
            m_Results = new XANXStatusAnalyzerResults();
            m_privateJunkMethodCount = 0;
        }

        /// <summary>
        /// Returns true only when the path exists, the file parses as XML and its document element
        /// is named xanx. A missing file or an XmlException yields false instead of an error.
        /// </summary>
        public static bool IsXANXFile(string fullpath)
        {
            // Cannot throw error here because we need this to be usable in inteli-sense-enabled scripts which can throw an
            //  error if the underlying file is not there.
            if (File.Exists(fullpath))
            {
                XmlDocument xdoc = new XmlDocument();
                // With no resolver, the parser does not fetch external DTDs or entities that the
                // file references.
                xdoc.XmlResolver = null;
                try
                {
                    xdoc.Load(fullpath);
                }
                catch(XmlException)
                {
                    return false;
                }

                // SelectNodes with a bare name, called on the document node, matches only the root
                // element, so a xanx element nested deeper does not count.
                if (xdoc.SelectNodes("xanx").Count > 0)
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Processes the paths in order. A path that does not exist or fails to parse is recorded
        /// in the results and skipped, so one bad file does not stop the run. The return value is
        /// always true. Both HTML builders run after the loop because they read the completed
        /// result list.
        /// </summary>
        public bool Analyze(List<string> paths)
        {
            // Clearing first keeps results from an earlier call from being counted again.
            m_Results.Clear();
            foreach (string path in paths)
            {
                if (File.Exists(path))
                {
                    XmlDocument xdoc = new XmlDocument();
                    // As in IsXANXFile, resolution of external references is turned off.
                    xdoc.XmlResolver = null;
                    try
                    {
                        xdoc.Load(path);
                    }
                    catch(XmlException)
                    {
                        // Recorded through the results object rather than as an XANXAnalyzedFile,
                        // and continue skips analysis for this path.
                        this.m_Results.AddXMLErrorFile(path);
                        continue;
                    }
                    // The root name is not checked here: any well-formed XML is analyzed, and one
                    // without an xanx/abstract element comes back gray.
                    XANXAnalyzedFile analyzed = AnalyzeXANXDocument(xdoc);
                    m_Results.m_AnalyzedFiles.Add(analyzed);
                }
                else
                {
                    m_Results.AddNotExistFile(path);
                }
            }

            CreateHTML();
            CreateNameCountHTML();

            // Set last, so the properties only unlock once both reports exist.
            m_fHasResults = true;

            return true;
        }

        /// <summary>
        /// Groups analyzed files by m_sMethodName with a linear search over the entries built so
        /// far, then emits a two-column table. For example, files named A, B, A give the entries
        /// A=2 and B=1.
        /// </summary>
        private void CreateNameCountHTML()
        {
            List<XANXStatusNameCountEntry> nameCounts = new List<XANXStatusNameCountEntry>();
            foreach (XANXAnalyzedFile current in m_Results.m_AnalyzedFiles)
            {
                // fDidHit records whether the name already has an entry; when it stays false, a
                // new entry with count 1 is appended.
                bool fDidHit = false;
                foreach(XANXStatusNameCountEntry entry in nameCounts)
                {
                    // String == is an ordinal, case-sensitive comparison, so names differing only
                    // in case get separate rows.
                    if (entry.Name == current.m_sMethodName)
                    {
                        entry.Count += 1;
                        fDidHit = true;
                        break;
                    }
                }
                if (!fDidHit)
                {
                    XANXStatusNameCountEntry newEntry = new XANXStatusNameCountEntry();
                    newEntry.Name = current.m_sMethodName;
                    newEntry.Count = 1;
                    nameCounts.Add(newEntry);
                }
            }

            // The order comes from the entry type's own comparison; List.Sort throws
            // InvalidOperationException if that type has no default comparer.
            nameCounts.Sort();

            // HTML
            StringWriter sw = new StringWriter();
            // XmlTextWriter keeps the output well-formed, so each WriteStartElement must be
            // matched by a WriteEndElement. The extra indentation in the source mirrors that
            // nesting.
            XmlTextWriter xtw = new XmlTextWriter(sw);
            xtw.Formatting = Formatting.Indented;
            xtw.WriteStartElement("html");
                xtw.WriteStartElement("body");
                    xtw.WriteStartElement("table");
                        xtw.WriteStartElement("tr");
                            xtw.WriteElementString("th", "Count");
                            xtw.WriteElementString("th", "Method Name");
                        xtw.WriteEndElement();

                        foreach (XANXStatusNameCountEntry entry in nameCounts)
                        {
                            xtw.WriteStartElement("tr");
                                // WriteElementString escapes characters such as < and & in names,
                                // so they appear as text.
                                xtw.WriteElementString("td",entry.Count.ToString());
                                xtw.WriteElementString("td", entry.Name);
                            xtw.WriteEndElement();
                        }
                    xtw.WriteEndElement();
                xtw.WriteEndElement();
            xtw.WriteEndElement();
            m_NameCountHTML = sw.ToString();
        }

        /// <summary>
        /// Builds the main report: a toggle script, a heading, the conversion tables and
        /// per-category lists, then the error sections. The two final WriteEndElement calls close
        /// body and html, because head is closed right after its script.
        /// </summary>
        private void CreateHTML()
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter xtw = new XmlTextWriter(sw);
            xtw.Formatting = Formatting.Indented;
            xtw.WriteStartElement("html");
            xtw.WriteStartElement("body");

            xtw.WriteStartElement("head");
                xtw.WriteStartElement("script");
                    xtw.WriteAttributeString("language", "JavaScript");
                    // WriteRaw bypasses escaping, so the quotes in the script stay literal.
                    // toggleVisibility flips an element's display between none and block, and the
                    // Show/Hide links written by WriteCategoryCounts call it.
                    xtw.WriteRaw("function toggleVisibility(me){if (me.style.display==\"none\"){me.style.display=\"block\";}else {me.style.display=\"none\";}}");
                xtw.WriteEndElement();
            xtw.WriteEndElement();


            xtw.WriteElementString("h4", "XANX Documentation Status");

            // The conversion tables come before the error lists, so the report leads with totals
            // for succeeded files.
            HTMLWriteConversionStatus(xtw);
            HTMLWriteErrorStatus(xtw);

            xtw.WriteEndElement();
            xtw.WriteEndElement();

            m_ResultHTML = sw.ToString();
        }

        /// <summary>
        /// Writes the complete/incomplete/total table and the collapsible file lists. Counts
        /// include only files whose analysis succeeded, and each percentage is that count over all
        /// succeeded files.
        /// </summary>
        private void HTMLWriteConversionStatus(XmlTextWriter xtw)
        {
            int totalCount = GetTotalCount();
            // With no succeeded files nothing is written, not even the category lists, and no
            // percentage is computed from a zero denominator.
            if (totalCount <= 0)
                return;

            int redNoMatchCount = GetAnalyzedCountConversion(XANXAnalyzedFile.ConversionStatus.Red_NoMatch);
            int redNoWorkDoneCount = GetAnalyzedCountConversion(XANXAnalyzedFile.ConversionStatus.Red_NoWorkDone);
            int yellowCount = GetAnalyzedCountConversion(XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone);
            int greenCount = GetAnalyzedCountConversion(XANXAnalyzedFile.ConversionStatus.Green_Rewritten);
            int greyCount = GetAnalyzedCountConversion(XANXAnalyzedFile.ConversionStatus.Gray_NotConverting);

            // The cast to float comes before the division; integer division would turn 3 of 4 into
            // 0 instead of 0.75.
            float redNoMatchPercent = (float)redNoMatchCount / totalCount;
            float redNoWorkDonePercent = (float)redNoWorkDoneCount / totalCount;
            float yellowPercent = (float)yellowCount / totalCount;
            float greenPercent = (float)greenCount / totalCount;
            float greyPercent = (float)greyCount / totalCount;

            // These labels are reused as the headings of the per-category lists below, so the
            // table rows and the lists read the same.
            string greentext = "All Syntax Documented";
            string yellowtext = "Some Syntax Missing";
            string redtext = "No Syntax Documented";
            string greytext = "Automatically-Generated (Member Pages, Etc)";


            xtw.WriteStartElement("table");
            xtw.WriteAttributeString("border", "1");

            // COMPLETE SECTION
            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("th");
            xtw.WriteAttributeString("colspan", "4");
            xtw.WriteString("Complete");
            xtw.WriteEndElement();
            xtw.WriteEndElement();

            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("th");
            xtw.WriteAttributeString("width", "20px");
            xtw.WriteEndElement();
            xtw.WriteElementString("th", "");
            xtw.WriteElementString("th", "Pages");
            xtw.WriteElementString("th", "% of Total");
            xtw.WriteEndElement();

            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("td");
            xtw.WriteAttributeString("bgcolor", "#00FF00");
            xtw.WriteEndElement();
            xtw.WriteElementString("td", greentext);
            xtw.WriteElementString("td", greenCount.ToString());
            // P2 formats a ratio as a percentage with two decimals. For example, 0.75 shows as
            // 75.00%, with symbol placement following the current culture.
            xtw.WriteElementString("td", greenPercent.ToString("P2"));
            xtw.WriteEndElement();


            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("td");
            xtw.WriteAttributeString("bgcolor", "#00AA00");
            xtw.WriteEndElement();
            xtw.WriteElementString("td", greytext);
            xtw.WriteElementString("td", greyCount.ToString());
            xtw.WriteElementString("td", greyPercent.ToString("P2"));
            xtw.WriteEndElement();

            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("th");
            xtw.WriteEndElement();
            xtw.WriteElementString("th", "TOTAL COMPLETE");
            xtw.WriteElementString("th", (greyCount + greenCount).ToString());
            // The total adds the two unrounded ratios, so it can differ in the last digit from the
            // sum of the two values shown above it.
            xtw.WriteElementString("th", (greyPercent + greenPercent).ToString("P2"));
            xtw.WriteEndElement();
            // An empty tr serves as a spacer row between sections.
            xtw.WriteElementString("tr", "");

            // INCOMPLETE SECTION
            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("th");
            xtw.WriteAttributeString("colspan", "4");
            xtw.WriteString("Incomplete");
            xtw.WriteEndElement();
            xtw.WriteEndElement();

            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("th");
            xtw.WriteAttributeString("width", "20px");
            xtw.WriteEndElement();
            xtw.WriteElementString("th", "");
            xtw.WriteElementString("th", "Pages");
            xtw.WriteElementString("th", "% of Total");
            xtw.WriteEndElement();

            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("td");
            xtw.WriteAttributeString("bgcolor", "#FFFF00");
            xtw.WriteEndElement();
            xtw.WriteElementString("td", yellowtext);
            xtw.WriteElementString("td", yellowCount.ToString());
            xtw.WriteElementString("td", yellowPercent.ToString("P2"));
            xtw.WriteEndElement();


            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("td");
            xtw.WriteAttributeString("bgcolor", "#FF0000");
            xtw.WriteEndElement();
            xtw.WriteElementString("td", redtext);
            // This row shows the Red_NoWorkDone count under the no-syntax label, and the
            // incomplete total below adds it to the yellow count.
            xtw.WriteElementString("td", redNoWorkDoneCount.ToString());
            xtw.WriteElementString("td", redNoWorkDonePercent.ToString("P2"));
            xtw.WriteEndElement();

            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("th");
            xtw.WriteEndElement();
            xtw.WriteElementString("th", "TOTAL INCOMPLETE");
            xtw.WriteElementString("th", (redNoWorkDoneCount+yellowCount).ToString());
            xtw.WriteElementString("th", (redNoWorkDonePercent+yellowPercent).ToString("P2"));
            xtw.WriteEndElement();

            xtw.WriteElementString("tr", "");


            // TOTAL SECTION
            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("th");
            xtw.WriteAttributeString("colspan", "4");
            xtw.WriteString("Total Pages");
            xtw.WriteEndElement();
            xtw.WriteEndElement();

            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("th");
            xtw.WriteAttributeString("width", "20px");
            xtw.WriteEndElement();
            xtw.WriteElementString("th", "");
            xtw.WriteElementString("th", "Pages");
            xtw.WriteElementString("th", "% of Total");
            xtw.WriteEndElement();

            // The total row gives the succeeded-file count with an empty percent cell.
            HTMLWriteTotalRow(xtw, totalCount);

            // Closes the table before the lists, which are written as siblings after it.
            xtw.WriteEndElement();
            // BEGIN PER-CATEGORY LISTS
            WriteCategoryCounts(greentext, "complete", XANXAnalyzedFile.ConversionStatus.Green_Rewritten, "#CCFFCC", xtw);
            WriteCategoryCounts(greytext, "gray_files", XANXAnalyzedFile.ConversionStatus.Gray_NotConverting, "#AACCAA", xtw);

            WriteCategoryCounts(yellowtext, "copy_over_complete", XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone, "#FFFFCC", xtw);

            WriteCategoryCounts(redtext, "incomplete", XANXAnalyzedFile.ConversionStatus.Red_NoWorkDone, "#FFCCCC", xtw);
        }

        /// <summary>
        /// Writes a heading, a Show/Hide link and a hidden span holding a one-column table of the
        /// file names whose conversion status matches convStatus. It does not filter on analysis
        /// status, so every entry in the list with that conversion status is shown.
        /// </summary>
        private void WriteCategoryCounts(string displayName, string divName, XANXAnalyzedFile.ConversionStatus convStatus, string colorString, XmlTextWriter xtw)
        {
            xtw.WriteElementString("p", "");
            xtw.WriteElementString("i", displayName);
            xtw.WriteStartElement("span");
                xtw.WriteAttributeString("style", "font-size:0.8em");
                xtw.WriteStartElement("a");
                    xtw.WriteAttributeString("href", "#");
                    // The bare id is passed to toggleVisibility. Browsers expose an element with
                    // an id as a global of that name, so divName must be a valid script
                    // identifier, such as copy_over_complete.
                    xtw.WriteAttributeString("onclick", "toggleVisibility(" + divName + ")");
                    xtw.WriteString("Show/Hide");
                xtw.WriteEndElement();
            xtw.WriteEndElement();
            xtw.WriteStartElement("span");
                xtw.WriteAttributeString("id", divName);
                // Lists start hidden until the link sets display to block.
                xtw.WriteAttributeString("style", "display:none");
                    xtw.WriteStartElement("table");
                        xtw.WriteAttributeString("bgcolor", colorString);

                        int count = 0;
                        foreach(XANXAnalyzedFile current in m_Results.m_AnalyzedFiles)
                        {
                            if (current.m_eConversionStatus == convStatus)
                            {
                                xtw.WriteStartElement("tr");
                                    xtw.WriteElementString("td", current.m_sFileName);
                                xtw.WriteEndElement();
                                count++;
                            }
                        }
                        // An empty category still gets a placeholder row, so its table is never
                        // empty.
                        if (count == 0)
                        {
                            xtw.WriteStartElement("tr");
                                xtw.WriteElementString("td", "No Files In This Category");
                            xtw.WriteEndElement();
                        }
                    xtw.WriteEndElement();
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Writes a notice when no analyzed entry has a non-succeeded status, then one section per
        /// failure kind. Sections with no files are left out by HTMLWriteErrorStatusSpecific.
        /// </summary>
        private void HTMLWriteErrorStatus(XmlTextWriter xtw)
        {
            int errorCount = GetTotalErrorCount();
            if (errorCount <= 0)
            {
                // Nothing to report, then!
                xtw.WriteElementString("p", "No analysis errors reported!");
            }

            // The order of these calls sets the order of the sections in the report.
            HTMLWriteErrorStatusSpecific(xtw, XANXAnalyzedFile.AnalyzedStatus.Failed_NotFound, "Files Not Found");
            HTMLWriteErrorStatusSpecific(xtw, XANXAnalyzedFile.AnalyzedStatus.Failed_NotValidXML, "Files With Invalid XML");
            HTMLWriteErrorStatusSpecific(xtw, XANXAnalyzedFile.AnalyzedStatus.Failed_NoStatusAtt, "Files Missing Status Attribute");
            HTMLWriteErrorStatusSpecific(xtw, XANXAnalyzedFile.AnalyzedStatus.Failed_NoProductionTag, "Files Missing Production Tag");
            HTMLWriteErrorStatusSpecific(xtw, XANXAnalyzedFile.AnalyzedStatus.Failed_Other, "Files with Other Errors");
        }

        /// <summary>
        /// Writes a blockquote with a heading such as "Files Not Found - 2 files" and one list item
        /// per file name.
        /// </summary>
        private void HTMLWriteErrorStatusSpecific(XmlTextWriter xtw, XANXAnalyzedFile.AnalyzedStatus error, string message)
        {
            string[] list = GetErrorFiles(error);
            // GetErrorFiles returns null rather than an empty array when nothing matches, and that
            // is how empty sections are left out.
            if (list == null)
                return;
            xtw.WriteStartElement("blockquote");
            xtw.WriteElementString("h5", message+" - "+list.Length+" files");
            xtw.WriteStartElement("ul");
            foreach (string current in list)
            {
                xtw.WriteElementString("li", current);
            }
            xtw.WriteEndElement();
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Writes a ship status table for one writer, or for all files when writer is empty. The
        /// counts and the denominator use the same filter, so the percentages are shares of that
        /// writer's succeeded files.
        /// </summary>
        private void HTMLWriteShipStatus(XmlTextWriter xtw, string writer)
        {
            int totalCount;
            if (writer.Length > 0)
            {
                totalCount = GetTotalCountForWriter(writer);
            }
            else
            {
                totalCount = GetTotalCount();
            }
            
            // Skips the table when the filter leaves no succeeded files, which also keeps the
            // divisions below away from a zero denominator.
            if (totalCount <= 0)
                return;

            // Each count uses the writer-filtered overload only when a writer name is given.
            int greenCount = (writer.Length>0) ? GetAnalyzedCountShip(XANXAnalyzedFile.ShipStatus.Green_Edited, writer) : GetAnalyzedCountShip(XANXAnalyzedFile.ShipStatus.Green_Edited);
            int yellowAwaitingEditCount = (writer.Length > 0) ? GetAnalyzedCountShip(XANXAnalyzedFile.ShipStatus.Yellow_AwaitingEdit, writer) : GetAnalyzedCountShip(XANXAnalyzedFile.ShipStatus.Yellow_AwaitingEdit);
            int yellowAwaitingTechReviewCount = (writer.Length > 0) ? GetAnalyzedCountShip(XANXAnalyzedFile.ShipStatus.Yellow_AwaitingTechReview, writer) : GetAnalyzedCountShip(XANXAnalyzedFile.ShipStatus.Yellow_AwaitingTechReview);
            int redCount = (writer.Length > 0) ? GetAnalyzedCountShip(XANXAnalyzedFile.ShipStatus.Red_Unauthored, writer) : GetAnalyzedCountShip(XANXAnalyzedFile.ShipStatus.Red_Unauthored);

            float greenPercent = (float)greenCount / totalCount;
            float yellowAwaitingEditPercent = (float)yellowAwaitingEditCount / totalCount;
            float yellowAwaitingTechReviewPercent = (float)yellowAwaitingTechReviewCount / totalCount;
            float redPercent = (float)redCount / totalCount;

            xtw.WriteElementString("h4", "Ship Status");
            xtw.WriteStartElement("table");
            xtw.WriteAttributeString("border", "1");

            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("th");
            xtw.WriteAttributeString("width", "20px");
            xtw.WriteEndElement();
            xtw.WriteElementString("th", "Status");
            xtw.WriteElementString("th", "Pages");
            xtw.WriteElementString("th", "% of Total");
            xtw.WriteEndElement();

            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("td");
            xtw.WriteAttributeString("bgcolor", "#00FF00");
            xtw.WriteEndElement();
            xtw.WriteElementString("td", "Edited - Ready to Ship");
            xtw.WriteElementString("td", greenCount.ToString());
            xtw.WriteElementString("td", greenPercent.ToString("P2"));
            xtw.WriteEndElement();

            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("td");
            xtw.WriteAttributeString("bgcolor", "#FFFF00");
            xtw.WriteEndElement();
            xtw.WriteElementString("td", "Tech Reviewed Awaiting Edit");
            xtw.WriteElementString("td", yellowAwaitingEditCount.ToString());
            xtw.WriteElementString("td", yellowAwaitingEditPercent.ToString("P2"));
            xtw.WriteEndElement();

            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("td");
            xtw.WriteAttributeString("bgcolor", "#FFFF00");
            xtw.WriteEndElement();
            xtw.WriteElementString("td", "Authored Awaiting Tech Review");
            xtw.WriteElementString("td", yellowAwaitingTechReviewCount.ToString());
            xtw.WriteElementString("td", yellowAwaitingTechReviewPercent.ToString("P2"));
            xtw.WriteEndElement();

            xtw.WriteStartElement("tr");
            xtw.WriteStartElement("td");
            xtw.WriteAttributeString("bgcolor", "#FF0000");
            xtw.WriteEndElement();
            xtw.WriteElementString("td", "Unauthored");
            xtw.WriteElementString("td", redCount.ToString());
            xtw.WriteElementString("td", redPercent.ToString("P2"));
            xtw.WriteEndElement();


            HTMLWriteTotalRow(xtw, totalCount);

            xtw.WriteEndElement();
        }

        /// <summary>
        /// Counts succeeded files with the given ship status across all writers.
        /// </summary>
        private int GetAnalyzedCountShip(XANXAnalyzedFile.ShipStatus ship)
        {
            int count = 0;
            foreach (XANXAnalyzedFile current in this.m_Results.m_AnalyzedFiles)
            {
                if (current.m_eAnalyzeStatus != XANXAnalyzedFile.AnalyzedStatus.Succeeded)
                    continue;
                
                if (current.m_eShipStatus == ship)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Same count, limited to files whose writer name equals writer exactly, with an ordinal,
        /// case-sensitive comparison.
        /// </summary>
        private int GetAnalyzedCountShip(XANXAnalyzedFile.ShipStatus ship, string writer)
        {
            int count = 0;
            foreach (XANXAnalyzedFile current in this.m_Results.m_AnalyzedFiles)
            {
                if (current.m_eAnalyzeStatus != XANXAnalyzedFile.AnalyzedStatus.Succeeded)
                    continue;

                if (current.m_eShipStatus == ship && current.m_sWriterName == writer)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Collects, in list order, the names of files whose analysis status equals error. Returns
        /// null when none match, so callers can skip the section.
        /// </summary>
        private string[] GetErrorFiles(XANXAnalyzedFile.AnalyzedStatus error)
        {
            List<string> tmpFiles = new List<string>();
            foreach (XANXAnalyzedFile current in this.m_Results.m_AnalyzedFiles)
            {
                if (current.m_eAnalyzeStatus == error)
                {
                    tmpFiles.Add(current.m_sFileName);
                }
            }

            if (tmpFiles.Count <= 0)
                return null;

            string[] retArray = new string[tmpFiles.Count];
            tmpFiles.CopyTo(retArray);
            return retArray;
        }

        /// <summary>
        /// Counts every analyzed entry whose status is anything other than Succeeded.
        /// </summary>
        private int GetTotalErrorCount()
        {
            int count = 0;
            foreach (XANXAnalyzedFile current in this.m_Results.m_AnalyzedFiles)
            {
                if (current.m_eAnalyzeStatus != XANXAnalyzedFile.AnalyzedStatus.Succeeded)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Counts succeeded files with the given conversion status; entries whose analysis failed
        /// never reach the conversion tallies.
        /// </summary>
        private int GetAnalyzedCountConversion(XANXAnalyzedFile.ConversionStatus conversion)
        {
            int count = 0;
            foreach (XANXAnalyzedFile current in this.m_Results.m_AnalyzedFiles)
            {
                if (current.m_eAnalyzeStatus != XANXAnalyzedFile.AnalyzedStatus.Succeeded)
                    continue;

                if (current.m_eConversionStatus == conversion)
                    count++;
            }
            return count;
        }

        private void HTMLWriteShipStatusForWriter(XmlTextWriter xtw, string writer)
        {
            int totalCount = GetTotalCountForWriter(writer);

            if (totalCount <= 0)
                return;
        }

        /// <summary>
        /// Number of succeeded files, the denominator for every all-files percentage.
        /// </summary>
        private int GetTotalCount()
        {
            int count = 0;
            foreach (XANXAnalyzedFile current in this.m_Results.m_AnalyzedFiles)
            {
                if (current.m_eAnalyzeStatus != XANXAnalyzedFile.AnalyzedStatus.Succeeded)
                    continue;

                count++;
            }
            return count;
        }

        /// <summary>
        /// Number of succeeded files whose m_sWriterName equals writer exactly.
        /// </summary>
        private int GetTotalCountForWriter(string writer)
        {
            int count = 0;
            foreach (XANXAnalyzedFile current in this.m_Results.m_AnalyzedFiles)
            {
                if (current.m_eAnalyzeStatus != XANXAnalyzedFile.AnalyzedStatus.Succeeded)
                    continue;

                if (current.m_sWriterName == writer)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Builds the distinct writer names of succeeded files in first-seen order, listing a null
        /// name as unassigned. A linear scan removes duplicates: for example, writers a, b, a give
        /// [a, b].
        /// </summary>
        private string[] GetWriterList()
        {
            List<string> tmpWriters = new List<string>();
            foreach (XANXAnalyzedFile current in this.m_Results.m_AnalyzedFiles)
            {
                if (current.m_eAnalyzeStatus != XANXAnalyzedFile.AnalyzedStatus.Succeeded)
                    continue;

                string writerName;
                if (current.m_sWriterName == null)
                {
                    writerName = "unassigned";
                }
                else
                {
                    writerName = current.m_sWriterName;
                }

                // only add each writer once
                bool fAlreadyHasWriter = false;
                foreach (string writer in tmpWriters)
                {
                    if (writer == writerName)
                    {
                        fAlreadyHasWriter = true;
                        break;
                    }
                }
                if (!fAlreadyHasWriter)
                {
                    tmpWriters.Add(writerName);
                }
            }

            string[] retArray = new string[tmpWriters.Count];
            tmpWriters.CopyTo(retArray);

            return retArray;
        }

        /// <summary>
        /// For each distinct writer, writes that writer's share of all succeeded files, then a ship
        /// table filtered to that writer.
        /// </summary>
        private void HTMLWriteWriterStatus(XmlTextWriter xtw)
        {
            string[] writers = GetWriterList();

            foreach (string writer in writers)
            {
                // compute percent
                int total = GetTotalCountForWriter(writer);
                // Writers come only from succeeded files, so whenever this loop runs the total
                // here is at least 1.
                int all = GetTotalCount();
                // For example, a writer owning 5 of 20 succeeded files gets 0.25, shown as 25.00%.
                float percent = (float)total / all;
                string sPercent = percent.ToString("P2");
                
                xtw.WriteStartElement("blockquote");
                xtw.WriteElementString("h5", writer+" (owns "+sPercent+" of total docs)");
                HTMLWriteShipStatus(xtw,writer);

                xtw.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes four cells to match the four-column tables; only the label and the count are
        /// filled.
        /// </summary>
        private void HTMLWriteTotalRow(XmlTextWriter xtw, int total)
        {
            xtw.WriteStartElement("tr");
            xtw.WriteElementString("td", "");
            xtw.WriteElementString("td", "TOTAL");
            xtw.WriteElementString("td", total.ToString());
            xtw.WriteElementString("td", "");
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Classifies a loaded document by whether its abstract and the descriptions under its
        /// syntax entry have text, and always marks the analysis as succeeded. The file name is the
        /// local path taken from the document's base URI.
        /// </summary>
        private XANXAnalyzedFile AnalyzeXANXDocument(XmlDocument xdoc)
        {
            XANXAnalyzedFile retVal = new XANXAnalyzedFile();
            retVal.m_sFileName = new Uri(xdoc.BaseURI).LocalPath;
            retVal.m_sMethodName = GetTopicName(xdoc);

            retVal.m_eAnalyzeStatus = XANXAnalyzedFile.AnalyzedStatus.Succeeded;

            // Both flags start true, and each checked node clears one of them: filled text clears
            // fHasNoDescs and empty text clears fHasAllDescs. After all checks, all-filled maps to
            // green, none-filled to red, and mixed to yellow.
            bool fHasAllDescs = true;
            bool fHasNoDescs = true;

            // Check the Summary first if it exists
            XmlNode summary = xdoc.SelectSingleNode("xanx/abstract");
            // An abstract with show="0" is treated like a missing one; any other show value, or no
            // show attribute, lets the file be scored.
            if (summary == null || (summary.Attributes["show"] != null && summary.Attributes["show"].Value=="0"))
            {
                // This file does not have a summary or is not showing the summary, 
                // so it doesn't need to be converted
                // The Summary determines whether the topic shows in the UI, so do this
                // check first.
                retVal.m_eConversionStatus = XANXAnalyzedFile.ConversionStatus.Gray_NotConverting;
                // Returns before the syntax checks, so gray files are never scored on their
                // members.
                return retVal;
            }
            else
            {
                // This file has a summary, check the summary for desc content presence
                if (DescNodeHasContent(summary) == true)
                {
                    fHasNoDescs = false;
                }
                else
                {
                    fHasAllDescs = false;
                }
            }

            // For each "signature" item, Check that there is some content in the <desc>
            switch (GetTopicType(xdoc))
            {
                // GetTopicType decides which member list is checked. Enums and constructors have
                // no return check, and class, namespace and unknown topics are scored on the
                // abstract alone.
                case XANXAnalyzedFile.TopicType.Type_Enum:
                    // Each m element counts as one description, judged on its whole inner text.
                    foreach (XmlNode desc in xdoc.SelectNodes("xanx/syntax/enum/m"))
                    {
                        if (DescNodeHasContent(desc) == true)
                        {
                            fHasNoDescs = false;
                        }
                        else
                        {
                            fHasAllDescs = false;
                        }
                    }
                    break;
                case XANXAnalyzedFile.TopicType.Type_Property:
                    foreach (XmlNode desc in xdoc.SelectNodes("xanx/syntax/prop/m"))
                    {
                        if (DescNodeHasContent(desc) == true)
                        {
                            fHasNoDescs = false;
                        }
                        else
                        {
                            fHasAllDescs = false;
                        }
                    }
                    // Check return desc
                    if (xdoc.SelectSingleNode("xanx/syntax/prop/return") != null)
                    {
                        // An optional return element counts as one more description, but only when
                        // it is present.
                        if (DescNodeHasContent(xdoc.SelectSingleNode("xanx/syntax/prop/return")) == true)
                        {
                            fHasNoDescs = false;
                        }
                        else
                        {
                            fHasAllDescs = false;
                        }
                    }
                    break;
                case XANXAnalyzedFile.TopicType.Type_Method:
                    foreach (XmlNode desc in xdoc.SelectNodes("xanx/syntax/func/m"))
                    {
                        if (DescNodeHasContent(desc) == true)
                        {
                            fHasNoDescs = false;
                        }
                        else
                        {
                            fHasAllDescs = false;
                        }
                    }
                    // Check return desc
                    if (xdoc.SelectSingleNode("xanx/syntax/func/return") != null)
                    {
                        if (DescNodeHasContent(xdoc.SelectSingleNode("xanx/syntax/func/return")) == true)
                        {
                            fHasNoDescs = false;
                        }
                        else
                        {
                            fHasAllDescs = false;
                        }
                    }
                    break;
                case XANXAnalyzedFile.TopicType.Type_Event:
                    foreach (XmlNode desc in xdoc.SelectNodes("xanx/syntax/event/m"))
                    {
                        if (DescNodeHasContent(desc) == true)
                        {
                            fHasNoDescs = false;
                        }
                        else
                        {
                            fHasAllDescs = false;
                        }
                    }
                    // Check return desc
                    if (xdoc.SelectSingleNode("xanx/syntax/event/return") != null)
                    {
                        if (DescNodeHasContent(xdoc.SelectSingleNode("xanx/syntax/event/return")) == true)
                        {
                            fHasNoDescs = false;
                        }
                        else
                        {
                            fHasAllDescs = false;
                        }
                    }
                    break;
                case XANXAnalyzedFile.TopicType.Type_Constructor:
                    foreach (XmlNode desc in xdoc.SelectNodes("xanx/syntax/constructor/m"))
                    {
                        if (DescNodeHasContent(desc) == true)
                        {
                            fHasNoDescs = false;
                        }
                        else
                        {
                            fHasAllDescs = false;
                        }
                    }
                    break;
                // These topics add nothing beyond the abstract.
                case XANXAnalyzedFile.TopicType.Type_Namespace:
                    break;
                case XANXAnalyzedFile.TopicType.Type_Class:
                    break;
                case XANXAnalyzedFile.TopicType.Unknown:
                    break;
                default:
                    break;
            }

            // Worked example: the abstract is filled, and a method has two m entries, one of which
            // reads TBD. The abstract clears fHasNoDescs and the TBD entry clears fHasAllDescs, so
            // the result is yellow.
            if (fHasAllDescs)
                retVal.m_eConversionStatus = XANXAnalyzedFile.ConversionStatus.Green_Rewritten;
            else if (fHasNoDescs)
                retVal.m_eConversionStatus = XANXAnalyzedFile.ConversionStatus.Red_NoWorkDone;
            else
            {
                // A mixed result becomes gray when no recognised syntax element exists.
                if (GetTopicType(xdoc) == XANXAnalyzedFile.TopicType.Unknown)
                    retVal.m_eConversionStatus = XANXAnalyzedFile.ConversionStatus.Gray_NotConverting;
                else
                    retVal.m_eConversionStatus = XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone;
            }

            return retVal;
        }

        /// <summary>
        /// Tests the syntax child elements in a fixed order and returns the first one found. A
        /// document with both func and prop is therefore a method, and structure maps to
        /// Type_Class.
        /// </summary>
        private XANXAnalyzedFile.TopicType GetTopicType(XmlDocument xdoc)
        {
            // Figure out if this is a func/prop/event/namespace/class/struct/enum
            if (xdoc.SelectSingleNode("xanx/syntax/func") != null)
                return (XANXAnalyzedFile.TopicType.Type_Method);
            else if (xdoc.SelectSingleNode("xanx/syntax/constructor") != null)
                return (XANXAnalyzedFile.TopicType.Type_Constructor);
            else if (xdoc.SelectSingleNode("xanx/syntax/event") != null)
                return (XANXAnalyzedFile.TopicType.Type_Event);
            else if (xdoc.SelectSingleNode("xanx/syntax/prop") != null)
                return (XANXAnalyzedFile.TopicType.Type_Property);
            else if (xdoc.SelectSingleNode("xanx/syntax/structure") != null)
                return (XANXAnalyzedFile.TopicType.Type_Class);
            else if (xdoc.SelectSingleNode("xanx/syntax/enum") != null)
                return (XANXAnalyzedFile.TopicType.Type_Enum);
            else if (xdoc.SelectSingleNode("xanx/syntax/namespace") != null)
                return (XANXAnalyzedFile.TopicType.Type_Namespace);

            // fall through
            return (XANXAnalyzedFile.TopicType.Unknown);
        }

        /// <summary>
        /// Classifies a document by its production element: the writer and status attributes set
        /// ownership and ship status, and the descriptions under xdk/content set the conversion
        /// status. A missing production element or status attribute gives a failed analysis status
        /// and an early return.
        /// </summary>
        private XANXAnalyzedFile AnalyzeXMLDocument(XmlDocument xdoc)
        {
            XANXAnalyzedFile retVal = new XANXAnalyzedFile();
            retVal.m_sFileName = xdoc.BaseURI.Replace("file:///","");

            // Check production status
            XmlNode productNode = xdoc.SelectSingleNode("xanx/production");
            if (productNode == null)
            {
                // Some sort of error
                retVal.m_eAnalyzeStatus = XANXAnalyzedFile.AnalyzedStatus.Failed_NoProductionTag;
                return (retVal);
            }

            // The writer attribute is optional; without it, m_sWriterName keeps whatever value the
            // new object holds.
            XmlAttribute productWriterNode = productNode.Attributes["writer"];
            if (productWriterNode == null)
            {
                // There's no writer
            }
            else
            {
                retVal.m_sWriterName = productWriterNode.Value;
            }

            retVal.m_sMethodName = GetTopicName(xdoc);

            // A missing status attribute fails the analysis, but the writer and topic name already
            // read are kept on the returned object.
            XmlAttribute productStatusNode = productNode.Attributes["status"];
            if (productStatusNode == null)
            {
                retVal.m_eAnalyzeStatus = XANXAnalyzedFile.AnalyzedStatus.Failed_NoStatusAtt;
                return (retVal);
            }
            string productStatus = productStatusNode.Value;

            // Set Ship Status
            switch (productStatus)
            {
                // Status values map to ship stages: created and writer are unauthored, tech_review
                // and editor wait on review or edit, and production is done. Matching is
                // case-sensitive, and any other value leaves m_eShipStatus unchanged.
                case "created":
                case "writer":
                    retVal.m_eShipStatus = XANXAnalyzedFile.ShipStatus.Red_Unauthored;
                    break;
                case "tech_review":
                    retVal.m_eShipStatus = XANXAnalyzedFile.ShipStatus.Yellow_AwaitingTechReview;
                    break;
                case "editor":
                    retVal.m_eShipStatus = XANXAnalyzedFile.ShipStatus.Yellow_AwaitingEdit;
                    break;
                case "production":
                    retVal.m_eShipStatus = XANXAnalyzedFile.ShipStatus.Green_Edited;
                    break;
            }


            // Files with no xanx/syntax element are gray without any description checks.
            if (this.IsNotStatusable(xdoc,retVal.m_sFileName))
            {
                retVal.m_eConversionStatus = XANXAnalyzedFile.ConversionStatus.Gray_NotConverting;
            }
            else
            {
                // Check content status
                bool fHasSomethingToCopyOver = false;
                bool fHasDescContentInDesc = false;
                XmlNode descNode = xdoc.SelectSingleNode("xdk/content/desc");
                if (descNode != null)
                {
                    fHasDescContentInDesc = DescNodeHasContent(descNode);
                }

                // A devdoc element anywhere in the document sets this flag; it only affects the
                // choice between the two red results.
                XmlNode xDevDoc = xdoc.SelectSingleNode("//devdoc");
                if (xDevDoc != null)
                {
                    // Don't allow hassomething flag to be reset once it is set.
                    fHasSomethingToCopyOver = true;
                }

                // IsMembersTable chooses between members-table scoring and general scoring.
                Internal_ParamCheck hasParams;
                if (IsMembersTable(xdoc))
                {
                    hasParams = CheckParams_MembersTable(xdoc);
                }
                else
                {
                    hasParams = CheckParams(xdoc);
                }
                // Order matters. Full descriptions give green only when the ship status is past
                // unauthored, so status writer with every desc filled gives yellow. After the gray
                // check, no descs and no devdoc give Red_NoMatch, and anything else gives
                // Red_NoWorkDone.
                if ((hasParams == Internal_ParamCheck.Has_All_Descs) && (retVal.m_eShipStatus != XANXAnalyzedFile.ShipStatus.Red_Unauthored))
                {
                    // DONE
                    retVal.m_eConversionStatus = XANXAnalyzedFile.ConversionStatus.Green_Rewritten;
                }
                else if (hasParams == Internal_ParamCheck.Has_All_Descs)
                {
                    // DONE, but needs to be authored & tech reviewed
                    retVal.m_eConversionStatus = XANXAnalyzedFile.ConversionStatus.Yellow_SomeWorkDone;
                }
                else if (IsNotBeingConverted(xdoc, retVal.m_sFileName))
                {
                    // WON'T DO
                    retVal.m_eConversionStatus = XANXAnalyzedFile.ConversionStatus.Gray_NotConverting;
                }
                else  // not gray,not green, not yellow, must be redish...
                {
                    // IN PROGRESS OR BAD
                    if (!fHasSomethingToCopyOver && (hasParams == Internal_ParamCheck.Has_No_Descs))
                    {
                        // BAD
                        retVal.m_eConversionStatus = XANXAnalyzedFile.ConversionStatus.Red_NoMatch;
                    }
                    else
                    {
                        // IN PROGRESS
                        retVal.m_eConversionStatus = XANXAnalyzedFile.ConversionStatus.Red_NoWorkDone;
                    }
                }
            }

            // Reaching this point means the production element and status attribute were present,
            // so the analysis counts as succeeded whatever color was chosen.
            retVal.m_eAnalyzeStatus = XANXAnalyzedFile.AnalyzedStatus.Succeeded;

            return (retVal);
        }

        /// <summary>
        /// Takes the name attribute from the first of func, prop, structure, enum or namespace
        /// under syntax, then falls back to the title's text and finally to (Unknown). A matching
        /// element without a name attribute also yields (Unknown), without trying the title.
        /// </summary>
        private string GetTopicName(XmlDocument xdoc)
        {
            XmlNode topicNameNode;
             if ((topicNameNode = xdoc.SelectSingleNode("xanx/syntax/func")) != null ||
                (topicNameNode = xdoc.SelectSingleNode("xanx/syntax/prop")) != null ||
                (topicNameNode = xdoc.SelectSingleNode("xanx/syntax/structure")) != null ||
                (topicNameNode = xdoc.SelectSingleNode("xanx/syntax/enum")) != null ||
                (topicNameNode = xdoc.SelectSingleNode("xanx/syntax/namespace")) != null)
            {
                // Found one of the above types - get the name
                return (topicNameNode.Attributes["name"] != null) ? topicNameNode.Attributes["name"].Value : "(Unknown)";
            }
            else if ((topicNameNode = xdoc.SelectSingleNode("xanx/title")) != null)
            {
                // Not one of the above types and there is a title node, so return that
                return (topicNameNode.InnerText);
            }
            else
                return ("(Unknown)");
        }

        /// <summary>
        /// A document counts as not statusable only when it has no xanx/syntax element; the
        /// filename argument plays no part in the test.
        /// </summary>
        private bool IsNotStatusable(XmlDocument xdoc, string filename)
        {
            XmlNode syntaxNode = xdoc.SelectSingleNode("xanx/syntax");
            if (syntaxNode == null)
            {
                // there is no syntax part - cannot be analyzed
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the same test as IsNotStatusable.
        /// </summary>
        private bool IsNotBeingConverted(XmlDocument xdoc, string filename)
        {
            return (IsNotStatusable(xdoc, filename));
        }

        private bool IsManagedJunkMethod(string methodname)
        {
            return false;
        }

        private bool IsDestructor(string methodname)
        {
            return false;
        }

        private bool IsOverload(string methodname)
        {
            return false;
        }

        private bool IsMembersTable(XmlDocument xdoc)
        {
            return false;
        }

        private bool IsException(XmlDocument xdoc)
        {
            return false;
        }
       
        /// <summary>
        /// A description counts as filled when its inner text, which joins all descendant text
        /// without markup, is non-empty after trimming and is not exactly TBD. The check is
        /// case-sensitive, so tbd counts as content.
        /// </summary>
        private bool DescNodeHasContent(XmlNode descnode)
        {
            string content = descnode.InnerText;

            // Check for null string
            if (content == null)
            {
                return false;
            }
            // Trim removes leading and trailing white space, so whitespace-only text counts as
            // empty.
            content = content.Trim();

            // Check for empty string
            if (content.Length < 1)
            {
                return false;
            }

            // Check for TBD content
            if (content == "TBD")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Three-way summary of description coverage, produced by the two CheckParams methods.
        /// </summary>
        public enum Internal_ParamCheck { Has_No_Descs, Has_Some_Descs, Has_All_Descs };

        /// <summary>
        /// Scores the desc under xdk/content together with every desc below xdk/content/cmembers.
        /// All filled gives Has_All_Descs, at least one filled gives Has_Some_Descs, and otherwise
        /// the result is Has_No_Descs.
        /// </summary>
        private Internal_ParamCheck CheckParams_MembersTable(XmlDocument xdoc)
        {
            Internal_ParamCheck retParamCheck;

            bool fHasAllDescs = true;
            bool fHasSomeDescs = false;

            // Check the cheatsheet desc
            XmlNode cheatDesc = xdoc.SelectSingleNode("xdk/content/desc");
            if (DescNodeHasContent(cheatDesc) == false)
            {
                fHasAllDescs = false;
            }
            else
            {
                fHasSomeDescs = true;
            }

            // Get the members descs
            XmlNodeList memberDescs = xdoc.SelectNodes("xdk/content/cmembers//desc");
            foreach (XmlNode memberDesc in memberDescs)
            {
                if (DescNodeHasContent(memberDesc) == true)
                {
                    fHasSomeDescs = true;
                }
                else
                {
                    fHasAllDescs = false;
                }
            }

            if (fHasAllDescs)
            {
                retParamCheck = Internal_ParamCheck.Has_All_Descs;
            }
            else if (fHasSomeDescs)
            {
                retParamCheck = Internal_ParamCheck.Has_Some_Descs;
            }
            else
            {
                retParamCheck = Internal_ParamCheck.Has_No_Descs;
            }

            return retParamCheck;
        }

        /// <summary>
        /// Scores every desc at any depth under xdk/content. For example, three descs with two
        /// filled give Has_Some_Descs.
        /// </summary>
        private Internal_ParamCheck CheckParams(XmlDocument xdoc)
        {
            Internal_ParamCheck retParamCheck;

            // Check all the descs
            XmlNodeList descs = xdoc.SelectNodes("xdk/content//desc");
            // Same two-flag scheme as AnalyzeXANXDocument, except the second flag tracks whether
            // any desc is filled instead of whether none is.
            bool fHasAllDescs = true;
            bool fHasSomeDescs = false;
            
            // Check for no content
            if (descs.Count <= 0)
            {
                // Without this branch, an empty node list would leave fHasAllDescs true and report
                // full coverage; instead, no desc nodes gives Has_No_Descs.
                fHasAllDescs = false;
            }
            else
            {
                foreach (XmlNode desc in descs)
                {
                    if (DescNodeHasContent(desc))
                    {
                        fHasSomeDescs = true;
                    }
                    else
                    {
                        fHasAllDescs = false;
                    }
                }
            }

            if (fHasAllDescs)
            {
                retParamCheck = Internal_ParamCheck.Has_All_Descs;
            }
            else if (fHasSomeDescs)
            {
                retParamCheck = Internal_ParamCheck.Has_Some_Descs;
            }
            else
            {
                retParamCheck = Internal_ParamCheck.Has_No_Descs;
            }

            return retParamCheck;
        }

        /// <summary>
        /// Report HTML from the last Analyze; throws until Analyze has completed at least once.
        /// </summary>
        public string ResultHTML
        {
            get
            {
                if (!m_fHasResults)
                {
                    throw new Exception("Cannot get ResultHTML - Analyze has not been successfully run.");
                }
                return (m_ResultHTML);
            }
        }

        /// <summary>
        /// Name-count table from the last Analyze, behind the same guard.
        /// </summary>
        public string NameCountHTML
        {
            get
            {
                if (!m_fHasResults)
                {
                    throw new Exception("Cannot get NameCountHTML - Analyze has not been successfully run.");
                }
                return (m_NameCountHTML);
            }
        }

        /// <summary>
        /// Returns the shared results object itself, so a later Analyze clears and refills the same
        /// instance a caller holds.
        /// </summary>
        public XANXStatusAnalyzerResults Results
        {
            get
            {
                if (!m_fHasResults)
                {
                    throw new Exception("Cannot get Results - Analyze has not been successfully run.");
                }
                return (m_Results);
            }
        }

        /// <summary>
        /// Private mirror of m_fHasResults.
        /// </summary>
        private bool HasResultHTML
        {
            get
            {
                return (this.m_fHasResults);
            }
        }
    }
}
