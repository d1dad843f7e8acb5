/*
 * Data-access methods that read and change records for the signed-in user. Every SQL text,
 * procedure name, parameter name, column name and session key is held as a Base64 constant that
 * TextCodec turns back into a UTF-16 string at run time. The methods then run the result through
 * the inherited DataSource. The two query methods return a filled DataTable built from a fixed
 * statement, an optional caller fragment and a fixed trailing fragment. The action methods bind or
 * splice the numeric argument, and usually the current user's ID from the web session, and return
 * DataSource's ReturnCode.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using COSystemLib;
using COSystemLib.Base;
using COSystemLib.Ado;

namespace TrainingManagerLib
{
    /// <summary>
    /// 案例库学习
    /// </summary>
    public class CaseStudy : BusinessBase
    {
        /// <summary>
        /// The argument is decoded again on every construction; the base class only ever receives
        /// the decoded text.
        /// </summary>
        public CaseStudy()
            : base(TextCodec.DecodeBase64Unicode("RQBqAGgAaQBjAHkAbABqAGwAaQBuAGEAcABlAE8AYQBjAGsAYgB1AG8AcgBTAC4AcgB0AHQAaABOAGYAagBoAGMAeQBsAGEAcwBzAA=="))
        {
        }

        /// <summary>
        /// 根据课程获得学习课程
        /// </summary>
        /// <param name="Conditon"></param>
        /// <returns></returns>
        public DataTable Query(string Conditon)
        {
            // Conditon is concatenated verbatim after this decoded statement with no added
            // spacing, so any fragment has to fit grammatically exactly where the decoded text
            // ends.
            string sql = TextCodec.DecodeBase64Unicode("IABTAGUAbABlAGMAdAAgAEEALgAqACAALAAKAFUALgBVAHMAZQByAE4AYQBtAGUALABEAC4ARABlAHAAYQByAHQAbQBlAG4AdABOAGEAbQBlACwAQgAuAEwAZQBzAHMAbwBuAE4AYQBtAGUALABCAC4AVABlAGEAYwBoAGUAcgBOAGEAbQBlACwAQwAuAEMAbABhAHMAcwBOAGEAbQBlACwAQgAuAEEAdAB0AGUAbgBkAFMAYwBvAHIAZQAsAEIALgBMAGUAcwBzAG8AbgBTAGMAbwByAGUALAAKAFAALgBQAGEAcgBhAG0AVgBhAGwAdQBlAE4AYQBtAGUAIABBAHMAIABQAG8AcwB0AE4AYQBtAGUALABTAC4AUABhAHIAYQBtAFYAYQBsAHUAZQBOAGEAbQBlACAAQQBzACAAUwB0AGEAdAB1AHMATgBhAG0AZQAgAAoAIABGAHIAbwBtACAAVABSAF8AQwBhAHMAZQBTAHQAdQBkAHkAIABBACAATABlAGYAdAAgAEoAbwBpAG4AIABTAHkAcwB0AGUAbQBfAFUAcwBlAHIAcwAgAFUAIABPAG4AIABBAC4AUwB0AHUAZABlAG4AdABJAEQAPQBVAC4AVQBzAGUAcgBJAEQAIAAKACAATABlAGYAdAAgAEoAbwBpAG4AIABTAHkAcwB0AGUAbQBfAEQAZQBwAGEAcgB0AG0AZQBuAHQAIABEACAATwBuACAAVQAuAEQAZQBwAGEAcgB0AG0AZQBuAHQASQBEACAAPQBEAC4ARABlAHAAYQByAHQAbQBlAG4AdABJAEQAIAAKACAATABlAGYAdAAgAEoAbwBpAG4AIABTAHkAcwB0AGUAbQBfAFAAYQByAGEAbQBWAGEAbAB1AGUAIABQACAATwBuACAAUAAuAFAAYQByAGEAbQBUAHkAcABlAEkARAA9ADMAMAAgAEEAbgBkACAAVQAuAFAAbwBzAHQAIAA9AFAALgBQAGEAcgBhAG0AVgBhAGwAdQBlAEkARAAgAAoAIABMAGUAZgB0ACAASgBvAGkAbgAgAFMAeQBzAHQAZQBtAF8AUABhAHIAYQBtAFYAYQBsAHUAZQAgAFMAIABPAG4AIABTAC4AUABhAHIAYQBtAFQAeQBwAGUASQBEAD0AMQAwADQAMAAzADAAIABBAG4AZAAgAEkAcwBOAHUAbABsACgAQQAuAFMAdABhAHQAdQBzACwAMAApACAAPQBTAC4AUABhAHIAYQBtAFYAYQBsAHUAZQBJAEQAIAAKACAATABlAGYAdAAgAEoAbwBpAG4AIABIAFIAXwBUAHIAYQBpAG4AaQBuAGcATABlAHMAcwBvAG4AIABCACAATwBuACAAQQAuAEwAZQBzAHMAbwBuAEkARAA9AEIALgBJAEQAIAAKACAATABlAGYAdAAgAEoAbwBpAG4AIABIAFIAXwBUAHIAYQBpAG4AaQBuAGcAQwBsAGEAcwBzACAAQwAgAE8AbgAgAEIALgBDAGwAYQBzAHMASQBEAD0AQwAuAEMAbABhAHMAcwBJAEQAIAAKACAAVwBoAGUAcgBlACAAMQA9ADEAIAAKAA==");
            // A null condition and an empty string have the same effect: nothing is inserted
            // between the two decoded pieces.
            if (Conditon != null)
            {
                sql += Conditon;
            }
            // This trailing fragment is appended whether or not a condition was added, so caller
            // text always lands between the fixed statement and this suffix.
            sql += TextCodec.DecodeBase64Unicode("IAAgAE8AcgBkAGUAcgAgAGIAeQAgAEEALgBJAEQAIABEAGUAcwBjACAA");
            DataTable tab = new DataTable();
            // The null argument passes no parameters, so every value the query needs must already
            // be inside the text.
            DataSource.Query(sql, null, tab);
            // tab is created before the query runs, so a query with no matches still returns a
            // DataTable object rather than null.
            return tab;
        }

        /// <summary>
        /// 根据课程获得学习课程
        /// </summary>
        /// <param name="Conditon"></param>
        /// <returns></returns>
        public DataTable LessonQuery(string Conditon)
        {
            // Built like Query but from a different decoded statement; the trailing fragment
            // appended below is the same encoded string Query uses.
            string sql = TextCodec.DecodeBase64Unicode("IABTAGUAbABlAGMAdAAgAEEALgAqACAALAAKAFUALgBVAHMAZQByAE4AYQBtAGUALABEAC4ARABlAHAAYQByAHQAbQBlAG4AdABOAGEAbQBlACwAQgAuAEwAZQBzAHMAbwBuAE4AYQBtAGUALABCAC4AVABlAGEAYwBoAGUAcgBOAGEAbQBlACwAVAAuAFQAZQBzAHQAUwB0AGEAdAB1AHMALAAKAEMALgBDAGwAYQBzAHMATgBhAG0AZQAsAEIALgBMAGUAcwBzAG8AbgBTAGMAbwByAGUALABCAC4AQQB0AHQAZQBuAGQAUwBjAG8AcgBlACAAQQBzACAATABlAHMAcwBvAG4AQQB0AHQAZQBuAGQAUwBjAG8AcgBlACwAQgAuAEwAZQBzAHMAbwBuAEQAZQBwAGkAYwB0ACwACgBQAC4AUABhAHIAYQBtAFYAYQBsAHUAZQBOAGEAbQBlACAAQQBzACAAUABvAHMAdABOAGEAbQBlACwAUwAuAFAAYQByAGEAbQBWAGEAbAB1AGUATgBhAG0AZQAgAEEAcwAgAFMAdABhAHQAdQBzAE4AYQBtAGUAIAAKACAARgByAG8AbQAgAFQAUgBfAEwAZQBzAHMAbwBuAFMAdAB1AGQAeQAgAEEAIABMAGUAZgB0ACAASgBvAGkAbgAgAFMAeQBzAHQAZQBtAF8AVQBzAGUAcgBzACAAVQAgAE8AbgAgAEEALgBTAHQAdQBkAGUAbgB0AEkARAA9AFUALgBVAHMAZQByAEkARAAgAAoAIABMAGUAZgB0ACAASgBvAGkAbgAgAFMAeQBzAHQAZQBtAF8ARABlAHAAYQByAHQAbQBlAG4AdAAgAEQAIABPAG4AIABVAC4ARABlAHAAYQByAHQAbQBlAG4AdABJAEQAIAA9AEQALgBEAGUAcABhAHIAdABtAGUAbgB0AEkARAAgAAoAIABMAGUAZgB0ACAASgBvAGkAbgAgAFMAeQBzAHQAZQBtAF8AUABhAHIAYQBtAFYAYQBsAHUAZQAgAFAAIABPAG4AIABQAC4AUABhAHIAYQBtAFQAeQBwAGUASQBEAD0AMwAwACAAQQBuAGQAIABVAC4AUABvAHMAdAAgAD0AUAAuAFAAYQByAGEAbQBWAGEAbAB1AGUASQBEACAACgAgAEwAZQBmAHQAIABKAG8AaQBuACAAUwB5AHMAdABlAG0AXwBQAGEAcgBhAG0AVgBhAGwAdQBlACAAUwAgAE8AbgAgAFMALgBQAGEAcgBhAG0AVAB5AHAAZQBJAEQAPQAxADAANAAwADMAMAAgAEEAbgBkACAASQBzAE4AdQBsAGwAKABBAC4AUwB0AGEAdAB1AHMALAAwACkAIAA9AFMALgBQAGEAcgBhAG0AVgBhAGwAdQBlAEkARAAgAAoAIABMAGUAZgB0ACAASgBvAGkAbgAgAEgAUgBfAFQAcgBhAGkAbgBpAG4AZwBMAGUAcwBzAG8AbgAgAEIAIABPAG4AIABBAC4ATABlAHMAcwBvAG4ASQBEAD0AQgAuAEkARAAgAAoAIABMAGUAZgB0ACAASgBvAGkAbgAgAEgAUgBfAFQAcgBhAGkAbgBpAG4AZwBDAGwAYQBzAHMAIABDACAATwBuACAAQgAuAEMAbABhAHMAcwBJAEQAPQBDAC4AQwBsAGEAcwBzAEkARAAgAAoAIABMAGUAZgB0ACAASgBvAGkAbgAgAEUAeABhAG0AXwBVAHMAZQByAFQAZQBzAHQAUABhAHAAZQByACAAVAAgAE8AbgAgAEEALgBVAHMAZQByAFQAZQBzAHQAUABhAHAAZQByAEkARAA9AFQALgBJAEQAIAAKACAAVwBoAGUAcgBlACAAMQA9ADEAIAAKAA==");
            if (Conditon != null)
            {
                sql += Conditon;
            }
            sql += TextCodec.DecodeBase64Unicode("IAAgAE8AcgBkAGUAcgAgAGIAeQAgAEEALgBJAEQAIABEAGUAcwBjACAA");
           
            DataTable tab = new DataTable();
            DataSource.Query(sql, null, tab);
            return tab;
        }

        /// <summary>
        /// 学习课程
        /// </summary>
        /// <param name="CourseID"></param>
        /// <returns></returns>
        public DataTable StudyCourse(Int64 CourseID)
        {
            // Unlike the query methods, values here are bound by name through a ParameterList and
            // sent to a stored procedure instead of being spliced into text.
            ParameterList paramList = new ParameterList();
            paramList.addParameter(TextCodec.DecodeBase64Unicode("QABDAG8AdQByAHMAZQBJAEQA"), SqlDbType.BigInt, 0, CourseID);
            // The user ID is read from the session and turned into a string before being bound as
            // BigInt; a missing session entry makes the indexer return null, and ToString then
            // throws, so this needs an active request with that entry set.
            paramList.addParameter(TextCodec.DecodeBase64Unicode("QABVAHMAZQByAEkARAA="), SqlDbType.BigInt, 0, HttpContext.Current.Session[TextCodec.DecodeBase64Unicode("VQBzAGUAcgBJAEQA")].ToString());

            DataTable tab = new DataTable();
            // RunProc fills tab with whatever the procedure returns.
            DataSource.RunProc(TextCodec.DecodeBase64Unicode("SAB1AG0AYQBuAFIAZQBzAG8AdQByAGMAZQBfAFQAcgBhAGkAbgBpAG4AZwBfAEMAbwB1AHIAcwBlAF8AUwB0AHUAZAB5AA=="), paramList, tab);
            // clare runs only after RunProc has finished, so the list is not reset while the
            // procedure still uses it.
            paramList.clare();
            return tab;
        }

        /// <summary>
        /// 下载附件课程
        /// </summary>
        /// <param name="CourseID"></param>
        /// <returns></returns>
        public DataTable DowloadCourse(Int64 CourseID)
        {
            ParameterList paramList = new ParameterList();
            paramList.addParameter(TextCodec.DecodeBase64Unicode("QABDAG8AdQByAHMAZQBJAEQA"), SqlDbType.BigInt, 0, CourseID);
            // This Int entry, holding a decoded constant, is the only difference from the
            // parameter list StudyCourse sends.
            paramList.addParameter(TextCodec.DecodeBase64Unicode("QABVAHMAZQByAEkARAA="), SqlDbType.Int, 0, TextCodec.DecodeBase64Unicode("MgA="));
            paramList.addParameter(TextCodec.DecodeBase64Unicode("QABVAHMAZQByAEkARAA="), SqlDbType.BigInt, 0, HttpContext.Current.Session[TextCodec.DecodeBase64Unicode("VQBzAGUAcgBJAEQA")].ToString());
            DataTable tab = new DataTable();
            // The procedure name is the same encoded string StudyCourse uses, so both methods
            // reach the same procedure.
            DataSource.RunProc(TextCodec.DecodeBase64Unicode("SAB1AG0AYQBuAFIAZQBzAG8AdQByAGMAZQBfAFQAcgBhAGkAbgBpAG4AZwBfAEMAbwB1AHIAcwBlAF8AUwB0AHUAZAB5AA=="), paramList, tab);
            paramList.clare();
            return tab;
        }

        /// <summary>
        /// 学习时间
        /// </summary>
        /// <returns></returns>
        public DataTable Study(Int64 CourseID)
        {
            ParameterList paramList = new ParameterList();
            paramList.addParameter(TextCodec.DecodeBase64Unicode("QABDAG8AdQByAHMAZQBJAEQA"), SqlDbType.BigInt, 0, CourseID);
            paramList.addParameter(TextCodec.DecodeBase64Unicode("QABVAHMAZQByAEkARAA="), SqlDbType.BigInt, 0, HttpContext.Current.Session[TextCodec.DecodeBase64Unicode("VQBzAGUAcgBJAEQA")].ToString());
            DataTable tab = new DataTable();
            // Same course ID and session user ID as StudyCourse, but sent to a different
            // procedure.
            DataSource.RunProc(TextCodec.DecodeBase64Unicode("SAB1AG0AYQBuAFIAZQBzAG8AdQByAGMAZQBfAFQAcgBhAGkAbgBpAG4AZwBfAEMAbwB1AHIAcwBlAF8AVABpAG0AZQA="), paramList, tab);
            paramList.clare();
            return tab;
        }

        /// <summary>
        /// 课程完成
        /// </summary>
        /// <param name="CourseID">课程</param>
        /// <returns></returns>
        public ReturnCode CourseAccompLish(Int64 CourseID)
        {
            // The statement is assembled by concatenation rather than binding: the course ID's
            // decimal digits, a leading minus sign for a negative value, and the session user ID's
            // text are placed between decoded fragments.
            string sql = TextCodec.DecodeBase64Unicode("VQBwAGQAYQB0AGUAIABUAFIAXwBDAG8AdQByAHMAZQBTAHQAdQBkAHkAIABTAGUAdAAgAFMAdABhAHQAdQBzAD0AMgAsAEUAbgBkAEQAYQB0AGUAPQBHAGUAdABEAGEAdABlACgAKQAgAAoAVwBoAGUAcgBlACAAUwB0AGEAdAB1AHMAIABOAG8AdAAgAEkATgAoADIAKQAgAEEAbgBkACAAQwBvAHUAcgBzAGUASQBEAD0A") + CourseID.ToString() + TextCodec.DecodeBase64Unicode("IABBAG4AZAAgAFMAdAB1AGQAZQBuAHQASQBEAD0A") + HttpContext.Current.Session[TextCodec.DecodeBase64Unicode("VQBzAGUAcgBJAEQA")].ToString();
            // Execute gets no parameter list, and its ReturnCode is passed back unchanged, so
            // callers judge success from it.
            ReturnCode rc = DataSource.Execute(sql, null);
            return rc;
        }

        /// <summary>
        /// 课程完成
        /// </summary>
        /// <param name="LessonID">课程</param>
        /// <returns></returns>
        public ReturnCode LessonAccompLish(Int64 LessonID, out string TestStatus, out Int64 UserTestPaperID)
        {
            // The out values are set first, so they stay empty and zero whenever the procedure
            // yields no rows.
            TestStatus = string.Empty;
            UserTestPaperID = 0;
            ParameterList paramList = new ParameterList();
            paramList.addParameter(TextCodec.DecodeBase64Unicode("QABMAGUAcwBzAG8AbgBJAEQA"), SqlDbType.BigInt, 0, LessonID);
            paramList.addParameter(TextCodec.DecodeBase64Unicode("QABVAHMAZQByAEkARAA="), SqlDbType.BigInt, 0, HttpContext.Current.Session[TextCodec.DecodeBase64Unicode("VQBzAGUAcgBJAEQA")].ToString());

            DataTable tab = new DataTable();
            ReturnCode rc = DataSource.RunProc(TextCodec.DecodeBase64Unicode(""), paramList, tab);
            // Only the first row is read; any further rows are ignored.
            if (tab.Rows.Count > 0)
            {
                // The column value is read as text, and a DBNull value becomes an empty string
                // through ToString.
                TestStatus = tab.Rows[0][TextCodec.DecodeBase64Unicode("VABlAHMAdABTAHQAYQB0AHUAcwA=")].ToString();
                // The value passes through PublicFuction.CNullToInt before being stored in the
                // Int64 out parameter.
                UserTestPaperID = PublicFuction.CNullToInt(tab.Rows[0][TextCodec.DecodeBase64Unicode("VQBzAGUAcgBUAGUAcwB0AFAAYQBwAGUAcgBJAEQA")]);
            }
            
            paramList.clare();
            // rc is returned even when it reports failure, and the out values then hold whatever
            // the rows supplied or their defaults.
            return rc;
        }

        /// <summary>
        /// 选修课
        /// </summary>
        /// <param name="LessonID">课程</param>
        /// <returns></returns>
        public ReturnCode Choice(Int64 LessonID)
        {
            // The batch joins decoded fragments with, in order, the lesson ID, the session user ID
            // and the value of GetRelateID on a new Lesson. GetRelateID is inserted as raw text,
            // so whatever it yields becomes part of the command.
            string sql = TextCodec.DecodeBase64Unicode("QgBlAGcAaQBuACAAVAByAGEAbgBzAGEAYwB0AGkAbwBuACAACgBEAGUAYwBsAGEAcgBlACAAQABMAGUAcwBzAG8AbgBJAEQAIABiAGkAZwBpAG4AdAAsAEAAVQBzAGUAcgBJAEQAIABiAGkAZwBpAG4AdAAgAAoAUwBlAGwAZQBjAHQAIABAAEwAZQBzAHMAbwBuAEkARAA9AA==") + LessonID.ToString() + TextCodec.DecodeBase64Unicode("LABAAFUAcwBlAHIASQBEAD0A") + HttpContext.Current.Session[TextCodec.DecodeBase64Unicode("VQBzAGUAcgBJAEQA")].ToString() + TextCodec.DecodeBase64Unicode("CgBJAEYAIABOAG8AdAAgAEUAeABpAHMAdABzACgAUwBlAGwAZQBjAHQAIAAqACAARgByAG8AbQAgAFQAUgBfAEwAZQBzAHMAbwBuAFMAdAB1AGQAeQAgAFcAaABlAHIAZQAgAEwAZQBzAHMAbwBuAEkARAA9AEAATABlAHMAcwBvAG4ASQBEACAAQQBuAGQAIABTAHQAdQBkAGUAbgB0AEkARAA9AEAAVQBzAGUAcgBJAEQAIAApAAoAQgBlAGcAaQBuACAACgAgAEkAbgBzAGUAcgB0ACAASQBuAHQAbwAgAFQAUgBfAEwAZQBzAHMAbwBuAFMAdAB1AGQAeQAgACgAUwB0AHUAZABlAG4AdABJAEQALABMAGUAcwBzAG8AbgBJAEQALABDAGgAbwBpAGMAZQBEAGEAdABlACwAQQB0AHQAZQBuAGQAUwBjAG8AcgBlACwAQwByAGUAYQB0AGUAVQBzAGUAcgBJAEQAKQAKACAAIAAgACAAIAAgAFMAZQBsAGUAYwB0ACAAQABVAHMAZQByAEkARAAsAEAATABlAHMAcwBvAG4ASQBEACwARwBlAHQARABhAHQAZQAoACkALABBAHQAdABlAG4AZABTAGMAbwByAGUALABAAFUAcwBlAHIASQBEACAARgByAG8AbQAgAEgAUgBfAFQAcgBhAGkAbgBpAG4AZwBMAGUAcwBzAG8AbgAgAAoAIAAgACAAIAAgACAAIAAgACAAIABXAGgAZQByAGUAIABJAEQAPQBAAEwAZQBzAHMAbwBuAEkARAAgAEEAbgBkACAASQBEACAASQBOACgACgA=") + new Lesson().GetRelateID + TextCodec.DecodeBase64Unicode("CgApACAACgBFAG4AZAAgAAoAQwBvAG0AbQBpAHQAIABUAHIAYQBuAHMAYQBjAHQAaQBvAG4A");

            // The whole batch is sent to Execute as a single command with no parameters.
            ReturnCode rc = DataSource.Execute(sql, null);
            return rc;
        }

        /// <summary>
        /// Builds one command from decoded fragments around the session user ID and then the lesson
        /// ID, runs it, and writes a log entry only when the result code is positive.
        /// </summary>
        public ReturnCode BackChoice(Int64 LessonID) 
        {
            StringBuilder cmd = new StringBuilder();
            // The session user ID is spliced in before the lesson ID, the reverse of the order
            // Choice uses. The Int64 LessonID is converted to its decimal text by string
            // concatenation.
            cmd.Append(TextCodec.DecodeBase64Unicode("QgBlAGcAaQBuACAAVAByAGEAbgBzAGEAYwB0AGkAbwBuACAACgBEAGUAYwBsAGEAcgBlACAAQABVAHMAZQByAEkARAAgAGIAaQBnAGkAbgB0ACwAQABMAGUAcwBzAG8AbgBJAEQAIABiAGkAZwBpAG4AdAAgAAoAIABTAGUAbABlAGMAdAAgAEAATABlAHMAcwBvAG4ASQBEAD0ATABlAHMAcwBvAG4ASQBEACwAQABVAHMAZQByAEkARAAgAD0A") + 
                HttpContext.Current.Session[TextCodec.DecodeBase64Unicode("VQBzAGUAcgBJAEQA")].ToString() +
                TextCodec.DecodeBase64Unicode("IABGAHIAbwBtACAAVABSAF8ATABlAHMAcwBvAG4AUwB0AHUAZAB5ACAACgAgACAAIAAgACAAVwBoAGUAcgBlACAATABlAHMAcwBvAG4ASQBEAD0A") +
                LessonID +
                TextCodec.DecodeBase64Unicode("IABBAG4AZAAgAEkAcwBOAHUAbABsACgAUwB0AHUAZAB5AEMAbABhAHMAcwBJAEQALAAwACkAPQAwACAACgAgAEQAZQBsAGUAdABlACAAVABSAF8AQwBvAHUAcgBzAGUAUwB0AHUAZAB5ACAAVwBoAGUAcgBlACAAQwBvAHUAcgBzAGUASQBEACAASQBOACgAUwBlAGwAZQBjAHQAIABJAEQAIABGAHIAbwBtACAAVABSAF8AQwBvAHUAcgBzAGUAIABXAGgAZQByAGUAIABMAGUAcwBzAG8AbgBJAEQAPQBAAEwAZQBzAHMAbwBuAEkARAApACAAQQBuAGQAIABTAHQAdQBkAGUAbgB0AEkARAA9AEAAVQBzAGUAcgBJAEQAIAAgAAoAIABEAGUAbABlAHQAZQAgAFQAUgBfAEwAZQBzAHMAbwBuAFMAdAB1AGQAeQAgAFcAaABlAHIAZQAgAEwAZQBzAHMAbwBuAEkARAA9AEAATABlAHMAcwBvAG4ASQBEACAAQQBuAGQAIABTAHQAdQBkAGUAbgB0AEkARAA9AEAAVQBzAGUAcgBJAEQAIABBAG4AZAAgAEkAcwBOAHUAbABsACgAUwB0AHUAZAB5AEMAbABhAHMAcwBJAEQALAAwACkAPQAwACAACgBDAG8AbQBtAGkAdAAgAFQAcgBhAG4AcwBhAGMAdABpAG8AbgA=")
                );

            ReturnCode rc = DataSource.Execute(cmd.ToString(), null);
            // A code greater than zero counts as success for logging; a zero or negative code
            // returns without a log entry.
            if (rc.Code > 0) 
            {
                SystemOperationLog log = new SystemOperationLog();
                // The log text is a decoded prefix followed by the lesson ID's digits; lesson 42,
                // for example, gives the prefix followed by 42.
                log.add(TextCodec.DecodeBase64Unicode("UgBlAG0AbwB2AGUAXwBMAGUAcwBzAG8AbgAsAEwAZQBzAHMAbwBuAEkARAA6") + LessonID);
            }
            return rc;
        }

        /// <summary>
        /// Follows BackChoice's pattern but is keyed only by the ID passed in. No session user ID
        /// appears in the text, so this method does not read the session.
        /// </summary>
        public ReturnCode DelUserLessonChoice(Int64 ID)
        {
            StringBuilder cmd = new StringBuilder(); 
            cmd.Append(TextCodec.DecodeBase64Unicode("QgBlAGcAaQBuACAAVAByAGEAbgBzAGEAYwB0AGkAbwBuACAACgBEAGUAYwBsAGEAcgBlACAAQABMAGUAcwBzAG8AbgBJAEQAIABiAGkAZwBpAG4AdAAsAEAASQBEACAAYgBpAGcAaQBuAHQAIAAKACAAUwBlAGwAZQBjAHQAIABAAEkARAA9AEkARAAsAEAATABlAHMAcwBvAG4ASQBEAD0ATABlAHMAcwBvAG4ASQBEACAARgByAG8AbQAgAFQAUgBfAEwAZQBzAHMAbwBuAFMAdAB1AGQAeQAgAFcAaABlAHIAZQAgAEkARAA9AA==") +
                ID +
                TextCodec.DecodeBase64Unicode("IAAKACAARABlAGwAZQB0AGUAIABUAFIAXwBDAG8AdQByAHMAZQBTAHQAdQBkAHkAIABXAGgAZQByAGUAIABDAG8AdQByAHMAZQBJAEQAIABJAE4AKABTAGUAbABlAGMAdAAgAEkARAAgAEYAcgBvAG0AIABUAFIAXwBDAG8AdQByAHMAZQAgAFcAaABlAHIAZQAgAEwAZQBzAHMAbwBuAEkARAA9AEAATABlAHMAcwBvAG4ASQBEACkAIAAgAAoAIABEAGUAbABlAHQAZQAgAFQAUgBfAEwAZQBzAHMAbwBuAFMAdAB1AGQAeQAgAFcAaABlAHIAZQAgAEkARAA9AEAASQBEACAACgBDAG8AbQBtAGkAdAAgAFQAcgBhAG4AcwBhAGMAdABpAG8AbgA=")
     
                );

            ReturnCode rc = DataSource.Execute(cmd.ToString(), null);
            if (rc.Code > 0)
            {
                SystemOperationLog log = new SystemOperationLog();
                // Uses a different decoded prefix from BackChoice, followed by ID's digits.
                log.add(TextCodec.DecodeBase64Unicode("UgBlAG0AbwB2AGUAXwBMAGUAcwBzAG8AbgAsAEkARAA6") + ID);
            }
            return rc;
        }

        /// <summary>
        /// 实训课程
        /// </summary>
        /// <param name="StudyClassID"></param>
        /// <returns></returns>
        public ReturnCode StudyClassApp(Int64 StudyClassID)
        {
            // Concatenates decoded fragments around, in order, the session user ID, StudyClassID,
            // the GetRelateID value of a new StudyClass, and then StudyClassID twice more. The
            // result runs as one command.
            string sql = TextCodec.DecodeBase64Unicode("QgBlAGcAaQBuACAAVAByAGEAbgBzAGEAYwB0AGkAbwBuAAoARABlAGMAbABhAHIAZQAgAEAAVQBzAGUAcgBJAEQAIABiAGkAZwBpAG4AdAAgACwAQABTAHQAdQBkAHkAQwBsAGEAcwBzAEkARAAgAGIAaQBnAGkAbgB0ACAACgAgAFMAZQBsAGUAYwB0ACAAQABVAHMAZQByAEkARAA9AA==") + HttpContext.Current.Session[TextCodec.DecodeBase64Unicode("VQBzAGUAcgBJAEQA")].ToString() + TextCodec.DecodeBase64Unicode("LABAAFMAdAB1AGQAeQBDAGwAYQBzAHMASQBEAD0A") + StudyClassID + TextCodec.DecodeBase64Unicode("IAAKAEkARgAgAE4AbwB0ACAARQB4AGkAcwB0AHMAKABTAGUAbABlAGMAdAAgACoAIABGAHIAbwBtACAAVABSAF8AUwB0AHUAZAB5AEMAbABhAHMAcwBTAHQAdQBkAHkAIABXAGgAZQByAGUAIABTAHQAdQBkAHkAQwBsAGEAcwBzAEkARAA9AEAAUwB0AHUAZAB5AEMAbABhAHMAcwBJAEQAIAAgAEEAbgBkACAAUwB0AHUAZABlAG4AdABJAEQAPQBAAFUAcwBlAHIASQBEACkACgBCAGUAZwBpAG4AIAAKACAASQBuAHMAZQByAHQAIABJAG4AdABvACAAVABSAF8AUwB0AHUAZAB5AEMAbABhAHMAcwBTAHQAdQBkAHkAIAAoAFMAdAB1AGQAZQBuAHQASQBEACwAUwB0AHUAZAB5AEMAbABhAHMAcwBJAEQALABBAHAAcABUAGkAbQBlACwAUwB0AGEAdAB1AHMALABDAHIAZQBhAHQAZQBVAHMAZQByAEkARAApAAoAIAAgACAAIAAgACAAUwBlAGwAZQBjAHQAIABAAFUAcwBlAHIASQBEACwAQABTAHQAdQBkAHkAQwBsAGEAcwBzAEkARAAsAEcAZQB0AEQAYQB0AGUAKAApACwAMAAsAEAAVQBzAGUAcgBJAEQAIABGAHIAbwBtACAAVABSAF8AUwB0AHUAZAB5AEMAbABhAHMAcwAgAAoAIAAgACAAIAAgACAAIAAgACAAIABXAGgAZQByAGUAIABJAEQAPQBAAFMAdAB1AGQAeQBDAGwAYQBzAHMASQBEACAAQQBuAGQAIABJAEQAIABJAE4AKAAKAA==") + 
            new StudyClass().GetRelateID +
             TextCodec.DecodeBase64Unicode("CgApACAACgAgAEkAbgBzAGUAcgB0ACAASQBuAHQAbwAgAFMAeQBzAHQAZQBtAF8AVABpAG0AZQBNAGUAcwBzAGEAZwBlACgAVABvAFUAcwBlAHIASQBEACwAUwBlAG4AZABVAHMAZQByAEkARAAsAEMAbwBuAHQAZQBuAHQALABMAG8AYwBhAHQAaQBvAG4ALABUAHkAcABlAEkARAAsAFcAbwByAGsASQBEACwAUwBlAG4AZABEAGEAdABlAFQAaQBtAGUALABXAGEAawBlAEQAYQB0AGUAVABpAG0AZQAsAEIAdQBzAGkAbgBlAHMAcwBEAGEAdABlAFQAaQBtAGUALABSAGUAbQBhAHIAawApAAoAUwBlAGwAZQBjAHQAIABBAC4AVQBzAGUAcgBJAEQALABAAFUAcwBlAHIASQBEACwAQQAuAFUAcwBlAHIATgBhAG0AZQArACcAM3X3i8JToFIoACcAKwBCAC4AUwB0AHUAZAB5AEMAbABhAHMAcwBOAGEAbQBlACsAJwApAPlXrYsAl4GJqGDbj0yIoVt5YicALAAKACcAagBhAHYAYQBzAGMAcgBpAHAAdAA6AHcAaQBuAGQAbwB3AC4AbwBwAGUAbgAoAEkAUABBAFQASAArACcAJwAvAE8AZgBmAGkAYwBlAE0AYQBuAGEAZwBlAG0AZQBuAHQALwBUAHIAYQBpAG4AaQBuAGcATQBhAG4AYQBnAGUAcgAvAFMAdAB1AGQAeQBDAGwAYQBzAHMARQBkAGkAdAAuAGEAcwBwAHgAPwBJAEQAPQA=") + 
            StudyClassID + 
            TextCodec.DecodeBase64Unicode("JgBUAGEAYgBJAG4AZABlAHgAPQA0ACcAJwApADsAJwAsAAoAJwAxADAANAAwADMAMAAnACwAQABTAHQAdQBkAHkAQwBsAGEAcwBzAEkARAAsAEcAZQB0AEQAYQB0AGUAKAApACwARwBlAHQARABhAHQAZQAoACkALABHAGUAdABEAGEAdABlACgAKQAsACcAJwAgAEYAcgBvAG0AIABTAHkAcwB0AGUAbQBfAFUAcwBlAHIAcwAgAEEAIABMAGUAZgB0ACAASgBvAGkAbgAgAFQAUgBfAFMAdAB1AGQAeQBDAGwAYQBzAHMAIABCACAATwBuACAAQgAuAEkARAA9AA==") + StudyClassID + 
            TextCodec.DecodeBase64Unicode("IABXAGgAZQByAGUAIABBAC4AVQBzAGUAcgBJAEQAIABJAE4AKAAgAAoAIABTAGUAbABlAGMAdAAgAFUAcwBlAHIASQBEACAARgByAG8AbQAgAFMAeQBzAHQAZQBtAF8AUgBvAGwAZQBVAHMAZQByACAAVwBoAGUAcgBlACAAUgBvAGwAZQBJAEQAIABJAE4AKAAgAAoAIABTAGUAbABlAGMAdAAgAFIAbwBsAGUAcwAgAEYAcgBvAG0AIABTAHkAcwB0AGUAbQBfAFcAYQBrAGUAUwBlAHQAdQBwACAAVwBoAGUAcgBlACAAVwBhAGsAZQBUAHkAcABlAD0AMQAxACAACgAgACkAIAAKACkACgAgAEEAbgBkACAAQQAuAFUAcwBlAHIAUwB0AGEAdAB1AHMAPQAxACAAQQBuAGQAIABBAC4AQQBjAGMAbwB1AG4AdAAgAEkAcwAgAE4AbwB0ACAATgB1AGwAbAAgAAoARQBuAGQAIAAKAEMAbwBtAG0AaQB0ACAAVAByAGEAbgBzAGEAYwB0AGkAbwBuAA==");
            // Only the ReturnCode is returned; unlike BackChoice, nothing is logged here.
            ReturnCode rc = DataSource.Execute(sql, null);
            return rc;
        }
    }
}
