/*
 * Tests the binary Load methods. Each test writes a record or a whole .PBD-style file with a
 * BinaryWriter, then gives it to a loader either as a BinaryReader or as a temporary file path,
 * and checks the fields read back. The file-based tests also reopen the file exclusively to
 * confirm that Load released it. This includes a file that announces one record but ends right
 * after its count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

public class LoadTests
{
    // Ecrit les données comme les fichiers .PBD : chaînes précédées de leur longueur (Int32), en Encoding.Default.
    static byte[] Ecrire(Action<BinaryWriter> ecrire)
    {
        MemoryStream m = new MemoryStream();
        ecrire(new BinaryWriter(m, Encoding.Default));
        return m.ToArray();
    }
    /// <summary>
    /// Strings are written as an Int32 byte count followed by the bytes, not with
    /// BinaryWriter.Write(string), which uses a 7-bit encoded length. The count is in bytes of
    /// Encoding.Default, not in characters.
    /// </summary>
    static void EcrireString(BinaryWriter w, string s)
    {
        byte[] b = Encoding.Default.GetBytes(s);
        w.Write(b.Length);
        w.Write(b);
    }
    static BinaryReader Lire(Action<BinaryWriter> ecrire)
    {
        return new BinaryReader(new MemoryStream(Ecrire(ecrire)), Encoding.Default);
    }
    static string Fichier(Action<BinaryWriter> ecrire)
    {
        string fileName = Path.GetTempFileName();
        File.WriteAllBytes(fileName, Ecrire(ecrire));
        return fileName;
    }
    // Le fichier doit être refermé par Load : sinon il reste verrouillé.
    static void AssertFerme(string fileName)
    {
        // Opening with FileShare.None throws an IOException while any other handle is still open
        // on the file.
        new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
    }

    [Fact]
    public void TaskFamily_LitLesDeuxVersions_RefermeLeFichier_EtFichierAbsentLaisseLaListeVide()
    {
        DateTime jour = new DateTime(2026, 3, 15);
        // Layout: an Int32 record count, then per record an Int16 version, an Int32 IDUser, an
        // OADate double, two Int32 values and the label. Only version 3 adds a trailing Int32 ID.
        string fileName = Fichier(w =>
        {
            w.Write(2);
            foreach (short version in new short[] { 2, 3 })
            {
                w.Write(version); w.Write(10 + version); w.Write(jour.ToOADate()); w.Write(255); w.Write(0);
                EcrireString(w, "Famille " + version);
                if (version > 2) w.Write(42);
            }
        });
        List<cTaskFamily> list = new List<cTaskFamily>();
        new cTaskFamily().Load(fileName, ref list);

        Assert.Equal(2, list.Count);
        Assert.Equal("Famille 2", list[0].Libelle);
        // The version 2 record has no ID field, so ID keeps its default of 0.
        Assert.Equal(0, list[0].ID);
        // IDUser is written as 10 plus the version, so the version 3 record gives 13.
        Assert.Equal(13, list[1].IDUser);
        Assert.Equal(jour, list[1].Jour);
        Assert.Equal(42, list[1].ID);
        AssertFerme(fileName);

        // A count of 1 with no record after it makes Load hit the end of the stream; the test only
        // checks that the file is still released.
        string tronque = Fichier(w => w.Write(1));
        new cTaskFamily().Load(tronque, ref list);
        AssertFerme(tronque);

        List<cTaskFamily> vide = new List<cTaskFamily>();
        // A path that does not exist leaves the list empty.
        new cTaskFamily().Load(fileName + ".absent", ref vide);
        Assert.Empty(vide);
    }

    [Fact]
    public void FamilyPersonal_LitPersonnesRemarquesEtContrats_EtRefermeLeFichier()
    {
        string fileName = Fichier(w =>
        {
            // Per person: an Int32, Int16 and OADate fields, the flags, Horaire as a float, then
            // 16 strings of which index 0 is Nom and 2 is Prenom. These are followed by a counted
            // list of remarks and a counted list of contracts (two dates, Qualification,
            // TypeContract).
            w.Write(2);
            for (int k = 1; k <= 2; k++)
            {
                w.Write(k); w.Write((short)1); w.Write(new DateTime(1980, 1, k).ToOADate()); w.Write(75000);
                w.Write((short)0); w.Write((short)0); w.Write((short)0); w.Write((short)1); w.Write((short)1);
                w.Write((short)2); w.Write((short)3); w.Write((short)4); w.Write(35f); w.Write((short)151); w.Write(2000f); w.Write((short)k);
                for (int s = 0; s < 16; s++) EcrireString(w, s == 0 ? "Nom" + k : s == 2 ? "Prenom" + k : "");
                w.Write(k == 1 ? 1 : 0);
                if (k == 1) { w.Write((short)7); w.Write(new DateTime(2026, 1, 2).ToOADate()); EcrireString(w, "Remarque"); }
                w.Write(k == 1 ? 1 : 0);
                if (k == 1) { w.Write((short)8); w.Write(new DateTime(2026, 1, 1).ToOADate()); w.Write(new DateTime(2026, 12, 31).ToOADate()); EcrireString(w, "Ouvrier"); EcrireString(w, "CDD"); }
            }
        });
        List<cFamilyPersonal> list = new List<cFamilyPersonal>();
        new cFamilyPersonal().Load(fileName, ref list);

        Assert.Equal(2, list.Count);
        Assert.Equal("Nom1", list[0].Nom);
        Assert.Equal("Prenom1", list[0].Prenom);
        Assert.True(list[0].CDI);
        Assert.Equal(35f, list[0].Horaire);
        Assert.Equal("Remarque", Assert.Single(list[0].listRemarques).Remarque);
        cContrat c = Assert.Single(list[0].listContrats);
        Assert.Equal("Ouvrier", c.Qualification);
        Assert.Equal("CDD", c.TypeContract);
        Assert.Equal(new DateTime(2026, 12, 31), c.DateFin);
        Assert.Equal("Nom2", list[1].Nom);
        // The second person has zero remarks and zero contracts, so both counts are written as 0.
        Assert.Empty(list[1].listRemarques);
        AssertFerme(fileName);

        string tronque = Fichier(w => w.Write(1));
        new cFamilyPersonal().Load(tronque, ref list);
        AssertFerme(tronque);
    }

    [Fact]
    public void Remarque_VersionNegativeLitCleEtDate_PositiveEstLaCle()
    {
        DateTime date = new DateTime(2026, 3, 15);
        cRemarque r = new cRemarque();
        // A negative version means an explicit Int16 key follows, and sDateRem is read as its own
        // string after Remarque.
        r.Load(Lire(w => { w.Write((short)-2); w.Write((short)5); w.Write(date.ToOADate()); EcrireString(w, "Absent"); EcrireString(w, "mi-mars"); }));
        Assert.Equal(5, r.Cle);
        Assert.Equal("Absent", r.Remarque);
        Assert.Equal("mi-mars", r.sDateRem);

        r = new cRemarque();
        // With a positive version the version itself becomes Cle (4 here), and sDateRem is the
        // date's short date string.
        r.Load(Lire(w => { w.Write((short)4); w.Write(date.ToOADate()); EcrireString(w, "Présent"); }));
        Assert.Equal(4, r.Cle);
        Assert.Equal(date.ToShortDateString(), r.sDateRem);
    }

    [Fact]
    public void PersDay_CodeTaskSeulementDepuisLaVersion2()
    {
        Action<BinaryWriter> jour = w => { w.Write((short)3); w.Write(0d); w.Write(0d); w.Write((short)1); w.Write(0.5f); };
        cPersDay d = new cPersDay();
        // From version 2, CodeTask follows as an Int16 length and raw bytes ("MAL" is 3 bytes),
        // not as the Int32-prefixed form.
        BinaryReader reader = Lire(w => { w.Write((short)2); jour(w); w.Write((short)3); w.Write(Encoding.Default.GetBytes("MAL")); });
        d.Load(reader);
        Assert.Equal(3, d.nDay);
        Assert.Equal(0.5f, d.Taux);
        Assert.Equal("MAL", d.CodeTask);
        // Position equal to Length proves Load read exactly the record, neither more nor less.
        Assert.Equal(reader.BaseStream.Length, reader.BaseStream.Position);

        d = new cPersDay();
        reader = Lire(w => { w.Write((short)1); jour(w); });
        d.Load(reader);
        // Version 1 has no CodeTask field, so it stays an empty string.
        Assert.Equal("", d.CodeTask);
        Assert.Equal(reader.BaseStream.Length, reader.BaseStream.Position);
    }

    [Fact]
    public void CompetenceEtHoraire_LisentLeurEnregistrement()
    {
        cCompetence c = new cCompetence();
        c.Load(Lire(w => { w.Write((short)1); w.Write(12); }));
        Assert.Equal(12, c.IDQualif);

        cHoraire h = new cHoraire();
        // Version 2 horaire: two OADate dates, the hour as a float, then the task code string.
        h.Load(Lire(w => { w.Write((short)2); w.Write(new DateTime(2026, 1, 1).ToOADate()); w.Write(new DateTime(2026, 6, 30).ToOADate()); w.Write(7.5f); EcrireString(w, "JOUR"); }));
        Assert.Equal(new DateTime(2026, 6, 30), h.datAu);
        Assert.Equal(7.5f, h.Hour);
        Assert.Equal("JOUR", h.CodeTask);
    }
}
