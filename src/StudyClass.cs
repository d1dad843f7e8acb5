// Placeholder: the real value of GetRelateID stands only in the code's hidden strings, which are not
// decoded here, so GetRelateID returns one fixed placeholder, "0".
namespace TrainingManagerLib
{
    /// <summary>
    /// 实训班
    /// </summary>
    public class StudyClass
    {
        public string GetRelateID
        {
            // Every StudyClass returns this same value, whatever the instance.
            get { return "0"; }
        }
    }
}
