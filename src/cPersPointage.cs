/*
 * Reads one entry in order: a leading Int16 consumed without effect, datPointage as an Int16
 * rather than a date, Heures as a float, and a second float kept in NotUSed so the stream advances
 * past it.
 */
using System;
using System.IO;
using System.Windows;



using DDay.iCal;
using System.Windows.Controls;
using System.Media;
using System.Security.Cryptography;

class cPersPointage
{
    short mVersion = 1;

    public Int16 datPointage;
    public float Heures;

    public float NotUSed;

    public void Load(System.IO.BinaryReader reader)
    {
        // Version;
        Int16 t;
        t = reader.ReadInt16();

        datPointage = reader.ReadInt16();

        Heures  = reader.ReadSingle();
        NotUSed = reader.ReadSingle();
    }
}
