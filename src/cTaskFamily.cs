/*
 * Loads a binary file of dated records into a caller-supplied list. After an Int32 record count,
 * each record holds an Int16 version, an Int32 user ID, a day as an OLE Automation double, Couleur
 * and FontColor as Int32, a length-prefixed Libelle, and, from version 3, an Int32 ID. Load builds
 * a new object per record rather than filling its own instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows;



using DDay.iCal;
using System.Windows.Controls;

class cTaskFamily
{
    /// <summary>
    /// Kept per record from the file; no property exposes it.
    /// </summary>
    short _mVersion;

    int _ID;
    int _IDUser;
    DateTime _Jour;
    int _Couleur;
    int _FontColor;
    string _Libelle;

    public int ID { get { return _ID; } set { _ID = value; } }
    public int IDUser { get { return _IDUser; } set { _IDUser = value; } }
    public int Couleur { get { return _Couleur; } set { _Couleur = value; } }

    public DateTime Jour { get { return _Jour; } set { _Jour = value; } }
    public string Libelle { get { return _Libelle; } set { _Libelle = value; } }

    public int FontColor { get { return _FontColor; } set { _FontColor = value; } }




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
    public void Load(string fileName, ref List<cTaskFamily> listTaskFamily)
    {
        // Any failure is caught and discarded; records already appended remain in listTaskFamily.
        try
        {
            using FileStream oFile = new FileStream(fileName, FileMode.Open);
            using BinaryReader reader = new BinaryReader(oFile, Encoding.Default);

            int nCount = reader.ReadInt32();

            for (int k = 0; k < nCount; k++)
            {
                cTaskFamily T = new cTaskFamily();

                T._mVersion = reader.ReadInt16();

                T._IDUser = reader.ReadInt32();
                T._Jour = (DateTime.FromOADate(reader.ReadDouble()));
                T._Couleur = reader.ReadInt32();
                T._FontColor = reader.ReadInt32();
                T._Libelle = LoadString(reader);

                // Example: version 2 leaves ID at 0, and the next record starts right after
                // Libelle. Version 3 reads the ID.
                if (T._mVersion > 2)
                {
                    T._ID = reader.ReadInt32();
                        }
                listTaskFamily.Add(T);
            }
        }
        catch (Exception e)
        {
        }
    }
}
