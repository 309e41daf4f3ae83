/*
 * Reads one dated hours entry: a leading Int16 that is consumed but does not change the layout,
 * from and to dates as OLE Automation doubles, a float Hour, and CodeTask as an Int32-prefixed
 * string. cPersonal.Load reads a list of these for versions below -5.
 */
using System;
using System.IO;

class cHoraire
{
    short mVersion = 2;

    public DateTime datDu;
    public DateTime datAu;
    public float Hour;

    public string CodeTask = "";

    public void Load(System.IO.BinaryReader reader)
    {
        // Version;
        Int16 t;
        t = reader.ReadInt16();

        datDu = (DateTime.FromOADate(reader.ReadDouble()));
        datAu = (DateTime.FromOADate(reader.ReadDouble()));
        Hour = reader.ReadSingle();
        CodeTask = LoadString(reader);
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
