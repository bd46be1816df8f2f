/*
 * Holds one address and copies it between the entry form and a grid row. Display(Grid, int) writes
 * the fields into named columns, keeps the object in the row's Tag and builds a row tooltip.
 * Display(frmAdr) and Modify(frmAdr) move the values to and from the form's text boxes and date
 * picker. A postcode of 0 stands for "no postcode" and is shown as an empty string. A birthday
 * with zero ticks stands for "no birthday", and NoBirthday supplies the date the picker shows
 * instead.
 */
using System;
using System.Windows.Forms;
using dalneVia;

namespace grdDemo.frm
{
	/// <summary>
	/// Eine Adresse.
	/// </summary>
	[Serializable]
	internal class clsAdr : ICloneable
	{
		private string vVorname;
		private string vNachname;
		private string vMittelfeld;
		private string vStrasse;
		private string vStadt;
		private string vPostfach;
		private int vPlz;
		private string vTelefon;
		private string vFax;
		private string vMobil;
		private string vInternet;
		private string vEmail;
		private DateTime vGeburtstag;

		public clsAdr()
		{
		}

		public clsAdr(frmAdr frm)
		{
			Modify(frm);
		}

		object ICloneable.Clone()
		{
			// The fields are strings, an int and a DateTime, so assigning a field on the clone
			// leaves the original unchanged.
			return this.MemberwiseClone();
		}

		// Adresse in eine Zeile des Grids schreiben
		public void Display(Grid grd, int rw)
		{
			string tip = "";
			string nl = Environment.NewLine;
			grd.Cells["colVorname", rw].Value = vVorname;
			grd.Cells["colNachname", rw].Value = vNachname;
			grd.Cells["colMittelfeld", rw].Value = vMittelfeld;
			grd.Cells["colStrasse", rw].Value = vStrasse;
			grd.Cells["colPLZ", rw].Value = vPlz == 0 ? "" : vPlz.ToString();
			grd.Cells["colStadt", rw].Value = vStadt;
			grd.Cells["colPostfach", rw].Value = vPostfach;
			grd.Cells["colTelefon", rw].Value = vTelefon;
			grd.Cells["colFax", rw].Value = vFax;
			grd.Cells["colMobil", rw].Value = vMobil;
			grd.Cells["colInternet", rw].Value = vInternet;
			grd.Cells["colEMail", rw].Value = vEmail;
			grd.Cells["colGeburtstag", rw].Value = vGeburtstag;
			// The row keeps a reference to this address, so code that handles the row can reach
			// the object behind it.
			grd.Rows[rw].Tag = this;

			tip = tip + vVorname + " " + vNachname + nl;
			tip = tip + vStrasse + nl;
			tip = tip + (vPlz == 0 ? "" : vPlz.ToString()) + " " + vStadt;
			// With every field empty the tip is only spaces and line breaks, which Trim removes;
			// the tooltip is then cleared rather than shown blank.
			if (tip.Trim().Length > 0)
				grd.Rows[rw].ToolTipText = tip;
			else
				grd.Rows[rw].ToolTipText = null;
		}

		// Adresse im Eingabeformular anzeigen
		public void Display(frmAdr frm)
		{
			frm.txtVorname.Text = vVorname;
			frm.txtNachname.Text = vNachname;
			frm.txtMittelfeld.Text = vMittelfeld;
			frm.txtStrasse.Text = vStrasse;
			frm.txtPLZ.Text = vPlz == 0 ? "" : vPlz.ToString();
			frm.txtStadt.Text = vStadt;
			frm.txtPostfach.Text = vPostfach;
			frm.txtTelefon.Text = vTelefon;
			frm.txtFax.Text = vFax;
			frm.txtMobil.Text = vMobil;
			frm.txtInternet.Text = vInternet;
			frm.txtEmail.Text = vEmail;
			// Zero ticks is the default DateTime, which lies below the earliest date a
			// DateTimePicker accepts, so the placeholder date is shown instead.
			if (vGeburtstag.Ticks == 0)
				frm.dteGeburtstag.Value = NoBirthday(frm);
			else
				frm.dteGeburtstag.Value = vGeburtstag;
		}

		// Adresse aus dem Eingabeformular übernehmen
		public void Modify(frmAdr frm)
		{
			vVorname = frm.txtVorname.Text;
			vNachname = frm.txtNachname.Text;
			vMittelfeld = frm.txtMittelfeld.Text;
			vStrasse = frm.txtStrasse.Text;
			vStadt = frm.txtStadt.Text;
			vPostfach = frm.txtPostfach.Text;
			try
			{
				// int.Parse throws on empty, non-numeric or overflowing text, and the catch stores
				// 0. For example, "abc" becomes 0 and is later displayed as an empty field.
				vPlz = int.Parse(frm.txtPLZ.Text);
			}
			catch
			{
				vPlz = 0;
			}
			vTelefon = frm.txtTelefon.Text;
			vFax = frm.txtFax.Text;
			vMobil = frm.txtMobil.Text;
			vInternet = frm.txtInternet.Text;
			vEmail = frm.txtEmail.Text;
			// An unset birthday stays unset while the picker still shows the placeholder date.
			// Once a birthday has been set, any picker value is taken.
			if (vGeburtstag.Ticks != 0 || frm.dteGeburtstag.Value != NoBirthday(frm))
				vGeburtstag = frm.dteGeburtstag.Value;
		}

		// Datum, das das Formular ohne Geburtstag zeigt: heute, oder das letzte, das es annimmt
		private static DateTime NoBirthday(frmAdr frm)
		{
			return DateTime.Today < frm.dteGeburtstag.MaxDate ? DateTime.Today : frm.dteGeburtstag.MaxDate;
		}
	}
}
