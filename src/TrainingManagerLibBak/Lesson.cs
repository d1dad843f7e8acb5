using System.Web;

namespace TrainingManagerLib
{
    /// <summary>
    /// 培训课程
    /// </summary>
    public class Lesson
    {
        /// <summary>
        /// 当前用户可选课程的ID（无部门或本部门）
        /// </summary>
        public string GetRelateID
        {
            get { return TextCodec.DecodeBase64Unicode("UwBlAGwAZQBjAHQAIABJAEQAIABGAHIAbwBtACAASABSAF8AVAByAGEAaQBuAGkAbgBnAEwAZQBzAHMAbwBuACAAVwBoAGUAcgBlACAASQBzAE4AdQBsAGwAKABEAGUAcABhAHIAdABtAGUAbgB0AEkARAAsADAAKQA9ADAAIABPAHIAIABEAGUAcABhAHIAdABtAGUAbgB0AEkARAAgAEkATgAoAFMAZQBsAGUAYwB0ACAARABlAHAAYQByAHQAbQBlAG4AdABJAEQAIABGAHIAbwBtACAAUwB5AHMAdABlAG0AXwBVAHMAZQByAHMAIABXAGgAZQByAGUAIABVAHMAZQByAEkARAA9AA==") + HttpContext.Current.Session[TextCodec.DecodeBase64Unicode("VQBzAGUAcgBJAEQA")].ToString() + TextCodec.DecodeBase64Unicode("KQA="); }
        }
    }
}
