using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using COSystemLib.Ado;
using TrainingManagerLib;

/// <summary>Does the web host's part: a fresh database and a signed-in employee's session.</summary>
public static class Host
{
    const string Rows = @"
Insert Into System_Department (DepartmentName) Values ('Training'),('Sales')
Insert Into System_Users (UserName,Account,DepartmentID,Post,UserStatus) Values ('Alice','alice',1,1,1),('Bob','bob',2,1,1),('Carol','carol',1,1,1),('Dave','dave',1,1,0)
Insert Into System_ParamValue (ParamTypeID,ParamValueID,ParamValueName) Values (30,1,'Clerk')
Insert Into System_WakeSetup (WakeType,Roles) Values (11,7)
Insert Into System_RoleUser (RoleID,UserID) Values (7,3),(7,4)
Insert Into HR_TrainingClass (ClassName) Values ('Safety')
Insert Into HR_TrainingLesson (LessonName,TeacherName,ClassID,AttendScore,LessonScore,LessonDepict,DepartmentID)
Values ('Fire drill','Tom',1,10,90,'Exits and extinguishers',Null),('Sales talk','Sam',1,5,50,'Pitching',2),('First aid','Ann',1,8,80,'Bandages',1)
Insert Into TR_Course (LessonID,CourseName,FilePath) Values (1,'Extinguishers','ext.pdf'),(1,'Exits','exits.pdf'),(3,'Bandages','bandages.pdf')
Insert Into TR_StudyClass (StudyClassName,DepartmentID) Values ('Spring class',1),('Sales class',2)
Insert Into Exam_UserTestPaper (TestStatus) Values (1)
Insert Into TR_LessonStudy (StudentID,LessonID,StudyClassID,UserTestPaperID) Values (1,1,1,1)
Insert Into TR_CaseStudy (StudentID,LessonID,Status) Values (1,1,1),(2,2,0)";

    /// <summary>Builds the database in a fresh file and signs Alice (UserID 1) in.</summary>
    public static void Start(string database)
    {
        File.Delete(database);
        Environment.SetEnvironmentVariable("COSYSTEMLIB_SQLITE", database);
        using (var schema = new StreamReader(typeof(Host).Assembly.GetManifestResourceStream("TrainingManagerLib.sql")))
            new DataSource().Execute(schema.ReadToEnd() + "\nGO\n" + Rows, null);
        HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
        SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("example",
            new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        HttpContext.Current.Session["UserID"] = "1";
    }
}

static class Program
{
    static void Show(string job, object result)
    {
        Console.WriteLine(job + ": " + (result is DataTable table
            ? string.Join(" | ", table.Rows.Cast<DataRow>().Select(row => string.Join(", ", table.Columns.Cast<DataColumn>()
                .Where(column => row[column] != DBNull.Value).Select(column => column.ColumnName + "=" + row[column]))))
            : result));
    }

    static void Main()
    {
        Host.Start("example.db");
        var study = new CaseStudy();
        Show("Query", study.Query(null));
        Show("Choice(3) rows", study.Choice(3).Code);
        Show("LessonQuery", study.LessonQuery(" And A.StudentID=1"));
        Show("StudyCourse(1)", study.StudyCourse(1));
        Show("DowloadCourse(2)", study.DowloadCourse(2));
        Show("Study(1)", study.Study(1));
        Show("CourseAccompLish(1) rows", study.CourseAccompLish(1).Code);
        Show("CourseAccompLish(2) rows", study.CourseAccompLish(2).Code);
        study.LessonAccompLish(1, out string testStatus, out long userTestPaperID);
        Show("LessonAccompLish(1)", "TestStatus=" + testStatus + ", UserTestPaperID=" + userTestPaperID);
        Show("BackChoice(3) rows", study.BackChoice(3).Code);
        Show("DelUserLessonChoice(1) rows", study.DelUserLessonChoice(1).Code);
        Show("StudyClassApp(1) rows", study.StudyClassApp(1).Code);
    }
}
