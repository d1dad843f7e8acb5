using System;
using System.Text;
using COSystemLib;
using System.Data;
using System.Web;
using COSystemLib.Ado;
using COSystemLib.Base;
using System.Net.Mime;

internal class TextCodec
{
    internal static void ApplyFlag(bool n)
    { 
    
    }

    internal static string InvertCharCodes(string n)
    {
        string dataStr = "";
        for (int i = 0; i < n.Length; i++)
        {
            dataStr += (char)(255 - (byte)n[i]);
        }
        return dataStr;
    }

    internal static string DecodeBase64Unicode(string n)
    {
        byte[] bytes = Convert.FromBase64String(n);
        String decodedString = System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);
        return decodedString;
    }

    internal static int GetZeroValue()
    {
        return 0;
    }

    internal static object GetNullObject()
    {
        return null;
    }

    internal static void DoNothing()
    {
    }
}
