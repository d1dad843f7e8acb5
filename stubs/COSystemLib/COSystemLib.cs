// Stand-ins for COSystemLib's ReturnCode, PublicFuction and SystemOperationLog
// (the maker's framework cannot be had here).
using System;
using System.Data;
using System.Web;
using COSystemLib.Ado;

namespace COSystemLib
{
    public class ReturnCode
    {
        /// <summary>Rows that the batch's Insert, Update and Delete statements changed.</summary>
        public int Code { get; set; }
    }

    public static class PublicFuction
    {
        public static int CNullToInt(object value) => value == null || value is DBNull ? 0 : Convert.ToInt32(value);
    }

    public class SystemOperationLog
    {
        /// <summary>Writes one row to System_OperationLog for the session's user.</summary>
        public void add(string text)
        {
            var list = new ParameterList();
            list.addParameter("@UserID", SqlDbType.BigInt, 0, HttpContext.Current.Session["UserID"]);
            list.addParameter("@Content", SqlDbType.NVarChar, 500, text);
            new DataSource().Execute("Insert Into System_OperationLog (UserID,Content,OperationTime) Values (@UserID,@Content,GetDate())", list);
        }
    }
}
