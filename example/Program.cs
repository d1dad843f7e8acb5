// Does the web host's part: a request with an empty session and a fresh example.db for the SQLite
// stand-in; then calls each of CaseStudy's jobs once and prints what came back.
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.SessionState;
using COSystemLib;
using TrainingManagerLib;

static class Program
{
    /// <summary>
    /// Runs one job and prints a single line for it. A DataTable result prints its row count; any
    /// other result is cast to ReturnCode, so a null or other type ends in an exception. Any
    /// exception is caught and printed as its type name and message, with newlines turned into
    /// spaces, so one failing job does not stop the later ones.
    /// </summary>
    static void Run(string job, Func<object> call)
    {
        try
        {
            object result = call();
            Console.WriteLine(job + ": " + (result is DataTable table ? table.Rows.Count + " rows" : "Code " + ((ReturnCode)result).Code));
        }
        catch (Exception e)
        {
            Console.WriteLine(job + ": " + e.GetType().Name + ": " + e.Message.Replace('\n', ' '));
        }
    }

    static void Main()
    {
        // Removes the database left by an earlier run, so every run starts from an empty file;
        // File.Delete does not throw when the file is absent.
        File.Delete("example.db");
        Environment.SetEnvironmentVariable("COSYSTEMLIB_SQLITE", "example.db");
        HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
        // Attaches an empty in-process session to the context that the previous line created, so
        // it has to come after that line.
        SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("example",
            new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));

        var study = new CaseStudy();
        // The jobs run in this order against the same example.db, so anything one job writes is
        // still there for the jobs after it.
        Run("Query", () => study.Query(""));
        Run("LessonQuery", () => study.LessonQuery(""));
        Run("StudyCourse", () => study.StudyCourse(1));
        Run("DowloadCourse", () => study.DowloadCourse(1));
        Run("Study", () => study.Study(1));
        Run("CourseAccompLish", () => study.CourseAccompLish(1));
        Run("LessonAccompLish", () => study.LessonAccompLish(1, out _, out _));
        Run("Choice", () => study.Choice(1));
        Run("BackChoice", () => study.BackChoice(1));
        Run("DelUserLessonChoice", () => study.DelUserLessonChoice(1));
        Run("StudyClassApp", () => study.StudyClassApp(1));
    }
}
