/*
 * Tests the text record parser sspp. Champs builds a \0-separated record whose fields sit at fixed
 * positions. The tests check which position feeds which Task property and how short records and
 * missing dates are handled. They also check how CBoolean and CDate_Universal2Date read their
 * text.
 */
using System;
using MIDETO;
using Xunit;

public class ssppTests
{
    /// <summary>
    /// Every field defaults to "0". Dates use the "#month/day/year hour:minute#" form, and field 26
    /// is DatUpdate while 27 is Customer.
    /// </summary>
    static string[] Champs(int n)
    {
        string[] c = new string[n];
        for (int i = 0; i < n; i++) c[i] = "0";
        c[6] = "C1"; c[7] = "Réunion"; c[8] = "Ordre du jour";
        c[9] = "#03/15/2026 08:30#"; c[10] = "#03/15/2026 10:00#"; c[11] = "1.5";
        c[17] = "vrai"; c[24] = ""; c[25] = ""; c[26] = "#03/01/2026 09:00#"; c[27] = "Client";
        return c;
    }

    [Fact]
    public void UnSerialize_EnregistrementComplet()
    {
        string[] c = Champs(37);
        // Only a 37-field record carries the fields from 29 to 36 (IDLink, Equipment, ColorHash,
        // WhoRemind, Progress, DateDo, IDLastUser).
        c[0] = "7"; c[14] = "255"; c[29] = "9"; c[30] = "true"; c[31] = "12"; c[33] = "-1"; c[34] = "50"; c[35] = "#03/16/2026 00:00#"; c[36] = "3";
        Task t = sspp.UnSerialize(string.Join("\0", c));

        Assert.Equal(7, t.ID);
        Assert.Equal("Réunion", t.Caption);
        Assert.Equal(new DateTime(2026, 3, 15, 8, 30, 0), t.DatStart);
        Assert.Equal(new DateTime(2026, 3, 15, 10, 0, 0), t.DatEnd);
        Assert.Equal(1.5f, t.Duration);
        Assert.Equal(255, t.Color);
        Assert.True(t.Locked);
        Assert.Equal(new DateTime(2026, 3, 1, 9, 0, 0), t.DatUpdate);
        Assert.Equal("Client", t.Customer);
        Assert.Equal(9, t.IDLink);
        Assert.True(t.Equipment);
        Assert.Equal(12, t.ColorHash);
        Assert.Equal(-1, t.WhoRemind);
        Assert.Equal(50f, t.Progress);
        Assert.Equal(new DateTime(2026, 3, 16), t.DateDo);
        Assert.Equal(3, t.IDLastUser);
    }

    [Fact]
    public void UnSerialize_EnregistrementCourt_DatUpdateSeulementAvecDiese()
    {
        string[] c = Champs(28);
        // Dates without # are expected in day/month/year order, so "15/03/2026" gives 15 March. A
        // DatUpdate of "-" leaves the default DateTime.
        c[9] = "15/03/2026"; c[10] = "16/03/2026"; c[26] = "-";
        Task t = sspp.UnSerialize(string.Join("\0", c));

        Assert.Equal(new DateTime(2026, 3, 15), t.DatStart);
        Assert.Equal(new DateTime(2026, 3, 16), t.DatEnd);
        Assert.Equal(default(DateTime), t.DatUpdate);
        // With only 28 fields, ColorHash falls back to -1.
        Assert.Equal(-1, t.ColorHash);
        Assert.Equal("Client", t.Customer);

        c[26] = "";
        // An empty DatUpdate, or a record of 27 fields, makes UnSerialize return null.
        Assert.Null(sspp.UnSerialize(string.Join("\0", c)));
        Assert.Null(sspp.UnSerialize(string.Join("\0", Champs(28), 0, 27)));
    }

    /// <summary>
    /// French and English words are accepted in any case. Among numbers only 1 and -1 are true, and
    /// unknown words or empty text give false.
    /// </summary>
    [Theory]
    [InlineData("vrai", true)]
    [InlineData("FAUX", false)]
    [InlineData("True", true)]
    [InlineData("false", false)]
    [InlineData("0", false)]
    [InlineData("1", true)]
    [InlineData("-1", true)]
    [InlineData("2", false)]
    [InlineData("oui", false)]
    [InlineData("", false)]
    public void CBoolean_Mots(string value, bool attendu)
    {
        Assert.Equal(attendu, sspp.CBoolean(value));
    }

    [Fact]
    public void CDate_Universal2Date_VideOuSansDieseDonneAujourdhui()
    {
        // Text that is empty or lacks the # delimiters yields today's date rather than an error.
        Assert.Equal(DateTime.Today, sspp.CDate_Universal2Date(""));
        Assert.Equal(DateTime.Today, sspp.CDate_Universal2Date("03/15/2026 08:30"));
    }
}
