/*
 * Carries one task as a bag of fields. These are identifiers for the user, period, owner, last
 * user, customer, required qualification and link; text such as code, caption, comment, file link
 * and customer name; start, end, update and do dates; reminder settings and progress; and drawing
 * attributes like alignment, angle, colours, shape, rounding and style. Each property reads and
 * writes its field directly with no validation, so zero, negative or null values are stored as
 * given. Copy is the only behaviour and produces an independent duplicate.
 */
using System;
using System.Windows;

class Task
{
    int lID;
    int lIDUser;            // si gestion des droits correct, seul le propriétaire a les droits sur cette entrée
    int lIDPeriod;
    int lIDOwner;
    int lIDLastUser;
    int lIDCustomer;
    int lIDQualif;    // qualification requise
    int lIDLink;

    string sCode;
    string sCaption;
    string sCommentaire;
    string sFileLink;
    string sCustomer;

    DateTime ddatStart;
    DateTime ddatEnd;
    DateTime ddatUpdate;
    /// <summary>
    /// Duration is a float stored on its own and is not derived from ddatStart and ddatEnd anywhere
    /// in this class.
    /// </summary>
    float fDuration;
    short nMinuteRemind;
    short nWhoRemind; // -1 Tout le monde - 0 : id user : - 1 user courant
    float fProgress;

    DateTime dDateDo;

    short nAlign;
    short nAngle;
    short nAttribut;

    /// <summary>
    /// Color and ColorHash are independent ints; nothing here computes one from the other.
    /// </summary>
    int lColor;
    int lColorHash;

    short nDegrad;
    short nForme;

    bool bLocked;
    bool bFinish;

    short nRounded;
    short nStyle;

    bool bHide;
    int lForeColor;

    bool bTextAutoSize;

    string sPassWord;

    bool bEquipment;

    /// <summary>
    /// MemberwiseClone makes a shallow copy, but every field is a value type or an immutable
    /// string, so changing a property on the copy never affects the original. Passing null throws
    /// NullReferenceException because the call is made on o.
    /// </summary>
    public static Task Copy(Task o) { return (Task)o.MemberwiseClone(); }

    public int ID { get { return lID; } set { lID = value; } }
    public int IDUser { get { return lIDUser; } set { lIDUser = value; } }
    public int IDPeriod { get { return lIDPeriod; } set { lIDPeriod = value; } }
    public int IDOwner { get { return lIDOwner; } set { lIDOwner = value; } }
    public int IDLastUser { get { return lIDLastUser; } set { lIDLastUser = value; } }
    public int IDCustomer { get { return lIDCustomer; } set { lIDCustomer = value; } }
    public int IDQualif { get { return lIDQualif; } set { lIDQualif = value; } }
    public int IDLink { get { return lIDLink; } set { lIDLink = value; } }

    public string Code { get { return sCode; } set { sCode = value; } }
    public string Caption { get { return sCaption; } set { sCaption = value; } }
    public string Commentaire { get { return sCommentaire; } set { sCommentaire = value; } }
    public string FileLink { get { return sFileLink; } set { sFileLink = value; } }
    public string Customer { get { return sCustomer; } set { sCustomer = value; } }

    public DateTime DatStart { get { return ddatStart; } set { ddatStart = value; } }
    public DateTime DatEnd { get { return ddatEnd; } set { ddatEnd = value; } }
    public DateTime DatUpdate { get { return ddatUpdate; } set { ddatUpdate = value; } }
    public float Duration { get { return fDuration; } set { fDuration = value; } }
    public short MinuteRemind { get { return nMinuteRemind; } set { nMinuteRemind = value; } }
    /// <summary>
    /// WhoRemind is a plain short: the coded values noted on its field are not checked, so any
    /// short is accepted.
    /// </summary>
    public short WhoRemind { get { return nWhoRemind; } set { nWhoRemind = value; } }
    public float Progress { get { return fProgress; } set { fProgress = value; } }

    public DateTime DateDo { get { return dDateDo; } set { dDateDo = value; } }

    public short Align { get { return nAlign; } set { nAlign = value; } }
    public short Angle { get { return nAngle; } set { nAngle = value; } }
    public short Attribut { get { return nAttribut; } set { nAttribut = value; } }

    public int Color { get { return lColor; } set { lColor = value; } }
    public int ColorHash { get { return lColorHash; } set { lColorHash = value; } }

    public short Degrad { get { return nDegrad; } set { nDegrad = value; } }
    public short Forme { get { return nForme; } set { nForme = value; } }

    public bool Locked { get { return bLocked; } set { bLocked = value; } }
    public bool Finish { get { return bFinish; } set { bFinish = value; } }

    public short Rounded { get { return nRounded; } set { nRounded = value; } }
    public short Style { get { return nStyle; } set { nStyle = value; } }

    public bool Hide { get { return bHide; } set { bHide = value; } }
    public int ForeColor { get { return lForeColor; } set { lForeColor = value; } }

    public bool TextAutoSize { get { return bTextAutoSize; } set { bTextAutoSize = value; } }

    public string PassWord { get { return sPassWord; } set { sPassWord = value; } }

    public bool Equipment { get { return bEquipment; } set { bEquipment = value; } }
}
