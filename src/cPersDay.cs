/*
 * Reads one per-day entry: a leading Int16, the day number, two OLE Automation dates, a type, a
 * float rate, and a task code only when the leading value is above 1.
 */
using System;
using System.Text;
using System.IO;
using System.Windows;


using DDay.iCal;
using System.Windows.Controls;
using System.Media;
using System.Security.Cryptography;

class cPersDay
{
    public Int16 nDay;
    public DateTime Hour1; // C'est une image on ne s'en sert pas
    public DateTime Hour2; // C'est une image on ne s'en sert pas

    public Int16 nType;
    public float Taux;

    public string CodeTask = "";

    Int16 mVersion = 2;

    public void Load(System.IO.BinaryReader reader)
    {
        Int16 t1;
        t1 = reader.ReadInt16();

        nDay = reader.ReadInt16();
        Hour1 = (DateTime.FromOADate(reader.ReadDouble()));
        Hour2 = (DateTime.FromOADate(reader.ReadDouble()));
        nType = reader.ReadInt16();
        Taux = reader.ReadSingle();

        // With a leading value of 1 or less the entry ends after Taux and CodeTask stays empty;
        // with 2 the code string follows.
        if (t1 > 1)
        {
                    CodeTask = LoadString(reader);
        }
    }
    private static string LoadString(System.IO.BinaryReader reader)
    {
        // Unlike the other readers here, the length prefix is an Int16, so a code holds at most
        // 32767 bytes.
        Int16 i = reader.ReadInt16();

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
