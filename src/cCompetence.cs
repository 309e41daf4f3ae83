/*
 * Reads one skill record from a binary stream: an Int16 version, which is skipped, then an Int32
 * qualification ID.
 */
using System;
using System.IO;

class cCompetence
{
    short mVersion = 1;

    public int IDQualif;

    public void Load(System.IO.BinaryReader reader)
    {
        // Version;
        Int16 t;
        t = reader.ReadInt16();

        IDQualif = reader.ReadInt32();
    }
}
