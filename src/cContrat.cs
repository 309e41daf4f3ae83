/*
 * Reads one contract from a BinaryReader in a fixed order: an Int16 key, entry and end dates as
 * OLE Automation doubles, then Qualification and TypeContract as length-prefixed strings.
 */
using System;
using System.Text;
using System.IO;
using System.Windows;

using System.Windows.Controls;
using System.Media;
using System.Security.Cryptography;

class cContrat
{
    public Int16 Cle;

    public string TypeContract;
    public DateTime DateEntree;
    public DateTime DateFin;
    public string Qualification;

    public void Load(BinaryReader reader)
    {
        Cle = reader.ReadInt16();
        DateEntree = (DateTime.FromOADate(reader.ReadDouble()));
        DateFin = (DateTime.FromOADate(reader.ReadDouble()));
                    Qualification = LoadString(reader);
        TypeContract = LoadString(reader);
    }
    private static string LoadString(System.IO.BinaryReader reader)
    {
        // The prefix is an Int32 byte count; a count of zero or less yields empty text and
        // consumes nothing more.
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
