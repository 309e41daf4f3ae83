/*
 * Reads one remark from a BinaryReader: an Int16 key, an OLE Automation date, then the remark text
 * as an Int32 byte count followed by bytes decoded with Encoding.Default. A count of zero or less
 * gives empty text.
 */
using System;
using System.Text;
using System.IO;
using System.Windows;


using DDay.iCal;
using System.Windows.Controls;
using System.Media;
using System.Security.Cryptography;

class cFamilyRem
{
    public short Cle;

    public DateTime DateRem;
    public string Remarque;

    public void Load(BinaryReader reader)
    {
            Cle = reader.ReadInt16();
        DateRem = (DateTime.FromOADate(reader.ReadDouble()));
        Remarque = LoadString(reader);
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
