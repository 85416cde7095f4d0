/*
 * Collects the outcome of analysing a set of files. Each XANXAnalyzedFile records a file path,
 * writer and method names, and three status enums. XANXStatusAnalyzerResults keeps these records
 * in one list, and its Add methods append failure entries that carry only a path and a failure
 * status. XANXStatusNameCountEntry pairs a name with a count and orders entries by the count
 * alone.
 */
using System;
using System.Collections.Generic;


namespace XANXStatusLibrary
{
    public class XANXAnalyzedFile
    {
        /// <summary>
        /// Failed_NotFound is 0, so a new XANXAnalyzedFile reads as not found until its status is
        /// assigned.
        /// </summary>
        public enum AnalyzedStatus
        {
            Failed_NotFound = 0,
            Failed_NotValidXML,
            Failed_NoProductionTag,
            Failed_NoStatusAtt,
            Failed_Other,
            Succeeded
        };
        /// <summary>
        /// Zero is Red_NoMatch, so an entry made by a failure Add method, which never sets this
        /// field, reports Red_NoMatch.
        /// </summary>
        public enum ConversionStatus
        {
            Red_NoMatch = 0,
            Red_NoWorkDone,
            Yellow_SomeWorkDone,
            Green_Rewritten,
            Gray_NotConverting
        };
        public enum ShipStatus
        {
            /// <summary>
            /// Zero is Red_Unauthored, so an entry whose ship status is never set reports
            /// Red_Unauthored.
            /// </summary>
            Red_Unauthored = 0,
            Yellow_AwaitingTechReview,
            Yellow_AwaitingEdit,
            Green_Edited,
        };
        public enum TopicType
        {
            Type_Enum = 0,
            Type_Method,
            Type_Property,
            Type_Class,
            Type_Namespace,
            Type_Event,
            Type_Constructor,
            Unknown
        };
        /// <summary>
        /// The fields are public and start as null or zero; the failure Add methods fill only the
        /// file name and the analyze status.
        /// </summary>
        public string m_sFileName;
        public string m_sWriterName;
        public string m_sMethodName;
        public AnalyzedStatus m_eAnalyzeStatus;
        public ConversionStatus m_eConversionStatus;
        public ShipStatus m_eShipStatus;
    }
    /// <summary>
    /// Ordering uses Count only and ignores Name, so entries with different names but equal counts
    /// compare as equal, and List.Sort puts lower counts first.
    /// </summary>
    class XANXStatusNameCountEntry : IComparable
    {
        string m_szName;
        int m_iCount;
        public XANXStatusNameCountEntry()
        {
            m_iCount = 0;
            m_szName = null;
        }
        public string Name
        {
            get
            {
                return (m_szName);
            }
            set
            {
                m_szName = value;
            }
        }
        public int Count
        {
            get
            {
                return (m_iCount);
            }
            set
            {
                m_iCount = value;
            }
        }
        #region IComparable Members
        /// <summary>
        /// Both operands are dereferenced, so a null operand throws NullReferenceException.
        /// </summary>
        public static bool operator < (XANXStatusNameCountEntry op1, XANXStatusNameCountEntry op2)
        {
            return op1.Count < op2.Count;
        }
        public static bool operator > (XANXStatusNameCountEntry op1, XANXStatusNameCountEntry op2)
        {
            return op1.Count > op2.Count;
        }

        /// <summary>
        /// A null argument fails the type test and also throws ArgumentException, not the usual
        /// positive result for null.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj is XANXStatusNameCountEntry)
            {
                XANXStatusNameCountEntry obj2 = (XANXStatusNameCountEntry) obj;

                return m_iCount.CompareTo(obj2.Count);
            }
            else
                throw new ArgumentException("object is not a XANXStatusNameCountEntry");
        }
        #endregion
    }
    public class XANXStatusAnalyzerResults
    {
        /// <summary>
        /// The list is public, so callers can read or change it directly as well as through these
        /// methods.
        /// </summary>
        public List<XANXAnalyzedFile> m_AnalyzedFiles;
        public XANXStatusAnalyzerResults()
        {
            m_AnalyzedFiles = new List<XANXAnalyzedFile>();
        }
        public void Clear()
        {
            m_AnalyzedFiles.Clear();
        }
        public void AddFailedAnalysisFile(string path)
        {
            XANXAnalyzedFile AnalyzedFile = new XANXAnalyzedFile();
            AnalyzedFile.m_sFileName = path;
            AnalyzedFile.m_eAnalyzeStatus = 
                XANXAnalyzedFile.AnalyzedStatus.Failed_Other;
            m_AnalyzedFiles.Add(AnalyzedFile);
        }
        public void AddNotExistFile(string path)
        {
            XANXAnalyzedFile AnalyzedFile = new XANXAnalyzedFile();
            AnalyzedFile.m_sFileName = path;
            AnalyzedFile.m_eAnalyzeStatus =
                XANXAnalyzedFile.AnalyzedStatus.Failed_NotFound;
            m_AnalyzedFiles.Add(AnalyzedFile);
        }
        public void AddXMLErrorFile(string path)
        {
            XANXAnalyzedFile AnalyzedFile = new XANXAnalyzedFile();
            AnalyzedFile.m_sFileName = path;
            AnalyzedFile.m_eAnalyzeStatus =
                XANXAnalyzedFile.AnalyzedStatus.Failed_NotValidXML;
            m_AnalyzedFiles.Add(AnalyzedFile);
        }
    }
}
