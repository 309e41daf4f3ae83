/*
 * Loads a binary personnel file into a caller-supplied list, one new cPersonal per record. After
 * an Int32 record count, each record opens with an Int32 that is either a positive ID, for the
 * oldest layout, or a negative layout version followed by the ID. The more negative the version,
 * the more optional fields and nested lists follow. Every optional block is gated on that version.
 * Nested entries are parsed by the Load methods of cRemarque, cContrat, cCompetence, cHoraire,
 * cPersDroit, cPersPointage and cPersDay, so their layouts are part of this format and reads must
 * stay in this exact order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows;


using System.Windows.Controls;
using System.Media;
using System.Security.Cryptography;

class cPersonal
{
    /// <summary>
    /// Overwritten for each loaded record by its leading Int32, which then steers every optional
    /// read.
    /// </summary>
    int mVersion=-14;

    public string Ville;
    public int ID;
    public int cp;
    public string Nom;
    public string NomJF;
    public string Prenom;
    public short Sexe;
    public short libre1;
    public short libre2;
    public short libre3;
    public string Lieu;
    public string Adresse1;
    public string Adresse2;
    public string Nationalite;
    public short NEquipe;
    public bool CDI;      // Flag CDI ou CDD
    public string SitFam;
    public string Categorie;
    public string Emploi;
    public DateTime Naissance;
    public string nTel;
    public string NFax;
    public string Email;
    public string Portable;
    public string Qualif;

    public float Horaire;
    public float Salaire;
    public Int16 Enfant;
    public Int16 Echelon;
    public Int16 Coeff;
    public Int16 Heure;
    public Int16 Ordre;
    public string NomTeam;

    public float HourLun;
    public float HourMar;
    public float HourMer;
    public float HourJeu;
    public float HourVen;
    public float HourSam;
    public float HourDim;

    public bool SpecialHour;
    public float fPourcentWork;

    /// <summary>
    /// White as packed RGB, 255 in each byte: (255 &lt;&lt; 16) | (255 &lt;&lt; 8) | 255 =
    /// 16777215. Records at version -3 or above carry no colour and keep this value.
    /// </summary>
    public int lBackColor = (255 << 16) | (255 << 8) | 255;

    // Start Membre Version -2 //
    public string Info;
    // End Membre Version -2 //

    // Start Membre Version -6 //
    public string sSurNom;
    // End Membre Version -6 //

    // Start Membre Version -7 //
    public DateTime datT1;
    public DateTime datT2;
    // End Membre Version -7 //

    public string NumSecu;

    // Start Membre Version -12 //
    public float HourMonth;
    // End Membre Version -12 //

    // Start Membre Version -13 //
    public bool IsEquipment;
    // End Membre Version -13 //

    // Start Membre Version -11 //
    public string Fichier;
    // End Membre Version -11 //

    // Start Membre Version -14 //
    public string iCalendar;
    // End Membre Version -14 //

    // Start Membre Version -15 //
    public string iCalendarID;
    // End Membre Version -15 //

    public List<cCompetence> colCompetence
    {
        get { return m_listCompetence; }
        set { m_listCompetence = value; }
    }
    public List<cHoraire> colHoraire
    {
        get { return m_listHoraire; }
        set { m_listHoraire = value; }
    }
    public List<cRemarque> colRemarques
    {
        get { return m_listRemarques; }
        set { m_listRemarques = value; }
    }
    public List<cContrat> colContrats
    {
        get { return m_listContrats; }
        set { m_listContrats = value; }
    }
    public List<cPersDroit> colDroit
    {
        get { return m_listDroit; }
        set { m_listDroit = value; }
    }
    public List<cPersPointage> colPointage
    {
        get { return m_listPointage; }
        set { m_listPointage = value; }
    }
    public List<cPersDay> colHours
    {
        get { return m_listHours; }
        set { m_listHours = value; }
    }
    /// <summary>
    /// Lists start empty so Load can append nested entries without null checks; the col properties
    /// can replace them.
    /// </summary>
    private List<cCompetence> m_listCompetence = new List<cCompetence>();
    private List<cHoraire> m_listHoraire = new List<cHoraire>();
    private List<cRemarque> m_listRemarques = new List<cRemarque>();
    private List<cContrat> m_listContrats = new List<cContrat>();
    private List<cPersDroit> m_listDroit = new List<cPersDroit>();
    private List<cPersPointage> m_listPointage = new List<cPersPointage>();
    private List<cPersDay> m_listHours = new List<cPersDay>();

    public void Load(string fileName, ref List<cPersonal> listPers)
    {
        // Any open or read failure jumps to the catch below, ending the whole load.
        try
            {
        using FileStream oFile = new FileStream(fileName, FileMode.Open);
        using BinaryReader reader = new BinaryReader(oFile, Encoding.Default);

        int nCount = reader.ReadInt32();

        for (int k = 0; k < nCount; k++)
        {
            cPersonal P = new cPersonal();

            // Example: a leading 42 makes both ID and version 42, and since every optional block
            // needs a negative version, none is read. A leading -14 means the next Int32 is the
            // ID. Zero also takes that second path.
            P.mVersion = reader.ReadInt32();
            if (P.mVersion > 0)
            {
                P.ID = P.mVersion;
            }
            else
            {
                P.ID = reader.ReadInt32();
                }
            P.Sexe = reader.ReadInt16();
            P.Naissance = (DateTime.FromOADate(reader.ReadDouble()));
            P.cp = reader.ReadInt32();

            // Attention Bidouillage pour les codes secu !
            P.libre1 = reader.ReadInt16();
            // libre1 to libre3 sit where cFamilyPersonal reads Secu1 to Secu3: three Int16 values.
            P.libre2 = reader.ReadInt16();
            P.libre3 = reader.ReadInt16();

            P.NEquipe = reader.ReadInt16();
            P.CDI = Convert.ToBoolean(reader.ReadInt16());
            P.Enfant = reader.ReadInt16();
            P.Echelon = reader.ReadInt16();
            P.Coeff = reader.ReadInt16();
            P.Horaire = reader.ReadSingle();
            P.Heure = reader.ReadInt16();
            P.Salaire = reader.ReadSingle();
            P.Ordre = reader.ReadInt16();

                // < -1
            if (P.mVersion < 0 | P.mVersion < -1)
            {
            P.HourLun = reader.ReadSingle();
            P.HourMar = reader.ReadSingle();
            P.HourMer = reader.ReadSingle();
            P.HourJeu = reader.ReadSingle();
            P.HourVen = reader.ReadSingle();
            P.HourSam = reader.ReadSingle();
            P.HourDim = reader.ReadSingle();
            P.SpecialHour = Convert.ToBoolean(reader.ReadInt16());
            P.fPourcentWork = reader.ReadSingle();
            }

            // < -3
            if (P.mVersion < -3)
            {
                P.lBackColor = reader.ReadInt32();
            }
            // < -7
            if (P.mVersion < -7)
            {
                // Versions -8 and below carry two extra OLE Automation dates.
                P.datT1 = (DateTime.FromOADate(reader.ReadDouble()));
                P.datT2 = (DateTime.FromOADate(reader.ReadDouble()));
            }
            // < -12
            if (P.mVersion < -12)
            {
                // Example: at -13 the monthly hours are read as a float. At -12 or above nothing
                // is read and HourMonth copies the Int16 Heure, so 151 becomes 151.0.
                P.HourMonth = reader.ReadSingle();
            }
            else 
            {
                P.HourMonth = P.Heure;
            }
            // < -13
            if (P.mVersion < -13)
            {
                // Versions -14 and below store IsEquipment as an Int16, with nonzero meaning true.
                P.IsEquipment = Convert.ToBoolean(reader.ReadInt16());
            }

            // The sixteen base strings come in the same order as in cFamilyPersonal.Load, followed
            // by NomTeam, Info and sSurNom depending on version.
            P.Nom = LoadString(reader);
            P.NomJF = LoadString(reader);
            P.Prenom = LoadString(reader);
            P.Lieu = LoadString(reader);
            P.Adresse1 = LoadString(reader);
            P.Adresse2 = LoadString(reader);
            P.Ville = LoadString(reader);
            P.nTel = LoadString(reader);
            P.NFax = LoadString(reader);
            P.Email = LoadString(reader);
            P.Portable = LoadString(reader);
            P.Qualif = LoadString(reader);

            P.Nationalite = LoadString(reader);
            P.SitFam = LoadString(reader);
            P.Categorie = LoadString(reader);
            P.Emploi = LoadString(reader);
            if (P.mVersion < 0)
            {
            P.NomTeam = LoadString(reader);
            }

            // < -2
            if (P.mVersion < -2)
                {
                P.Info = LoadString(reader);
            }
            // < -6
            if (P.mVersion < -6)
            {
                P.sSurNom = LoadString(reader);
            }

            
            // Remark and contract lists are present in every layout, each preceded by its Int32
            // count.
            int nCountB = reader.ReadInt32();
            for (int i = 0; i < nCountB; i++)
            {
                cRemarque R = new cRemarque();
                R.Load(reader);
                P.colRemarques.Add(R);
            }
            nCountB = reader.ReadInt32();
            for (int i = 0; i < nCountB; i++)
            {
                cContrat C = new cContrat();
                C.Load(reader);
                P.colContrats.Add(C);
            }

            // < -4
            if (P.mVersion < -4)
            {
                // Competences exist from -5 and below; each entry is parsed by cCompetence.Load.
                nCountB = reader.ReadInt32();
                for (int i = 0; i < nCountB; i++)
                {
                    cCompetence C = new cCompetence();
                    C.Load(reader);
                    P.colCompetence.Add(C);
                }
            }
            // < -5
            if (P.mVersion < -5)
            {
                // Dated hours entries exist from -6 and below.
                nCountB = reader.ReadInt32();
                for (int i = 0; i < nCountB; i++)
                {
                    cHoraire C = new cHoraire();
                    C.Load(reader);
                    P.colHoraire.Add(C);
                }
            }
            //<-6
            if (P.mVersion < -6)
            {
                // From -7 and below, two counted lists follow: entitlement entries, then time
                // entries.
                nCountB = reader.ReadInt32();
                for (int i = 0; i < nCountB; i++)
                {
                    cPersDroit C = new cPersDroit();
                    C.Load(reader);
                    P.colDroit.Add(C);
                }
                nCountB = reader.ReadInt32();
                for (int i = 0; i < nCountB; i++)
                {
                    cPersPointage C = new cPersPointage();
                    C.Load(reader);
                    P.colPointage.Add(C);
                }
            }
            
            // < -8 & > -11
            if ((P.mVersion < -8) & (P.mVersion > -11))
            {
                // Only versions -9 and -10 hold this block: seven slots, each an Int32 flag
                // followed by a string only when the flag is positive. The strings are read
                // without being stored, just to move past them. Versions -8 and -11 skip the block
                // entirely.
                for (int j = 0; j < 7; j++)
                {
                int t = reader.ReadInt32();
                    if (t > 0)
                    {
                    LoadString(reader);
                }
            }
            }
            // < -9
            if (P.mVersion < -9)
            {
                // NumSecu is read from -10 and below; older records leave it null.
                P.NumSecu = LoadString(reader);
            }
            // < - 10;
            if (P.mVersion < -10)
            {
                // Day entries exist from -11 and below. cPersDay.Load uses an Int16 prefix for its
                // string, unlike this class.
                nCountB = reader.ReadInt32();
                for (int i = 0; i < nCountB; i++)
                {
                    cPersDay C = new cPersDay();
                    C.Load(reader);
                    P.colHours.Add(C);
                }
            }
            // < - 11
            if (P.mVersion < -11)
            {
                P.Fichier = LoadString(reader);
            }
            // < -14
            if (P.mVersion < -14)
            {
                // iCalendar is read only from -15 and below and iCalendarID from -16 and below; at
                // higher versions both stay null.
                P.iCalendar = LoadString(reader);
            }
            // < -15
            if (P.mVersion < -15)
            {
                P.iCalendarID = LoadString(reader);
            }


            // Added only after every block of the record is read, so a record cut short by a
            // failure is not added.
            listPers.Add(P);
        }
        reader.Close();
        oFile.Close();
            }
            catch (Exception e)
        {
            // Shown for any failure. The remaining records are skipped and those already added
            // stay in listPers.
            MessageBox.Show("Problème de lecture de fichier : " + "Personal.PBD");
        }

    }

    /// <summary>
    /// Encodes with Encoding.Default and adds no length prefix, so its bytes match only the body
    /// that LoadString decodes.
    /// </summary>
    private static byte[] StrToByteArray(string str)
    {
        System.Text.Encoding encoding = System.Text.Encoding.Default;
        return encoding.GetBytes(str);
    }
    private static string LoadString(System.IO.BinaryReader reader)
    {
        // Int32 byte count; a count of zero or less gives empty text and reads nothing more.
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
