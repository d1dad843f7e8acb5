using System.Web;

namespace TrainingManagerLib
{
    /// <summary>
    /// 实训班
    /// </summary>
    public class StudyClass
    {
        /// <summary>
        /// 当前用户可申请实训班的ID（无部门或本部门）
        /// </summary>
        public string GetRelateID
        {
            get { return TextCodec.DecodeBase64Unicode("UwBlAGwAZQBjAHQAIABJAEQAIABGAHIAbwBtACAAVABSAF8AUwB0AHUAZAB5AEMAbABhAHMAcwAgAFcAaABlAHIAZQAgAEkAcwBOAHUAbABsACgARABlAHAAYQByAHQAbQBlAG4AdABJAEQALAAwACkAPQAwACAATwByACAARABlAHAAYQByAHQAbQBlAG4AdABJAEQAIABJAE4AKABTAGUAbABlAGMAdAAgAEQAZQBwAGEAcgB0AG0AZQBuAHQASQBEACAARgByAG8AbQAgAFMAeQBzAHQAZQBtAF8AVQBzAGUAcgBzACAAVwBoAGUAcgBlACAAVQBzAGUAcgBJAEQAPQA=") + HttpContext.Current.Session[TextCodec.DecodeBase64Unicode("VQBzAGUAcgBJAEQA")].ToString() + TextCodec.DecodeBase64Unicode("KQA="); }
        }
    }
}
