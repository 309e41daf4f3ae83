/*
 * Reads one remark whose leading Int16 serves as either key or layout marker. A non-negative value
 * is the key itself; a negative value is a version, and the key follows.
 */
using System;
using System.Text;
using System.IO;
using System.Windows;


using DDay.iCal;
using System.Windows.Controls;
using System.Media;
using System.Security.Cryptography;

class cRemarque
{
    public short Cle;
    short mVersion = -1;
    public DateTime DateRem;
    public string Remarque;
    public string sDateRem;

    public void Load(BinaryReader reader)
    {
        Int16 t;
        t = reader.ReadInt16();

        if (t < 0)
        {
            Cle = reader.ReadInt16();
        }
        else
        {
            Cle = t;
        }

        DateRem = (DateTime.FromOADate(reader.ReadDouble()));
        Remarque = LoadString(reader);

        // Example: a leading 5 gives Cle 5, and sDateRem is built from DateRem with
        // ToShortDateString in the current culture. A leading -1 reads Cle next and later a stored
        // date string.
        if (t < 0 | t < -1)
        {
            sDateRem = LoadString(reader);
        }
        else 
        {
            sDateRem = DateRem.ToShortDateString();
        }
    }
    private static string LoadString(System.IO.BinaryReader reader)
    {
        int i = reader.ReadInt32();

        if (i > 0)
        {
            byte[] StrTmp = new byte[i];
            reader.Read(StrTmp, 0, i);
            return (System.Text.Encoding.Default.GetString(StrTmp));
        }
        else
        {
            return "";
        }
    }


}
