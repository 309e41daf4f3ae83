/*
 * Loads a binary file of family member records into a caller-supplied list. The file starts with
 * an Int32 record count. Each record is a fixed block of numbers, then sixteen length-prefixed
 * strings, then a counted list of remarks and a counted list of contracts. Those entries are
 * parsed by cFamilyRem.Load and cContrat.Load from the same reader, so the byte order of those
 * classes is part of this format. Load never fills its own instance: it builds a new object per
 * record and appends it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows;



using DDay.iCal;
using System.Windows.Controls;

class cFamilyPersonal
{

    public int Cle;
    public Int16 Sexe;
    public string Nom;
    public string NomJF;
    public string Prenom;
    public DateTime Naissance;

    public string Lieu;
    public string Adresse1;
    public string Adresse2;
    public int cp;
    public string Ville;
    public Int16 Secu1;
    public Int16 Secu2;
    public Int16 Secu3;

    public string NTel;
    public string NFax;
    public string Email;
    public string Portable;
    public Int16 NEquipe;
    public string Qualif;

    public bool CDI;      // Flag CDI ou CDD

    public string Nationalite;
    public Int16 Enfant;
    public string SitFam;
    public string Categorie;
    public string Emploi;
    public Int16 Echelon;
    public Int16 Coeff;
    public float Horaire;
    public Int16 Heure;
    public float Salaire;

    public Int16 Ordre;   // affichage dans la liste

    public List<cFamilyRem> listRemarques = new List<cFamilyRem>();
    public List<cContrat> listContrats = new List<cContrat>();

    /// <summary>
    /// A length of zero or less gives empty text without reading further bytes.
    /// </summary>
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
    public void Load(string fileName, ref List<cFamilyPersonal> listPersonalFamily)
    {
        // Any failure to open or read, such as a missing file or a stream that ends early, is
        // caught and discarded. Records appended before the failure stay in listPersonalFamily.
        try
        {
            using FileStream oFile = new FileStream(fileName, FileMode.Open);
            using BinaryReader reader = new BinaryReader(oFile, Encoding.Default);

            // A count of zero or less leaves the loop unentered, so nothing is added.
            int nCount = reader.ReadInt32();

            for (int k = 0; k < nCount; k++)
            {
                cFamilyPersonal r = new cFamilyPersonal();
                    r.Cle = reader.ReadInt32();

                    r.Sexe = reader.ReadInt16();
                    r.Naissance = (DateTime.FromOADate(reader.ReadDouble()));
                    r.cp = reader.ReadInt32();
                    r.Secu1 = reader.ReadInt16();
                    r.Secu2 = reader.ReadInt16();
                    r.Secu3 = reader.ReadInt16();
                    r.NEquipe = reader.ReadInt16();
                    // The flag is stored as an Int16; any nonzero value becomes true.
                    r.CDI = Convert.ToBoolean(reader.ReadInt16());
                    r.Enfant = reader.ReadInt16();
                    r.Echelon = reader.ReadInt16();
                    r.Coeff = reader.ReadInt16();
                    r.Horaire = reader.ReadSingle();
                    r.Heure = reader.ReadInt16();
                    r.Salaire = reader.ReadSingle();
                    r.Ordre = reader.ReadInt16();


                    // Strings follow all numeric fields, in a different order from the field
                    // declarations. Each is an Int32 byte count followed by bytes decoded with
                    // Encoding.Default.
                    r.Nom = LoadString(reader);
                    r.NomJF = LoadString(reader);
                    r.Prenom = LoadString(reader);
                    r.Lieu = LoadString(reader);
                    r.Adresse1 = LoadString(reader);
                    r.Adresse2 = LoadString(reader);
                    r.Ville = LoadString(reader);
                    r.NTel = LoadString(reader);
                    r.NFax = LoadString(reader);
                    r.Email = LoadString(reader);
                    r.Portable = LoadString(reader);
                    r.Qualif = LoadString(reader);

                    r.Nationalite = LoadString(reader);
                    r.SitFam = LoadString(reader);
                    r.Categorie = LoadString(reader);
                    r.Emploi = LoadString(reader);

                    int nCountB = reader.ReadInt32();
                    for (int i = 0; i < nCountB; i++)
                    {
                        cFamilyRem R = new cFamilyRem();
                        R.Load(reader);
                        r.listRemarques.Add(R);
                }
                    nCountB = reader.ReadInt32();
                    for (int i = 0; i < nCountB; i++)
                    {
                        cContrat C = new cContrat();
                        C.Load(reader);
                        r.listContrats.Add(C);
                }


                // A record is appended only after its remarks and contracts are read, so a record
                // cut short by a read failure is not added.
                listPersonalFamily.Add(r);
            }

        }
        catch (Exception e)
        {
        }
    }
}
