-- TrainingManagerLib: the tables and procedures of the training module (T-SQL for SQL Server)
Create Table TR_CaseStudy (ID bigint Identity(1,1) Primary Key, StudentID bigint, LessonID bigint, Status int)
Create Table TR_LessonStudy (ID bigint Identity(1,1) Primary Key, StudentID bigint, LessonID bigint, StudyClassID bigint, ChoiceDate datetime, EndDate datetime,
    AttendScore int, Status int, UserTestPaperID bigint, CreateUserID bigint)
Create Table TR_CourseStudy (ID bigint Identity(1,1) Primary Key, CourseID bigint, StudentID bigint, Status int, StartDate datetime, EndDate datetime,
    StudyTime int, StudyType int)
Create Table TR_Course (ID bigint Identity(1,1) Primary Key, LessonID bigint, CourseName nvarchar(100), FilePath nvarchar(200))
Create Table TR_StudyClass (ID bigint Identity(1,1) Primary Key, StudyClassName nvarchar(100), DepartmentID bigint)
Create Table TR_StudyClassStudy (ID bigint Identity(1,1) Primary Key, StudentID bigint, StudyClassID bigint, AppTime datetime, Status int, CreateUserID bigint)
Create Table HR_TrainingLesson (ID bigint Identity(1,1) Primary Key, LessonName nvarchar(100), TeacherName nvarchar(50), ClassID bigint,
    AttendScore int, LessonScore int, LessonDepict nvarchar(500), DepartmentID bigint)
Create Table HR_TrainingClass (ClassID bigint Identity(1,1) Primary Key, ClassName nvarchar(100))
Create Table Exam_UserTestPaper (ID bigint Identity(1,1) Primary Key, TestStatus int)
Create Table System_Users (UserID bigint Identity(1,1) Primary Key, UserName nvarchar(50), Account nvarchar(50), DepartmentID bigint, Post int, UserStatus int)
Create Table System_Department (DepartmentID bigint Identity(1,1) Primary Key, DepartmentName nvarchar(100))
Create Table System_ParamValue (ParamTypeID int, ParamValueID int, ParamValueName nvarchar(100))
Create Table System_RoleUser (RoleID bigint, UserID bigint)
Create Table System_WakeSetup (WakeType int, Roles bigint)
Create Table System_TimeMessage (ID bigint Identity(1,1) Primary Key, ToUserID bigint, SendUserID bigint, Content nvarchar(500), Location nvarchar(500),
    TypeID nvarchar(20), WorkID bigint, SendDateTime datetime, WakeDateTime datetime, BusinessDateTime datetime, Remark nvarchar(500))
Create Table System_OperationLog (ID bigint Identity(1,1) Primary Key, UserID bigint, Content nvarchar(500), OperationTime datetime)
Insert Into System_ParamValue (ParamTypeID,ParamValueID,ParamValueName) Values (104030,0,'未开始'),(104030,1,'学习中'),(104030,2,'已完成')
GO
-- starts a course for the user (StudyType 1 studied online, 2 attachment downloaded) and returns it with the study row
Create Procedure HumanResource_Training_Course_Study @CourseID bigint, @UserID bigint, @StudyType int = Null
As
IF Not Exists(Select * From TR_CourseStudy Where CourseID=@CourseID And StudentID=@UserID)
    Insert Into TR_CourseStudy (CourseID,StudentID,Status,StartDate,StudyTime,StudyType)
    Values (@CourseID,@UserID,1,GetDate(),0,IsNull(@StudyType,1))
Select C.CourseName,C.FilePath,S.* From TR_Course C Left Join TR_CourseStudy S On S.CourseID=C.ID And S.StudentID=@UserID Where C.ID=@CourseID
GO
-- one more minute of study, called once a minute by the course page
Create Procedure HumanResource_Training_Course_Time @CourseID bigint, @UserID bigint
As
Update TR_CourseStudy Set StudyTime=IsNull(StudyTime,0)+1 Where CourseID=@CourseID And StudentID=@UserID
Select * From TR_CourseStudy Where CourseID=@CourseID And StudentID=@UserID
GO
-- finishes the lesson once every course of it is finished; returns its test paper
Create Procedure HumanResource_Training_Lesson_Accomplish @LessonID bigint, @UserID bigint
As
IF Not Exists(Select * From TR_Course C Left Join TR_CourseStudy S On S.CourseID=C.ID And S.StudentID=@UserID
        Where C.LessonID=@LessonID And IsNull(S.Status,0)<>2)
    Update TR_LessonStudy Set Status=2,EndDate=GetDate() Where LessonID=@LessonID And StudentID=@UserID
Select A.UserTestPaperID,T.TestStatus From TR_LessonStudy A Left Join Exam_UserTestPaper T On A.UserTestPaperID=T.ID
Where A.LessonID=@LessonID And A.StudentID=@UserID
GO
