/*
 * Reads one entry: a leading Int16 consumed without effect, the year as Int16, then the Vacances
 * and Feries floats.
 */
using System;
using System.IO;

class cPersDroit
{
    short mVersion = 1;

    public Int16 Annee;
    public float Vacances;
    public float Feries;

    public void Load(System.IO.BinaryReader reader)
    {
        // Version;
        Int16 t;
        t = reader.ReadInt16();

        Annee = reader.ReadInt16();

        Vacances = reader.ReadSingle();
        Feries = reader.ReadSingle();
    }
}
