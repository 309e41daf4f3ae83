using System;

namespace MIDETO
{
	internal class sspp
	{
		/// <summary>
		/// Splits the record on NUL characters and reads each field by fixed position. Fields 0 to
		/// 27 must be present. Any field that fails to parse, or a record that is too short, ends
		/// in the catch and returns null.
		/// </summary>
		public static Task UnSerialize(string flux)
		{
			string[] c;
			Task T;
			try
			{
				c = flux.Split('\0');
				T = new Task();
				T.ID = int.Parse(c[0]);
				T.IDUser = int.Parse(c[1]);
				T.IDPeriod = int.Parse(c[2]);
				T.IDOwner = int.Parse(c[3]);
				T.IDCustomer = int.Parse(c[4]);
				T.IDQualif = int.Parse(c[5]);
				T.Code = c[6];
				T.Caption = c[7];
				T.Commentaire = c[8];
				sspp.StrToByteArray(c[8]);
				// A date field that starts with '#' uses the universal form read by
				// CDate_Universal2Date. Any other date field must match dd/MM/yyyy exactly.
				if (c[9].Substring(0, 1) == "#")
				{
					T.DatStart = sspp.CDate_Universal2Date(c[9]);
					T.DatEnd = sspp.CDate_Universal2Date(c[10]);
				}
				else
				{
					T.DatStart = DateTime.ParseExact(c[9], "dd/MM/yyyy", null);
					T.DatEnd = DateTime.ParseExact(c[10], "dd/MM/yyyy", null);
				}

				T.Duration = (float)sspp.GetNumber(c[11]);

				T.Align = short.Parse(c[12]);
				T.Attribut = short.Parse(c[13]);
				T.Color = int.Parse(c[14]);
				T.Degrad = short.Parse(c[15]);
				T.Forme = short.Parse(c[16]);
				T.Locked = sspp.CBoolean(c[17]);
				T.Rounded = short.Parse(c[18]);
				T.Style = short.Parse(c[19]);
				T.Hide = sspp.CBoolean(c[20]);
				T.ForeColor = int.Parse(c[21]);
				T.TextAutoSize = sspp.CBoolean(c[22]);
				T.Finish = sspp.CBoolean(c[23]);
				T.PassWord = c[24];
				T.FileLink = c[25];
				if (c[26].Substring(0, 1) == "#")
				{
					T.DatUpdate = sspp.CDate_Universal2Date(c[26]);
				}
				T.Customer = c[27];

				// The trailing fields are optional. Each length check lets a shorter record still
				// load, and the fields it lacks keep their defaults.
				if (c.Length >= 30)
				{
					T.IDLink = int.Parse(c[29]);
				}

				if (c.Length >= 31)
				{
					T.Equipment = sspp.CBoolean(c[30]);
				}

				if (c.Length >= 32)
				{
					T.ColorHash = int.Parse(c[31]);
				}
				else
				{
					// A record without a colour hash field gets -1.
					T.ColorHash = -1;
				}

				// The two reminder fields, progress and the date field at 35 are read only as a
				// group, when the record has at least 36 fields.
				if (c.Length >= 36)
				{
					T.MinuteRemind = short.Parse(c[32]);
					T.WhoRemind = short.Parse(c[33]);
					T.Progress = (float)sspp.GetNumber(c[34]);
					T.DateDo = sspp.CDate_Universal2Date(c[35]);
				}

				if (c.Length >= 37)
				{
					T.IDLastUser = int.Parse(c[36]);
				}
				return T;
			}
			catch (Exception)
			{
				T = null;
			}
			return T;
		}

		public static byte[] StrToByteArray(string str)
		{

			return System.Text.Encoding.Default.GetBytes(str);
		}

		/// <summary>
		/// Reads a value shaped like "#M/D/YYYY H:MM#", with the month first. For "#3/14/2020
		/// 9:30#", splitting on the space gives "3/14/2020" and "9:30". The date part becomes 14
		/// March 2020, and adding 9 hours 30 minutes gives 09:30. An empty string, or any
		/// exception, yields today's date.
		/// </summary>
		public static DateTime CDate_Universal2Date(string Chaine)
		{
			try
			{
				if (Chaine == "")
				{
					return DateTime.Today;
				}
				// Falls back to today only when neither the first nor the last character is '#'.
				if (Chaine.Substring(0, 1) != "#" & sspp.RightString(Chaine, 1) != "#")
				{
					return DateTime.Today;
				}

				Chaine = Chaine.Replace("#", "");

				string[] c;
				c = Chaine.Split((' '));

				DateTime? d;
				d = null;

				string[] e;
				if (c[0].IndexOf("/", 0) > 0)
				{
					e = c[0].Split('/');
					// A date in year 1899 leaves d null, so the value is treated as a time only.
					if (e[2] != "1899")
					{
						d = new DateTime(int.Parse(e[2]), int.Parse(e[0]), int.Parse(e[1]));
					}
				}

				DateTime f;
				if (c.Length <= 1)
				{
					f = d.Value.Add(new TimeSpan(0, 0, 0));
				}
				else
				{
					c = c[1].Split(':');
					if (c.Length > 1)
					{
						if (d == null)
						{
							f = new DateTime(0, 0, 0, int.Parse(c[0]), int.Parse(c[1]), int.Parse(c[2]));
						}
						else
						{
							// Only hours and minutes are added, so a third seconds part is ignored
							// here.
							f = d.Value.Add(new TimeSpan(int.Parse(c[0]), int.Parse(c[1]), 0));
						}
					}
					else if (d == null)
					{
						f = new DateTime(0, 0, 0, int.Parse(c[0]), int.Parse(c[1]), 0);
					}
					else
					{
						f = d.Value.Add(new TimeSpan(int.Parse(c[0]), int.Parse(c[1]), 0));
					}

				}
				return f;
			}
			catch (Exception)
			{
				return DateTime.Today;
			}
		}

		/// <summary>
		/// Returns the last length characters in upper case. It throws when the string is shorter
		/// than length.
		/// </summary>
		private static string RightString(string param, int length)
		{
			return param.Substring(param.Length - length, length).ToUpper();
		}

		/// <summary>
		/// Tries an integer parse first, then a double parse in the current culture, and then
		/// rebuilds the number by hand. The result is 0 for blank input or on any exception.
		/// </summary>
		private static double GetNumber(string Nombre)
		{
			string NombreEntier;
			string NombreDecimal = "";
			double GetNumber;
			try
			{
				if (Nombre.Trim() == "")
				{
					GetNumber = 0d;
					return GetNumber;
				}

				int i;
				if (int.TryParse(Nombre, out i))
				{
					GetNumber = i;
					return GetNumber;
				}

				if (double.TryParse(Nombre, out GetNumber))
				{
					return GetNumber;
				}

				// Whichever of '.' or ',' comes last is taken as the decimal point. Any earlier
				// separators are treated as grouping and dropped. For "1.234,5" this gives decimal
				// part "5" and integer digits "1234", so the result is 1234.5.
				int j = Nombre.LastIndexOf(".");
				if (Nombre.LastIndexOf(",") > j)
				{
					j = Nombre.LastIndexOf(",");
				}

				if (j > 0)
				{
					NombreDecimal = Nombre.Substring(j + 1);
					Nombre = Nombre.Substring(0, j);
				}
				else
				{
					NombreDecimal = "0";
				}

				NombreEntier = "";
				string c;
				for (i = 0; i <= Nombre.Length - 1; i++)
				{
					c = Nombre.Substring(i, 1);

					// Keeps only ASCII digits (codes 48 to 57) and sign characters. ASC looks at
					// the first ASCII byte of the character.
					if (sspp.ASC(c) >= 48 & sspp.ASC(c) <= 57)
					{
						NombreEntier += c;
					}
					else if (c == "+" | c == "-")
					{
						NombreEntier += c;
					}
				}

				if (NombreEntier == "")
				{
					NombreEntier = "0";
				}

				// The rebuilt text uses the current culture's separator so that double.Parse reads
				// it back.
				string NumberDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

				int p;
				double r;
				if (NombreEntier.Substring(0, 1) == "-")
				{
					// The sign is taken off and put back after the decimal part is joined. For
					// "-0,5", p is 0 and the result is -0.5, not 0.5.
					p = Math.Abs(sspp.val(NombreEntier));

					r = -1d * double.Parse(p + NumberDecimalSeparator + NombreDecimal);

					return r;
				}

				return double.Parse(Convert.ToInt32(NombreEntier) + NumberDecimalSeparator + NombreDecimal);
			}
			catch
			{
				GetNumber = 0d;
			}
			return GetNumber;
		}

		private static int ASC(string newchar)
		{
			return System.Text.Encoding.ASCII.GetBytes(newchar)[0];
		}

		/// <summary>
		/// Returns 0 instead of throwing when the text is not an integer.
		/// </summary>
		private static int val(string value)
		{
			try
			{
				return int.Parse(value);
			}
			catch (Exception)
			{
				return 0;
			}

		}
		/// <summary>
		/// Matches "vrai", "faux", "true" and "false" in any letter case. It then reads 0 as false
		/// and 1 or -1 as true. Every other input, including text that is not a number, gives
		/// false.
		/// </summary>
		public static bool CBoolean(string Value)
		{
			try
			{
				if (Value == "")
				{
					return false;
				}

				if (Value.ToLower() == "vrai")
				{
					return true;
				}

				if (Value.ToLower() == "faux")
				{
					return false;
				}

				if (Value.ToLower() == "true")
				{
					return true;
				}

				if (Value.ToLower() == "false")
				{
					return false;
				}

				if (int.Parse(Value) == 0)
				{
					return false;
				}

				if (Math.Abs(int.Parse(Value)) == 1)
				{
					return true;
				}

				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

	}
}
