using System;
using System.Data;
using System.IO;
using System.Linq;
using COSystemLib.Ado;
using TrainingManagerLib;
using Xunit;

/// <summary>Each job on a fresh database (Host's rows), as Alice (UserID 1, department 1).</summary>
public class CaseStudyTests
{
    readonly CaseStudy study = new CaseStudy();

    public CaseStudyTests() => Host.Start(Path.Combine(Path.GetTempPath(), "TrainingManagerLib.Tests.db"));

    static DataRow[] Rows(string sql)
    {
        var table = new DataTable();
        new DataSource().Query(sql, null, table);
        return table.Rows.Cast<DataRow>().ToArray();
    }

    long[] AliceLessons() => study.LessonQuery(" And A.StudentID=1").Rows.Cast<DataRow>().Select(row => (long)row["LessonID"]).ToArray();

    [Fact]
    public void Query_lists_case_studies_with_their_names_newest_first()
    {
        Assert.Equal(new long[] { 2, 1 }, study.Query(null).Rows.Cast<DataRow>().Select(row => (long)row["ID"]));
        DataRow alice = study.Query(" And A.StudentID=1").Rows.Cast<DataRow>().Single();
        Assert.Equal("Alice Training Clerk Fire drill Tom Safety 学习中",
            string.Join(" ", new[] { "UserName", "DepartmentName", "PostName", "LessonName", "TeacherName", "ClassName", "StatusName" }.Select(name => alice[name])));
    }

    [Fact]
    public void LessonQuery_gives_the_test_papers_status()
    {
        DataRow lesson = study.LessonQuery(null).Rows.Cast<DataRow>().Single();
        Assert.Equal("Fire drill 1 未开始", lesson["LessonName"] + " " + lesson["TestStatus"] + " " + lesson["StatusName"]);
    }

    [Fact]
    public void StudyCourse_starts_the_course_once()
    {
        DataRow course = study.StudyCourse(1).Rows[0];
        Assert.Equal("Extinguishers 1 1", course["CourseName"] + " " + course["Status"] + " " + course["StudyType"]);
        study.StudyCourse(1);
        Assert.Single(Rows("Select * From TR_CourseStudy"));
    }

    [Fact]
    public void DowloadCourse_records_the_download_and_gives_the_file()
    {
        DataRow course = study.DowloadCourse(2).Rows[0];
        Assert.Equal("exits.pdf 2", course["FilePath"] + " " + course["StudyType"]);
    }

    [Fact]
    public void Study_adds_a_minute_each_call()
    {
        study.StudyCourse(1);
        study.Study(1);
        Assert.Equal(2, Convert.ToInt32(study.Study(1).Rows[0]["StudyTime"]));
    }

    [Fact]
    public void CourseAccompLish_finishes_the_users_course()
    {
        study.StudyCourse(1);
        Assert.Equal(1, study.CourseAccompLish(1).Code);
        DataRow course = study.Study(1).Rows[0];
        Assert.Equal(2, Convert.ToInt32(course["Status"]));
        Assert.NotEqual(DBNull.Value, course["EndDate"]);
    }

    [Fact]
    public void LessonAccompLish_finishes_the_lesson_only_when_every_course_is_finished()
    {
        study.StudyCourse(1);
        study.StudyCourse(2);
        study.CourseAccompLish(1);
        study.LessonAccompLish(1, out _, out _);
        Assert.Equal(DBNull.Value, Rows("Select Status From TR_LessonStudy")[0][0]);

        study.CourseAccompLish(2);
        study.LessonAccompLish(1, out string testStatus, out long userTestPaperID);
        Assert.Equal(2, Convert.ToInt32(Rows("Select Status From TR_LessonStudy")[0][0]));
        Assert.Equal("1 1", testStatus + " " + userTestPaperID);
    }

    [Fact]
    public void Choice_adds_a_lesson_open_to_the_user_once()
    {
        Assert.Equal(1, study.Choice(3).Code);
        Assert.Equal(0, study.Choice(3).Code);
        Assert.Equal(0, study.Choice(2).Code); // the Sales department's lesson
        Assert.Equal(new long[] { 3, 1 }, AliceLessons());
    }

    [Fact]
    public void BackChoice_drops_the_users_own_choice_with_its_courses_and_logs_it()
    {
        study.Choice(3);
        study.StudyCourse(3);
        Assert.Equal(2, study.BackChoice(3).Code);
        Assert.Equal(0, study.BackChoice(1).Code); // taken through a study class
        Assert.Equal(new long[] { 1 }, AliceLessons());
        Assert.Equal("Remove_Lesson,LessonID:3", Rows("Select Content From System_OperationLog").Single()[0]);
    }

    [Fact]
    public void DelUserLessonChoice_deletes_the_row_with_its_courses_and_logs_it()
    {
        study.StudyCourse(1);
        Assert.Equal(2, study.DelUserLessonChoice(1).Code);
        Assert.Empty(AliceLessons());
        Assert.Equal("Remove_Lesson,ID:1", Rows("Select Content From System_OperationLog").Single()[0]);
    }

    [Fact]
    public void StudyClassApp_applies_once_and_asks_each_active_approver()
    {
        Assert.Equal(2, study.StudyClassApp(1).Code); // the application and Carol's message; Dave is inactive
        Assert.Equal(0, study.StudyClassApp(1).Code);
        study.StudyClassApp(2); // the Sales department's class
        Assert.Equal("1 0", string.Join(",", Rows("Select StudyClassID, Status From TR_StudyClassStudy").Select(row => row[0] + " " + row[1])));
        DataRow message = Rows("Select ToUserID, Location From System_TimeMessage")[0];
        Assert.Equal(3L, message[0]);
        Assert.Contains("StudyClassEdit.aspx?ID=1&TabIndex=4", (string)message[1]);
    }
}
