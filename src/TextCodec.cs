/*
 * Static helpers that turn stored text back into strings: Base64 is decoded as UTF-16
 * little-endian bytes, and inversion maps each character to 255 minus its low byte.
 */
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

    internal static string InvertCharCodes(string text)
    {
        string dataStr = "";
        for (int i = 0; i < text.Length; i++)
        {
            // The byte cast keeps only the low 8 bits, so 'A' (65) becomes char 190.
            dataStr += (char)(255 - (byte)text[i]);
        }
        return dataStr;
    }

    internal static string DecodeBase64Unicode(string base64)
    {
        byte[] bytes = Convert.FromBase64String(base64);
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
