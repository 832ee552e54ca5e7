/*
 * Runs the payment step for a cafe order whose totals were worked out elsewhere. It shows the
 * total, takes tendered cash typed in or added by banknote buttons, keeps the change or shortfall
 * caption current, and previews a receipt drawn from the order grid. Both construction routes copy
 * the order's amounts, grid, customer and notes into private fields, fill the cash-account combo
 * and set up the preview, and later steps read those fields. Saving picks one of three routines by
 * order kind. Each checks the customer code and, when cash is entered, the closing periods, then
 * writes either a pay-later order or a paid sale. After a write it offers receipts and kitchen
 * slips, clears the main window's order and closes the form.
 */
using AxataModernUI.Controls;
using AxataModernUI.Style;
using CymeNo.Settings;
using DezLib.Controls;
using KasirCafe.FormHelper;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.Helper.Model;
using KasirCafe.Helper.PengaturanHelper;
using KasirCafe.Laporan.PrintDirect;
using KasirCafe.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using PrintDirectEnums = KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using PrintDirectHelper = KasirCafe.Laporan.PrintDirect.PrintDirectHelper;

namespace KasirCafe
{
	/// <summary>
	/// Borderless payment dialog whose fields hold one order's figures for the life of the form.
	/// Nothing on the screen recomputes subtotal, discount, tax or service; only the cash entered,
	/// the change and the payment kind change here.
	/// </summary>
	public class frmBayar : Form
	{
		/// <summary>
		/// Builds only the controls and the rounded window, and leaves every order field at its
		/// default. The merged-bill factory uses it and must then fill the fields and the cash
		/// combo and call the preview setup itself.
		/// </summary>
		public frmBayar()
		{
			this.InitializeComponent();
			base.FormBorderStyle = FormBorderStyle.None;
			// The region is cut from the size the designer gave the form, so it matches the layout
			// set in InitializeComponent.
			IntPtr hRgn = MainProgram.CreateRoundRectRgn(0, 0, base.Width, base.Height, 20, 20);
			base.Region = Region.FromHrgn(hRgn);
			// Region.FromHrgn builds its own region from the handle, so the GDI handle is released
			// right away instead of being held for the life of the form.
			MainProgram.DeleteObject(hRgn);
		}

		/// <summary>
		/// Opens the payment screen for a single order. The totals are fixed here and are not
		/// recomputed on this screen.
		/// </summary>
		public frmBayar(string NomorOrder, int StatusJenisOrder, string KetMeja, double Subtotal, double PotonganRp, double PotonganPersen, double PajakRp, double PajakPersen, double ServiceRp, double ServicePersen, double Total, string Keterangan, PoisonDataGridView Data, string KodePelanggan, string AtasNama, string KodeUser)
		{
			this.InitializeComponent();
			base.FormBorderStyle = FormBorderStyle.None;
			// Cuts the borderless window to a shape with 20-pixel rounded corners. The region is
			// sized from the window size at this point.
			IntPtr hRgn = MainProgram.CreateRoundRectRgn(0, 0, base.Width, base.Height, 20, 20);
			base.Region = Region.FromHrgn(hRgn);
			// Same handle release as in the parameterless constructor. Without it, each opened
			// payment form would keep one GDI region handle alive.
			MainProgram.DeleteObject(hRgn);
			// The total is shown with thousand separators. PrintPage later parses this label back
			// when it draws the preview.
			this.lblTotal.Text = NumberHelper.Separator(Total);
			this._NomorOrder = NomorOrder;
			this._StatusJenisOrder = StatusJenisOrder;
			this._KetMeja = KetMeja;
			this._Subtotal = Subtotal;
			this._PotonganRp = PotonganRp;
			this._PotonganPersen = PotonganPersen;
			this._PajakRp = PajakRp;
			this._PajakPersen = PajakPersen;
			this._ServiceRp = ServiceRp;
			this._ServicePersen = ServicePersen;
			this._TotalOrder = Total;
			this._Data = Data;
			this._Keterangan = Keterangan;
			this._AtasNama = AtasNama;
			this._KodePelanggan = KodePelanggan;
			// The tax kind is read once from the general settings. StatusPPn turns it into the
			// number stored on the order or sale.
			this.JenisPajak = PengaturanUmumHelper.GetSelectJenisPajak(PengaturanUmumHelper.GetValue(KodeSettings.LainLainJenisPajak));
			// Clearing drops the two placeholder items the designer put in this combo, so only
			// cash account names remain.
			this.cboJenisKas.Items.Clear();
			List<string> kasCB = KasDao.GetKasCB();
			foreach (string text in kasCB)
			{
				this.cboJenisKas.Items.Add(text);
			}
			// The combo holds account names, not codes. The default account's name is selected
			// here, and each save turns the shown name back into a code with KasDao.GetKodeKas.
			this.cboJenisKas.Text = KasDao.GetNamaKas(MainProgram.DefaultKodeKas);
			// Must run after _Data is set, because the page height is derived from the grid's row
			// count.
			this.PrintPreview();
			// Focus starts on the cash box so the cashier can type the tendered amount at once.
			base.ActiveControl = this.txtTunai;
		}

		/// <summary>
		/// Builds the screen for a merged bill. The extra order numbers are kept so that a dine-in
		/// paid sale can record them.
		/// </summary>
		public static frmBayar CreateForBayarGabungNota(BayarDTO bayarDTO, PoisonDataGridView Data, IList<string> itemNomorOrder)
		{
			// The new form gets no data through its constructor. Every field below is set
			// directly, which a static method of the same class may do with private members.
			frmBayar frmBayar = new frmBayar();
			// Follows the full constructor step by step, so a merged bill behaves on screen
			// exactly like a single order.
			frmBayar.lblTotal.Text = NumberHelper.Separator(bayarDTO.Total);
			frmBayar._NomorOrder = bayarDTO.NomorOrder;
			frmBayar._NomorOrder = bayarDTO.NomorOrder;
			frmBayar._StatusJenisOrder = bayarDTO.StatusJenisOrder;
			frmBayar._KetMeja = bayarDTO.KetMeja;
			frmBayar._Subtotal = bayarDTO.Subtotal;
			frmBayar._PotonganRp = bayarDTO.PotonganRp;
			frmBayar._PotonganPersen = bayarDTO.PotonganPersen;
			frmBayar._PajakRp = bayarDTO.PajakRp;
			frmBayar._PajakPersen = bayarDTO.PajakPersen;
			frmBayar._ServiceRp = bayarDTO.ServiceRp;
			frmBayar._ServicePersen = bayarDTO.ServicePersen;
			frmBayar._TotalOrder = bayarDTO.Total;
			frmBayar._Data = Data;
			frmBayar._Keterangan = bayarDTO.Keterangan;
			frmBayar._AtasNama = bayarDTO.AtasNama;
			frmBayar._KodePelanggan = bayarDTO.KodePelanggan;
			frmBayar.JenisPajak = PengaturanUmumHelper.GetSelectJenisPajak(PengaturanUmumHelper.GetValue(KodeSettings.LainLainJenisPajak));
			// Only this route sets the merged order numbers. The full constructor keeps the empty
			// default list, so ItemNomorOrder yields an empty string there.
			frmBayar._nomorOrders = itemNomorOrder;
			frmBayar.cboJenisKas.Items.Clear();
			List<string> kasCB = KasDao.GetKasCB();
			foreach (string text in kasCB)
			{
				frmBayar.cboJenisKas.Items.Add(text);
			}
			frmBayar.cboJenisKas.Text = KasDao.GetNamaKas(MainProgram.DefaultKodeKas);
			// Called after _Data is assigned, as in the full constructor, because the preview page
			// height depends on the grid's row count.
			frmBayar.PrintPreview();
			frmBayar.ActiveControl = frmBayar.txtTunai;
			return frmBayar;
		}

		/// <summary>
		/// Changes only the caption above the cash box and moves focus. The stored payment kind is
		/// set by the SelectedIndexChanged handler. Text that matches none of the three cases
		/// leaves the caption unchanged.
		/// </summary>
		private void cboJenisPembayaran_SelectedValueChanged(object sender, EventArgs e)
		{
			try
			{
				string text = this.cboJenisPembayaran.Text;
				if (text != null)
				{
					if (!(text == "BAYAR NANTI"))
					{
						if (!(text == "LUNAS"))
						{
							if (!(text == "KARTU DEBIT/KREDIT"))
							{
								return;
							}
						}
						else
						{
							this.lblTunai.Text = "TUNAI";
							this.txtTunai.Focus();
							return;
						}
						// Full payment and card both label the box as cash tendered, so the two
						// branches end with the same caption.
						this.lblTunai.Text = "TUNAI";
						this.txtTunai.Focus();
						return;
					}
					// For pay-later the same box holds a down payment, which the text handler caps
					// at the order total.
					this.lblTunai.Text = "UANG MUKA";
					this.txtTunai.Focus();
				}
			}
			catch (Exception ex)
			{
				// Errors here appear in a plain message box, while most other handlers use
				// MsgHelper.
				MessageBox.Show(ex.Message);
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// One click handler serves all four banknote buttons. Each button's Tag holds its amount
		/// as text, from 5000 to 100000. The amount is added to what the box already shows, so
		/// repeated presses add up.
		/// </summary>
		private void btnUang1Ribu_Click(object sender, EventArgs e)
		{
			try
			{
				if (((Button)sender).Tag.ToString() == "")
				{
					((Button)sender).Tag = 0;
				}
				// An empty Tag is set to 0 first, so a button with no amount adds nothing instead
				// of throwing on parse.
				double nominal = double.Parse(((Button)sender).Tag.ToString());
				// The current box text is parsed before adding. Text the parser rejects goes to
				// the catch, and nothing is added.
				double tunai = double.Parse(this.txtTunai.Text);
				// The sum is written back with separators and then reparsed, so the later checks
				// use exactly what the box shows.
				this.txtTunai.Text = NumberHelper.Separator(tunai + nominal);
				// Example with pay-later, a total of 85.000 and 50.000 shown: pressing 50.000
				// writes 100.000. The text handler runs during that write, shows the cap message
				// and resets the box to 0, so this reparse reads 0.
				tunai = double.Parse(this.txtTunai.Text);
				// The sign of tendered minus total picks the caption. Zero shows KEMBALI with 0, a
				// negative value shows KURANG with the negative amount, and a positive value shows
				// KEMBALI with the change.
				if (tunai - this._TotalOrder == 0.0)
				{
					this.lblKembali.Text = "KEMBALI";
					this.txtKembali.Text = "0";
				}
				else
				{
					if (tunai - this._TotalOrder < 0.0)
					{
						this.lblKembali.Text = "KURANG";
						this.txtKembali.Text = NumberHelper.Separator(tunai - this._TotalOrder);
					}
					else
					{
						this.lblKembali.Text = "KEMBALI";
						this.txtKembali.Text = NumberHelper.Separator(tunai - this._TotalOrder);
					}
				}
				// This repeats the pay-later cap from the text handler, because a banknote button
				// can push the down payment past the total.
				if (this.cboJenisPembayaran.Text == "BAYAR NANTI" && tunai > this._TotalOrder)
				{
					MsgHelper.MsgError("Jika jenis pembayaran 'BAYAR NANTI', uang muka tidak boleh lebih besar dari total order!");
					this.txtTunai.Text = "0";
					tunai = double.Parse(this.txtTunai.Text);
					if (tunai - this._TotalOrder == 0.0)
					{
						this.lblKembali.Text = "KEMBALI";
						this.txtKembali.Text = "0";
					}
					else
					{
						if (tunai - this._TotalOrder < 0.0)
						{
							this.lblKembali.Text = "KURANG";
							this.txtKembali.Text = NumberHelper.Separator(tunai - this._TotalOrder);
						}
						else
						{
							this.lblKembali.Text = "KEMBALI";
							this.txtKembali.Text = NumberHelper.Separator(tunai - this._TotalOrder);
						}
					}
				}
				// Focus returns to the cash box so the cashier can keep typing after pressing a
				// note button.
				this.txtTunai.Focus();
			}
			catch (Exception ex)
			{
				// Same plain message box as in the combo caption handler.
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Click handler of the SIMPAN button. Each save routine has its own try/catch, so this
		/// catch only sees errors raised outside them.
		/// </summary>
		private void btnSimpan_Click(object sender, EventArgs e)
		{
			try
			{
				// Order kind chooses the save path: 1 is dine-in, 2 is reservation, 3 is delivery.
				// Any other value saves nothing and shows no message.
				if (this._StatusJenisOrder == 1)
				{
					this.SimpanDiTempat();
				}
				else
				{
					if (this._StatusJenisOrder == 2)
					{
						this.SimpanReservasi();
					}
					else
					{
						if (this._StatusJenisOrder == 3)
						{
							this.SimpanDelivery();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Messages here go through MsgHelper.MsgError, the same way the save routines
				// report errors.
				MsgHelper.MsgError(ex.Message);
			}
		}

		private void btnBatal_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Recomputes the change on every edit of the cash box, whether typed, set by a banknote
		/// button or set by the exact-amount button. Text the parser rejects, such as an empty box
		/// during editing, goes to the catch with an error message and leaves both change captions
		/// as they were.
		/// </summary>
		private void txtTunai_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// tunai is compared with _TotalOrder, which stays fixed for the form's life, so
				// only the cash side moves.
				double tunai = double.Parse(this.txtTunai.Text);
				// Change is tendered minus total. With a total of 85.000, tendering 100.000 shows
				// KEMBALI 15.000, while 50.000 shows KURANG with a negative -35.000.
				if (tunai - this._TotalOrder == 0.0)
				{
					this.lblKembali.Text = "KEMBALI";
					this.txtKembali.Text = "0";
				}
				else
				{
					if (tunai - this._TotalOrder < 0.0)
					{
						this.lblKembali.Text = "KURANG";
						this.txtKembali.Text = NumberHelper.Separator(tunai - this._TotalOrder);
					}
					else
					{
						this.lblKembali.Text = "KEMBALI";
						this.txtKembali.Text = NumberHelper.Separator(tunai - this._TotalOrder);
					}
				}
				// For pay-later, the down payment may not exceed the total. When it does, the
				// input is reset to 0 and the labels are recomputed against 0.
				if (this.cboJenisPembayaran.Text == "BAYAR NANTI" && tunai > this._TotalOrder)
				{
					// The message appears before the reset, so the cashier sees why the typed
					// amount was cleared.
					MsgHelper.MsgError("Jika jenis pembayaran 'BAYAR NANTI', uang muka tidak boleh lebih besar dari total order!");
					// Assigning Text raises this handler again, so the nested call also recomputes
					// with 0 before the outer code continues.
					this.txtTunai.Text = "0";
					// Reparsed from the box instead of set to 0 directly, so the computation below
					// uses whatever the box holds after its own handling of the new text.
					tunai = double.Parse(this.txtTunai.Text);
					if (tunai - this._TotalOrder == 0.0)
					{
						this.lblKembali.Text = "KEMBALI";
						this.txtKembali.Text = "0";
					}
					else
					{
						if (tunai - this._TotalOrder < 0.0)
						{
							this.lblKembali.Text = "KURANG";
							this.txtKembali.Text = NumberHelper.Separator(tunai - this._TotalOrder);
						}
						else
						{
							this.lblKembali.Text = "KEMBALI";
							this.txtKembali.Text = NumberHelper.Separator(tunai - this._TotalOrder);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MsgHelper.MsgError(ex.Message);
			}
		}

		/// <summary>
		/// KeyPreview is set on the form, so this handler sees key presses before the focused
		/// control does.
		/// </summary>
		private void frmBayar_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				Keys keyCode = e.KeyCode;
				if (keyCode == Keys.Escape)
				{
					// Escape reuses the close button's handler, which closes the form without
					// saving.
					this.btnClose_Click(this.btnClose, new EventArgs());
				}
			}
			catch (Exception ex)
			{
				MsgHelper.MsgError(ex.Message);
			}
		}

		private void btnCariMeja_Click(object sender, EventArgs e)
		{
			try
			{
			}
			catch (Exception ex)
			{
				MsgHelper.MsgError(ex.Message);
			}
		}

		/// <summary>
		/// Fills in the exact amount in one step. LUNAS is chosen first, so the pay-later cap in
		/// the text handler does not apply to the assignment below.
		/// </summary>
		private void btnUangPas_Click(object sender, EventArgs e)
		{
			try
			{
				this.cboJenisPembayaran.Text = "LUNAS";
				// Sets the mode to full payment and puts in exactly the total, so the change is 0.
				double totalOrder = this._TotalOrder;
				// The total is written with plain ToString, without grouping. For a total of 85000
				// the box gets 85000, and the text handler sees a difference of 0.
				this.txtTunai.Text = totalOrder.ToString();
				this.lblKembali.Text = "KEMBALI";
				this.txtKembali.Text = "0";
				this.txtTunai.Focus();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Stores the payment kind on the sale record. LUNAS maps to 2, and BAYAR NANTI or any
		/// unmatched text maps to 1.
		/// </summary>
		private void cboJenisPembayaran_SelectedIndexChanged(object sender, EventArgs e)
		{
			string text = this.cboJenisPembayaran.Text;
			if (text != null)
			{
				if (!(text == "BAYAR NANTI"))
				{
					if (!(text == "LUNAS"))
					{
						// The designer's list holds only LUNAS and BAYAR NANTI, so the value 3
						// applies only if an item with exactly this text is added to the combo.
						if (!(text == "KARTU DEBIT / KREDIT"))
						{
							// Any other text also stores 1, the same value as pay-later.
							this._StatusJenisBayar = 1;
						}
						else
						{
							this._StatusJenisBayar = 3;
						}
					}
					else
					{
						this._StatusJenisBayar = 2;
					}
				}
				else
				{
					this._StatusJenisBayar = 1;
				}
			}
		}

		/// <summary>
		/// Dine-in save. Pay-later saves an order with an optional down payment; otherwise it saves
		/// a paid sale. Both paths run the same customer and closed-period checks before writing
		/// anything.
		/// </summary>
		private void SimpanDiTempat()
		{
			try
			{
				// The save path is chosen from the combo text, not from _StatusJenisBayar. Both
				// come from the same combo, and the stored kind follows the index handler.
				if (this.cboJenisPembayaran.Text == "BAYAR NANTI")
				{
					// An empty grid stops the pay-later save here with a warning before any date
					// is read.
					if (this._Data.Rows.Count != 0)
					{
						// Formatting to a string and parsing back drops the fractions of a second
						// from the picker value, so the comparison below works in whole seconds.
						DateTime dateTime = DateTime.Parse(this.dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
						// GetCekTutupTransaksi returns text that is parsed as a date and time. A
						// pay-later order with no cash is checked against the default cash
						// account.
						DateTime dateTime2 = DateTime.Parse(KasDao.GetCekTutupTransaksi(MainProgram.DefaultKodeKas, this.dtpTanggal.Value));
						// The closing checks below apply only when cash moves. A pay-later order
						// with no down payment ("0") is saved even in a closed period. The test is
						// an exact text comparison with "0".
						if (this.txtTunai.Text != "0")
						{
							// When a down payment is entered, the check moves to the account
							// chosen in the cash combo, the account that the down payment is
							// recorded on.
							dateTime = DateTime.Parse(this.dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
							dateTime2 = DateTime.Parse(KasDao.GetCekTutupTransaksi(KasDao.GetKodeKas(this.cboJenisKas.Text), this.dtpTanggal.Value));
						}
						// An empty customer code stops the save, because every record carries a
						// customer.
						if (this._KodePelanggan == string.Empty)
						{
							MsgHelper.MsgWarning("Kode pelanggan tidak boleh kosong!");
						}
						else
						{
							// Blocks the save when the last cash closing for the chosen cash
							// account is at or after the chosen date and time, unless the setting
							// allows transactions after closing.
							if (this.txtTunai.Text != "0" && dateTime2 >= dateTime && MainProgram.LainLainIzinKanTransaksiSaatTutupTransaksi == EnumStatusYaTidak.Tidak)
							{
								// The warning ends the save before anything is written.
								MsgHelper.MsgWarning("Tidak bisa transaksi karena sudah melakukan tutup transaksi!!");
							}
							else
							{
								// The year-close date is computed from the configured starting
								// period, so a year closed under that period rejects any
								// cash-bearing save.
								if (this.txtTunai.Text != "0" && TransaksiDao.CekTutupTahun(TransaksiDao.SetTanggalTutup(this.dtpTanggal.Value, int.Parse(SettingAppHelper.PeriodeAwal))))
								{
									MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena tahun ini telah ditutup!!");
								}
								else
								{
									// The month check runs last. Like the year check, it applies
									// only when the box text is not exactly "0".
									if (this.txtTunai.Text != "0" && TransaksiDao.CekTutupBulan(this.dtpTanggal.Value))
									{
										MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena bulan ini telah ditutup!!");
									}
									else
									{
										// Nothing is written unless the user confirms.
										if (MsgHelper.MsgKonfirmasi("Anda yakin menyimpan data ini?"))
										{
											// A pay-later save writes an order record, not a sale.
											// No change, debit card or commission fields are set
											// on it.
											OPenjualanDB openjualanDB = new OPenjualanDB();
											// Branch and warehouse come from the program's
											// defaults, not from anything on this form.
											openjualanDB.KodeCabang = MainProgram.DefaultKodeCabang;
											openjualanDB.KodeGudang = MainProgram.DefaultKodeGudang;
											// With no down payment the cash account is left as an
											// empty string, since DBNull.Value.ToString() returns
											// String.Empty, so no cash account is charged.
											if (double.Parse(this.txtTunai.Text) <= 0.0)
											{
												openjualanDB.KodeKas = DBNull.Value.ToString();
											}
											else
											{
												openjualanDB.KodeKas = KasDao.GetKodeKas(this.cboJenisKas.Text);
											}
											// _KodePelanggan was checked above, so the order
											// always carries a non-empty customer code.
											openjualanDB.KodePelanggan = this._KodePelanggan;
											openjualanDB.KodeSales = string.Empty;
											openjualanDB.KodeUser = MainProgram.KodeUser;
											openjualanDB.IDShift = "0";
											openjualanDB.NoBukti = "OTOMATIS";
											// Creation time is now, rounded to the minute by the
											// short date and time strings.
											openjualanDB.Tanggal = DateTime.Parse(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
											// Delivery or pickup time combines the date picker's
											// date with the time picker's time. Both go through
											// culture-formatted strings before being parsed.
											openjualanDB.TglKirim = DateTime.Parse(this.dtpTanggal.Value.ToShortDateString() + " " + this.dtpJam.Value.ToShortTimeString());
											openjualanDB.SubTotal = this._Subtotal;
											openjualanDB.PotonganRp = this._PotonganRp;
											openjualanDB.PotonganPersen = this._PotonganPersen;
											openjualanDB.PPnRp = this._PajakRp;
											openjualanDB.PPnPersen = this._PajakPersen;
											openjualanDB.ServiceRp = this._ServiceRp;
											openjualanDB.ServicePersen = this._ServicePersen;
											openjualanDB.BiayaLain = 0.0;
											openjualanDB.TotalHarga = this._TotalOrder;
											// For pay-later, Tunai is the down payment itself with
											// no change taken off, because the cap keeps it at or
											// below the total.
											openjualanDB.Tunai = double.Parse(this.txtTunai.Text);
											// The remainder becomes credit. For example, a 100.000
											// total with a 30.000 down payment records 70.000
											// still owed.
											openjualanDB.Kredit = this._TotalOrder - double.Parse(this.txtTunai.Text);
											openjualanDB.StatusBiaya = "1";
											openjualanDB.StatusPPn = this.StatusPPn;
											openjualanDB.StatusHitungPPn = 0;
											openjualanDB.StatusOrder = "1";
											// The order kind is 1 here, since this routine runs
											// only for dine-in.
											openjualanDB.StatusKategoriOrder = this._StatusJenisOrder;
											// The stored payment kind comes from the index
											// handler, which gives 1 for BAYAR NANTI.
											openjualanDB.StatusJenisBayar = this._StatusJenisBayar;
											openjualanDB.Keterangan = this._Keterangan;
											openjualanDB.AtasNama = this._AtasNama;
											// Removes the placeholder text, so an order with no
											// table chosen saves an empty table note.
											openjualanDB.KetMeja = this._KetMeja.Replace("Pilih Meja", string.Empty);
											// false selects the order layout of the item payload,
											// which fits the order save call below.
											openjualanDB.ItemJual = this.ItemJual(this._Data, false);
											// The returned order number is the key that every
											// receipt and kitchen slip below prints from.
											string nomorOrder = OrderPenjualanDao.SimpanOrderPenjualan(openjualanDB, EnumStatusYaTidak.Tidak);
											MsgHelper.MsgSave();
											// Declining the print prompt still clears the main
											// window and closes the form.
											if (MsgHelper.MsgKonfirmasi("Apakah ingin dicetak?"))
											{
												using (FrmPilihCetakNotaBayar frmPilihCetakNotaBayar = new FrmPilihCetakNotaBayar())
												{
													// Cancelling the print-choice dialog prints nothing,
													// but the save has already happened.
													if (frmPilihCetakNotaBayar.ShowDialog() == DialogResult.OK)
													{
														// Receipt layout, line width and printer name come
														// from the sales settings. The same three values
														// feed every kitchen slip below.
														PrintDirectEnums.EnumPrintTipeNota defaultTipeNota = NotaHelper.GetDefaultTipeNota(Penjualan.TipeNota);
														int jmlKarakter = int.Parse(Penjualan.JmlKarakter.ToString());
														string printerNameCetakNota = Penjualan.PrinterNameCetakNota;
														bool isCetakNotaKasir = frmPilihCetakNotaBayar.IsCetakNotaKasir;
														if (isCetakNotaKasir)
														{
															// The cashier receipt is printed by order number,
															// with the copy count chosen in the dialog passed
															// through.
															PrintOptionHelper.PrintMiniPOS(PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, defaultTipeNota, nomorOrder, frmPilihCetakNotaBayar.NumCetakNotaKasir);
														}
														bool isCetakNotaDapurAll = frmPilihCetakNotaBayar.IsCetakNotaDapurAll;
														if (isCetakNotaDapurAll)
														{
															// Each repeat prints one full kitchen slip. A count
															// of 0 prints none.
															for (int i = 0; i < frmPilihCetakNotaBayar.NumCetakNotaDapurAll; i++)
															{
																// Every copy goes to the single receipt printer
																// named in the settings.
																PrintOptionHelper.PrintMiniPOSOrderDapurAllFromBayar(nomorOrder, 0, 0, PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, jmlKarakter, printerNameCetakNota, defaultTipeNota);
															}
														}
														bool isCetakNotaDapurKategori = frmPilihCetakNotaBayar.IsCetakNotaDapurKategori;
														if (isCetakNotaDapurKategori)
														{
															for (int j = 0; j < frmPilihCetakNotaBayar.NumCetakNotaDapurKategori; j++)
															{
																// Column 2 of each printer-group row holds the group
																// id. One slip is sent per group for every requested
																// copy.
																DataTable listGrupPrinter = BarangDao.GetListGrupPrinter();
																foreach (DataRow dataRow in listGrupPrinter.Rows)
																{
																	int groupPrinter = dataRow.Field<int>(2);
																	// On this path every group's slip is sent to the
																	// receipt printer name. The paid path looks up a
																	// printer per group instead.
																	PrintOptionHelper.PrintMiniPOSOrderDapurFromBayar(nomorOrder, 0, groupPrinter, PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, jmlKarakter, printerNameCetakNota, defaultTipeNota);
																}
															}
														}
													}
												}
											}
											// Clears the order on the main window before closing,
											// so the paid order is not left on screen to be
											// charged twice.
											MainForm mainForm = (MainForm)Application.OpenForms["MainForm"];
											mainForm.Kosong();
											base.Close();
										}
									}
								}
							}
						}
					}
					else
					{
						MsgHelper.MsgWarning("Data order penjualan masih kosong!!!");
					}
				}
				else
				{
					// In the paid branch, both dates for the comparison come from the cash account
					// chosen in the combo.
					DateTime dateTime = DateTime.Parse(this.dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
					DateTime dateTime2 = DateTime.Parse(KasDao.GetCekTutupTransaksi(KasDao.GetKodeKas(this.cboJenisKas.Text), this.dtpTanggal.Value));
					if (this.txtTunai.Text != "0")
					{
						dateTime = DateTime.Parse(this.dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
						dateTime2 = DateTime.Parse(KasDao.GetCekTutupTransaksi(KasDao.GetKodeKas(this.cboJenisKas.Text), this.dtpTanggal.Value));
					}
					// The cash check applies to a full payment only. The equality case (tendered
					// equals total) passes.
					if (this.cboJenisPembayaran.Text == "LUNAS" && double.Parse(this.txtTunai.Text) < this._TotalOrder)
					{
						MsgHelper.MsgWarning("Uang Tunai kurang!");
					}
					else
					{
						// Here the customer check comes after the cash shortfall check, the
						// reverse of the pay-later branch.
						if (this._KodePelanggan == string.Empty)
						{
							MsgHelper.MsgWarning("Kode pelanggan tidak boleh kosong!");
						}
						else
						{
							// Same closing check as pay-later, made against the account chosen in
							// the combo.
							if (this.txtTunai.Text != "0" && dateTime2 >= dateTime && MainProgram.LainLainIzinKanTransaksiSaatTutupTransaksi == EnumStatusYaTidak.Tidak)
							{
								MsgHelper.MsgWarning("Tidak bisa transaksi karena sudah melakukan tutup transaksi!!");
							}
							else
							{
								if (this.txtTunai.Text != "0" && TransaksiDao.CekTutupTahun(TransaksiDao.SetTanggalTutup(this.dtpTanggal.Value, int.Parse(SettingAppHelper.PeriodeAwal))))
								{
									MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena tahun ini telah ditutup!!");
								}
								else
								{
									if (this.txtTunai.Text != "0" && TransaksiDao.CekTutupBulan(this.dtpTanggal.Value))
									{
										MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena bulan ini telah ditutup!!");
									}
									else
									{
										// A paid save writes a sale record. NomorOrder links it to
										// the order number passed in.
										PenjualanDB penjualanDB = new PenjualanDB();
										penjualanDB.NomorKerjasamaMitra = string.Empty;
										penjualanDB.NomorTunda = string.Empty;
										penjualanDB.NomorOrder = this._NomorOrder;
										penjualanDB.KodeCabang = MainProgram.DefaultKodeCabang;
										penjualanDB.KodeGudang = MainProgram.DefaultKodeGudang;
										// This form takes no credit card, so that code is always
										// the empty string from DBNull.Value.ToString().
										penjualanDB.KodeKartuKredit = DBNull.Value.ToString();
										// Card fields stay hidden and their text defaults to "0",
										// so the debit account is normally left empty.
										if (double.Parse(this.txtKartuDebit.Text) <= 0.0)
										{
											penjualanDB.KodeKartuDebit = DBNull.Value.ToString();
										}
										else
										{
											penjualanDB.KodeKartuDebit = KasDao.GetKodeKas(this.cboKasKartuDebit.Text);
										}
										// The sale posts to the account chosen in the combo, even
										// when the cash text is 0.
										penjualanDB.KodeKas = KasDao.GetKodeKas(this.cboJenisKas.Text);
										penjualanDB.KodePelanggan = this._KodePelanggan;
										penjualanDB.KodeSales = string.Empty;
										// The transaction code marks the record as a cash sale.
										penjualanDB.KodeTransaksi = KodeTransaksiHelper.PENJUALANTUNAI;
										penjualanDB.KodeUser = MainProgram.KodeUser;
										penjualanDB.IDShift = "0";
										penjualanDB.NoBukti = "OTOMATIS";
										// The full picker value is stored, with whatever time of
										// day it holds. The order path combines the date picker
										// with the time picker instead.
										penjualanDB.Tanggal = this.dtpTanggal.Value;
										// The due date is set to now, since a paid sale leaves
										// nothing outstanding.
										penjualanDB.JatuhTempo = DateTime.Now;
										penjualanDB.SubTotal = this._Subtotal;
										penjualanDB.PotonganRp = this._PotonganRp;
										penjualanDB.PotonganPersen = this._PotonganPersen;
										penjualanDB.PPnRp = this._PajakRp;
										penjualanDB.PPnPersen = this._PajakPersen;
										penjualanDB.ServiceRp = this._ServiceRp;
										penjualanDB.ServicePersen = this._ServicePersen;
										penjualanDB.KomisiSalesRp = 0.0;
										penjualanDB.KomisiSalesPersen = 0.0;
										penjualanDB.KomisiKasirRp = 0.0;
										penjualanDB.KomisiKasirPersen = 0.0;
										penjualanDB.BiayaLain = 0.0;
										penjualanDB.TotalHarga = this._TotalOrder;
										// Change is parsed from the read-only change box. It is
										// negative when tendered is short, but this branch is
										// reached only after the shortfall check.
										penjualanDB.Kembali = double.Parse(this.txtKembali.Text);
										// A sale carries no down payment, and Kredit below is 0
										// too, so cash and the debit amount cover the whole total.
										penjualanDB.UangMuka = 0.0;
										// Cash kept is tendered minus change. For example, 100.000
										// minus 15.000 gives 85.000, equal to the total.
										penjualanDB.Tunai = double.Parse(this.txtTunai.Text) - double.Parse(this.txtKembali.Text);
										penjualanDB.SaldoDeposit = 0.0;
										penjualanDB.Kredit = 0.0;
										// Parsed from the hidden debit box, which defaults to 0.
										penjualanDB.KartuDebit = double.Parse(this.txtKartuDebit.Text);
										penjualanDB.KartuKredit = 0.0;
										penjualanDB.StatusPenjualan = "0";
										penjualanDB.StatusBiaya = "1";
										penjualanDB.StatusPPn = this.StatusPPn;
										penjualanDB.StatusHitungPPn = 0;
										penjualanDB.StatusKategoriOrder = this._StatusJenisOrder;
										penjualanDB.StatusJenisBayar = this._StatusJenisBayar;
										penjualanDB.Keterangan = this._Keterangan;
										penjualanDB.AtasNama = this._AtasNama;
										penjualanDB.KetMeja = this._KetMeja.Replace("Pilih Meja", string.Empty);
										// true selects the sale layout of the item payload, which
										// fits the sale save call below.
										penjualanDB.ItemJual = this.ItemJual(this._Data, true);
										penjualanDB.ItemMinimal = string.Empty;
										// Only the dine-in paid sale sends the merged order
										// numbers. Reservation and delivery sales leave this field
										// unset.
										penjualanDB.ItemNomorOrder = this.ItemNomorOrder();
										// The returned sale number identifies the receipt to
										// print. Kitchen slips are still printed using the
										// order-nota kind.
										string nomorPenjualan = PenjualanDao.SimpanPenjualanToko(penjualanDB, BaseStatusPenjualan.SimpanPenjualan);
										MsgHelper.MsgSave();
										if (MsgHelper.MsgKonfirmasi("Apakah ingin dicetak?"))
										{
											using (FrmPilihCetakNotaBayar frmPilihCetakNotaBayar2 = new FrmPilihCetakNotaBayar())
											{
												if (frmPilihCetakNotaBayar2.ShowDialog() == DialogResult.OK)
												{
													PrintDirectEnums.EnumPrintTipeNota defaultTipeNota2 = NotaHelper.GetDefaultTipeNota(Penjualan.TipeNota);
													int jmlKarakter2 = int.Parse(Penjualan.JmlKarakter.ToString());
													string printerNameCetakNota2 = Penjualan.PrinterNameCetakNota;
													bool isCetakNotaKasir2 = frmPilihCetakNotaBayar2.IsCetakNotaKasir;
													if (isCetakNotaKasir2)
													{
														// The receipt uses the sale kind and the sale
														// number. The kitchen slips below keep the
														// order-nota kind with that same number.
														PrintOptionHelper.PrintMiniPOS(PrintDirectEnums.EnumPrintNota.NotaPenjualan, defaultTipeNota2, nomorPenjualan, frmPilihCetakNotaBayar2.NumCetakNotaKasir);
													}
													bool isCetakNotaDapurAll2 = frmPilihCetakNotaBayar2.IsCetakNotaDapurAll;
													if (isCetakNotaDapurAll2)
													{
														for (int k = 0; k < frmPilihCetakNotaBayar2.NumCetakNotaDapurAll; k++)
														{
															// The number of copies follows the dialog's count,
															// and each copy goes to the receipt printer from the
															// settings.
															PrintOptionHelper.PrintMiniPOSOrderDapurAllFromBayar(nomorPenjualan, 0, 0, PrintDirectEnums.EnumPrintNota.NotaPenjualan, jmlKarakter2, printerNameCetakNota2, defaultTipeNota2);
														}
													}
													bool isCetakNotaDapurKategori2 = frmPilihCetakNotaBayar2.IsCetakNotaDapurKategori;
													if (isCetakNotaDapurKategori2)
													{
														for (int l = 0; l < frmPilihCetakNotaBayar2.NumCetakNotaDapurKategori; l++)
														{
															// The group list is read again for every copy.
															DataTable listGrupPrinter2 = BarangDao.GetListGrupPrinter();
															foreach (DataRow dataRow2 in listGrupPrinter2.Rows)
															{
																int groupPrinter = dataRow2.Field<int>(2);
																// Each group's slip goes to the printer name that
																// GetIDGroupPrinter returns for that group, not to
																// the receipt printer.
																PrintOptionHelper.PrintMiniPOSOrderDapurFromBayar(nomorPenjualan, 0, groupPrinter, PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, jmlKarakter2, BarangDao.GetIDGroupPrinter(groupPrinter), defaultTipeNota2);
															}
														}
													}
												}
											}
										}
										MainForm mainForm2 = (MainForm)Application.OpenForms["MainForm"];
										mainForm2.Kosong();
										base.Close();
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MsgHelper.MsgError(ex.Message);
			}
		}

		/// <summary>
		/// Reservation save. An empty grid is rejected before any check. Otherwise it follows the
		/// dine-in rules, except for the fixed kitchen-slip format and the default cash account on
		/// a paid sale.
		/// </summary>
		private void SimpanReservasi()
		{
			try
			{
				if (this._Data.Rows.Count != 0)
				{
					if (this.cboJenisPembayaran.Text == "BAYAR NANTI")
					{
						DateTime dateTime = DateTime.Parse(this.dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
						// Same split as dine-in: with no down payment the default account is
						// checked, and with a down payment the chosen one.
						DateTime dateTime2 = DateTime.Parse(KasDao.GetCekTutupTransaksi(MainProgram.DefaultKodeKas, this.dtpTanggal.Value));
						if (this.txtTunai.Text != "0")
						{
							dateTime = DateTime.Parse(this.dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
							dateTime2 = DateTime.Parse(KasDao.GetCekTutupTransaksi(KasDao.GetKodeKas(this.cboJenisKas.Text), this.dtpTanggal.Value));
						}
						// In this branch the customer is checked before the cash test.
						if (this._KodePelanggan == string.Empty)
						{
							MsgHelper.MsgWarning("Kode pelanggan tidak boleh kosong!");
						}
						else
						{
							if (this.cboJenisPembayaran.Text == "LUNAS" && double.Parse(this.txtTunai.Text) < this._TotalOrder)
							{
								MsgHelper.MsgWarning("Uang Tunai kurang!");
							}
							else
							{
								if (this.txtTunai.Text != "0" && dateTime2 >= dateTime && MainProgram.LainLainIzinKanTransaksiSaatTutupTransaksi == EnumStatusYaTidak.Tidak)
								{
									MsgHelper.MsgWarning("Tidak bisa transaksi karena sudah melakukan tutup transaksi!!");
								}
								else
								{
									if (this.txtTunai.Text != "0" && TransaksiDao.CekTutupTahun(TransaksiDao.SetTanggalTutup(this.dtpTanggal.Value, int.Parse(SettingAppHelper.PeriodeAwal))))
									{
										MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena tahun ini telah ditutup!!");
									}
									else
									{
										if (this.txtTunai.Text != "0" && TransaksiDao.CekTutupBulan(this.dtpTanggal.Value))
										{
											MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena bulan ini telah ditutup!!");
										}
										else
										{
											// Nothing is written unless the user confirms.
											if (MsgHelper.MsgKonfirmasi("Anda yakin menyimpan data ini?"))
											{
												OPenjualanDB openjualanDB = new OPenjualanDB();
												openjualanDB.KodeCabang = MainProgram.DefaultKodeCabang;
												openjualanDB.KodeGudang = MainProgram.DefaultKodeGudang;
												// Same cash-account rule as dine-in: with no down
												// payment, the account code is left empty.
												if (double.Parse(this.txtTunai.Text) <= 0.0)
												{
													openjualanDB.KodeKas = DBNull.Value.ToString();
												}
												else
												{
													openjualanDB.KodeKas = KasDao.GetKodeKas(this.cboJenisKas.Text);
												}
												openjualanDB.KodePelanggan = this._KodePelanggan;
												openjualanDB.KodeSales = string.Empty;
												openjualanDB.KodeUser = MainProgram.KodeUser;
												openjualanDB.IDShift = "0";
												openjualanDB.NoBukti = "OTOMATIS";
												openjualanDB.Tanggal = DateTime.Parse(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
												// For a reservation this is the booked date and
												// time, built from the date picker's date and the
												// time picker's time.
												openjualanDB.TglKirim = DateTime.Parse(this.dtpTanggal.Value.ToShortDateString() + " " + this.dtpJam.Value.ToShortTimeString());
												openjualanDB.SubTotal = this._Subtotal;
												openjualanDB.PotonganRp = this._PotonganRp;
												openjualanDB.PotonganPersen = this._PotonganPersen;
												openjualanDB.PPnRp = this._PajakRp;
												openjualanDB.PPnPersen = this._PajakPersen;
												openjualanDB.ServiceRp = this._ServiceRp;
												openjualanDB.ServicePersen = this._ServicePersen;
												openjualanDB.BiayaLain = 0.0;
												openjualanDB.TotalHarga = this._TotalOrder;
												openjualanDB.Tunai = double.Parse(this.txtTunai.Text);
												openjualanDB.Kredit = this._TotalOrder - double.Parse(this.txtTunai.Text);
												openjualanDB.StatusBiaya = "1";
												openjualanDB.StatusPPn = this.StatusPPn;
												openjualanDB.StatusHitungPPn = 0;
												openjualanDB.StatusOrder = "1";
												openjualanDB.StatusKategoriOrder = this._StatusJenisOrder;
												openjualanDB.StatusJenisBayar = this._StatusJenisBayar;
												openjualanDB.Keterangan = this._Keterangan;
												openjualanDB.AtasNama = this._AtasNama;
												openjualanDB.KetMeja = this._KetMeja.Replace("Pilih Meja", string.Empty);
												// Order layout of the item payload, for the order
												// save below.
												openjualanDB.ItemJual = this.ItemJual(this._Data, false);
												string nomorOrder = OrderPenjualanDao.SimpanOrderPenjualan(openjualanDB, EnumStatusYaTidak.Tidak);
												MsgHelper.MsgSave();
												if (MsgHelper.MsgKonfirmasi("Apakah ingin dicetak?"))
												{
													using (FrmPilihCetakNotaBayar frmPilihCetakNotaBayar = new FrmPilihCetakNotaBayar())
													{
														if (frmPilihCetakNotaBayar.ShowDialog() == DialogResult.OK)
														{
															bool isCetakNotaKasir = frmPilihCetakNotaBayar.IsCetakNotaKasir;
															if (isCetakNotaKasir)
															{
																// The receipt layout comes from the settings, even
																// though the kitchen slips below use a fixed layout.
																PrintOptionHelper.PrintMiniPOS(PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, NotaHelper.GetDefaultTipeNota(Penjualan.TipeNota), nomorOrder, frmPilihCetakNotaBayar.NumCetakNotaKasir);
															}
															bool isCetakNotaDapurAll = frmPilihCetakNotaBayar.IsCetakNotaDapurAll;
															if (isCetakNotaDapurAll)
															{
																// Reservation and delivery always print kitchen
																// slips at 48 characters on the 8 cm layout, one
																// copy each, unlike dine-in, which reads width and
																// layout from settings and repeats by the chosen
																// count.
																PrintOptionHelper.PrintMiniPOSOrderDapurAllFromBayar(nomorOrder, 0, 0, PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, 48, Penjualan.PrinterNameCetakNota, PrintDirectEnums.EnumPrintTipeNota.Nota8cm);
															}
															bool isCetakNotaDapurKategori = frmPilihCetakNotaBayar.IsCetakNotaDapurKategori;
															if (isCetakNotaDapurKategori)
															{
																DataTable listGrupPrinter = BarangDao.GetListGrupPrinter();
																foreach (DataRow dataRow in listGrupPrinter.Rows)
																{
																	int groupPrinter = dataRow.Field<int>(2);
																	// One slip per printer group, all sent to the
																	// receipt printer, with no repeat for the chosen
																	// copy count.
																	PrintOptionHelper.PrintMiniPOSOrderDapurFromBayar(nomorOrder, 0, groupPrinter, PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, 48, Penjualan.PrinterNameCetakNota, PrintDirectEnums.EnumPrintTipeNota.Nota8cm);
																}
															}
														}
													}
												}
												MainForm mainForm = (MainForm)Application.OpenForms["MainForm"];
												mainForm.Kosong();
												base.Close();
											}
										}
									}
								}
							}
						}
					}
					else
					{
						// For a paid reservation the closing check always uses the default cash
						// account, before and after the recompute. That is the same account the
						// sale posts to.
						DateTime dateTime = DateTime.Parse(this.dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
						DateTime dateTime2 = DateTime.Parse(KasDao.GetCekTutupTransaksi(MainProgram.DefaultKodeKas, this.dtpTanggal.Value));
						if (this.txtTunai.Text != "0")
						{
							dateTime = DateTime.Parse(this.dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
							dateTime2 = DateTime.Parse(KasDao.GetCekTutupTransaksi(MainProgram.DefaultKodeKas, this.dtpTanggal.Value));
						}
						// In the paid branch the shortfall is checked first, and the case where
						// cash equals the total passes.
						if (this.cboJenisPembayaran.Text == "LUNAS" && double.Parse(this.txtTunai.Text) < this._TotalOrder)
						{
							MsgHelper.MsgWarning("Uang Tunai kurang!");
						}
						else
						{
							if (this._KodePelanggan == string.Empty)
							{
								MsgHelper.MsgWarning("Kode pelanggan tidak boleh kosong!");
							}
							else
							{
								if (this.txtTunai.Text != "0" && dateTime2 >= dateTime && MainProgram.LainLainIzinKanTransaksiSaatTutupTransaksi == EnumStatusYaTidak.Tidak)
								{
									MsgHelper.MsgWarning("Tidak bisa transaksi karena sudah melakukan tutup transaksi!!");
								}
								else
								{
									if (this.txtTunai.Text != "0" && TransaksiDao.CekTutupTahun(TransaksiDao.SetTanggalTutup(this.dtpTanggal.Value, int.Parse(SettingAppHelper.PeriodeAwal))))
									{
										MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena tahun ini telah ditutup!!");
									}
									else
									{
										if (this.txtTunai.Text != "0" && TransaksiDao.CekTutupBulan(this.dtpTanggal.Value))
										{
											MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena bulan ini telah ditutup!!");
										}
										else
										{
											PenjualanDB penjualanDB = new PenjualanDB();
											penjualanDB.NomorKerjasamaMitra = string.Empty;
											penjualanDB.NomorTunda = string.Empty;
											penjualanDB.NomorOrder = this._NomorOrder;
											penjualanDB.KodeCabang = MainProgram.DefaultKodeCabang;
											penjualanDB.KodeGudang = MainProgram.DefaultKodeGudang;
											penjualanDB.KodeKartuKredit = DBNull.Value.ToString();
											if (double.Parse(this.txtKartuDebit.Text) <= 0.0)
											{
												penjualanDB.KodeKartuDebit = DBNull.Value.ToString();
											}
											else
											{
												penjualanDB.KodeKartuDebit = KasDao.GetKodeKas(this.cboKasKartuDebit.Text);
											}
											// For a paid reservation, the sale always posts to the
											// default cash account rather than the one chosen in
											// the combo.
											penjualanDB.KodeKas = MainProgram.DefaultKodeKas;
											penjualanDB.KodePelanggan = this._KodePelanggan;
											penjualanDB.KodeSales = string.Empty;
											penjualanDB.KodeTransaksi = KodeTransaksiHelper.PENJUALANTUNAI;
											penjualanDB.KodeUser = MainProgram.KodeUser;
											penjualanDB.IDShift = "0";
											penjualanDB.NoBukti = "OTOMATIS";
											penjualanDB.Tanggal = this.dtpTanggal.Value;
											penjualanDB.JatuhTempo = DateTime.Now;
											penjualanDB.SubTotal = this._Subtotal;
											penjualanDB.PotonganRp = this._PotonganRp;
											penjualanDB.PotonganPersen = this._PotonganPersen;
											penjualanDB.PPnRp = this._PajakRp;
											penjualanDB.PPnPersen = this._PajakPersen;
											penjualanDB.ServiceRp = this._ServiceRp;
											penjualanDB.ServicePersen = this._ServicePersen;
											penjualanDB.KomisiSalesRp = 0.0;
											penjualanDB.KomisiSalesPersen = 0.0;
											penjualanDB.KomisiKasirRp = 0.0;
											penjualanDB.KomisiKasirPersen = 0.0;
											penjualanDB.BiayaLain = 0.0;
											penjualanDB.TotalHarga = this._TotalOrder;
											// The change is taken from the read-only box, as in
											// the dine-in sale.
											penjualanDB.Kembali = double.Parse(this.txtKembali.Text);
											penjualanDB.UangMuka = 0.0;
											// Example: 100.000 tendered with 15.000 change stores
											// 85.000 as cash.
											penjualanDB.Tunai = double.Parse(this.txtTunai.Text) - double.Parse(this.txtKembali.Text);
											penjualanDB.SaldoDeposit = 0.0;
											penjualanDB.Kredit = 0.0;
											penjualanDB.KartuDebit = double.Parse(this.txtKartuDebit.Text);
											penjualanDB.KartuKredit = 0.0;
											penjualanDB.StatusPenjualan = "0";
											penjualanDB.StatusBiaya = "1";
											penjualanDB.StatusPPn = this.StatusPPn;
											penjualanDB.StatusHitungPPn = 0;
											penjualanDB.StatusKategoriOrder = this._StatusJenisOrder;
											penjualanDB.StatusJenisBayar = this._StatusJenisBayar;
											penjualanDB.Keterangan = this._Keterangan;
											penjualanDB.AtasNama = this._AtasNama;
											penjualanDB.KetMeja = this._KetMeja.Replace("Pilih Meja", string.Empty);
											// Sale layout of the item payload, for the sale save
											// below.
											penjualanDB.ItemJual = this.ItemJual(this._Data, true);
											penjualanDB.ItemMinimal = string.Empty;
											// No merged order numbers are set on this sale.
											string nomorPenjualan = PenjualanDao.SimpanPenjualanToko(penjualanDB, BaseStatusPenjualan.SimpanPenjualan);
											MsgHelper.MsgSave();
											if (MsgHelper.MsgKonfirmasi("Apakah ingin dicetak?"))
											{
												using (FrmPilihCetakNotaBayar frmPilihCetakNotaBayar2 = new FrmPilihCetakNotaBayar())
												{
													if (frmPilihCetakNotaBayar2.ShowDialog() == DialogResult.OK)
													{
														bool isCetakNotaKasir2 = frmPilihCetakNotaBayar2.IsCetakNotaKasir;
														if (isCetakNotaKasir2)
														{
															PrintOptionHelper.PrintMiniPOS(PrintDirectEnums.EnumPrintNota.NotaPenjualan, NotaHelper.GetDefaultTipeNota(Penjualan.TipeNota), nomorPenjualan, frmPilihCetakNotaBayar2.NumCetakNotaKasir);
														}
														bool isCetakNotaDapurAll2 = frmPilihCetakNotaBayar2.IsCetakNotaDapurAll;
														if (isCetakNotaDapurAll2)
														{
															// One all-items kitchen slip at 48 characters on the
															// 8 cm layout, printed by sale number.
															PrintOptionHelper.PrintMiniPOSOrderDapurAllFromBayar(nomorPenjualan, 0, 0, PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, 48, Penjualan.PrinterNameCetakNota, PrintDirectEnums.EnumPrintTipeNota.Nota8cm);
														}
														bool isCetakNotaDapurKategori2 = frmPilihCetakNotaBayar2.IsCetakNotaDapurKategori;
														if (isCetakNotaDapurKategori2)
														{
															DataTable listGrupPrinter2 = BarangDao.GetListGrupPrinter();
															foreach (DataRow dataRow2 in listGrupPrinter2.Rows)
															{
																int groupPrinter = dataRow2.Field<int>(2);
																// Per-group printer names come from
																// GetIDGroupPrinter, as on the dine-in paid path.
																PrintOptionHelper.PrintMiniPOSOrderDapurFromBayar(nomorPenjualan, 0, groupPrinter, PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, 48, BarangDao.GetIDGroupPrinter(groupPrinter), PrintDirectEnums.EnumPrintTipeNota.Nota8cm);
															}
														}
													}
												}
											}
											MainForm mainForm2 = (MainForm)Application.OpenForms["MainForm"];
											mainForm2.Kosong();
											base.Close();
										}
									}
								}
							}
						}
					}
				}
				else
				{
					MsgHelper.MsgWarning("Data order penjualan masih kosong!!!");
				}
			}
			catch (Exception ex)
			{
				MsgHelper.MsgError(ex.Message);
			}
		}

		/// <summary>
		/// Delivery save. Its rules match the reservation save, but a paid sale posts to the cash
		/// account chosen in the combo.
		/// </summary>
		private void SimpanDelivery()
		{
			try
			{
				if (this._Data.Rows.Count != 0)
				{
					if (this.cboJenisPembayaran.Text == "BAYAR NANTI")
					{
						DateTime dateTime = DateTime.Parse(this.dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
						// Same split between the default and the chosen account as in the other
						// pay-later branches.
						DateTime dateTime2 = DateTime.Parse(KasDao.GetCekTutupTransaksi(MainProgram.DefaultKodeKas, this.dtpTanggal.Value));
						if (this.txtTunai.Text != "0")
						{
							dateTime = DateTime.Parse(this.dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
							dateTime2 = DateTime.Parse(KasDao.GetCekTutupTransaksi(KasDao.GetKodeKas(this.cboJenisKas.Text), this.dtpTanggal.Value));
						}
						if (this.cboJenisPembayaran.Text == "LUNAS" && double.Parse(this.txtTunai.Text) < this._TotalOrder)
						{
							MsgHelper.MsgWarning("Uang Tunai kurang!");
						}
						else
						{
							if (this._KodePelanggan == string.Empty)
							{
								MsgHelper.MsgWarning("Kode pelanggan tidak boleh kosong!");
							}
							else
							{
								if (this.txtTunai.Text != "0" && dateTime2 >= dateTime && MainProgram.LainLainIzinKanTransaksiSaatTutupTransaksi == EnumStatusYaTidak.Tidak)
								{
									MsgHelper.MsgWarning("Tidak bisa transaksi karena sudah melakukan tutup transaksi!!");
								}
								else
								{
									if (this.txtTunai.Text != "0" && TransaksiDao.CekTutupTahun(TransaksiDao.SetTanggalTutup(this.dtpTanggal.Value, int.Parse(SettingAppHelper.PeriodeAwal))))
									{
										MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena tahun ini telah ditutup!!");
									}
									else
									{
										if (this.txtTunai.Text != "0" && TransaksiDao.CekTutupBulan(this.dtpTanggal.Value))
										{
											MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena bulan ini telah ditutup!!");
										}
										else
										{
											if (MsgHelper.MsgKonfirmasi("Anda yakin menyimpan data ini?"))
											{
												OPenjualanDB openjualanDB = new OPenjualanDB();
												openjualanDB.KodeCabang = MainProgram.DefaultKodeCabang;
												openjualanDB.KodeGudang = MainProgram.DefaultKodeGudang;
												if (double.Parse(this.txtTunai.Text) <= 0.0)
												{
													openjualanDB.KodeKas = DBNull.Value.ToString();
												}
												else
												{
													openjualanDB.KodeKas = KasDao.GetKodeKas(this.cboJenisKas.Text);
												}
												openjualanDB.KodePelanggan = this._KodePelanggan;
												openjualanDB.KodeSales = string.Empty;
												openjualanDB.KodeUser = MainProgram.KodeUser;
												openjualanDB.IDShift = "0";
												openjualanDB.NoBukti = "OTOMATIS";
												openjualanDB.Tanggal = DateTime.Parse(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
												// For delivery this holds the delivery date and time
												// from the two pickers.
												openjualanDB.TglKirim = DateTime.Parse(this.dtpTanggal.Value.ToShortDateString() + " " + this.dtpJam.Value.ToShortTimeString());
												openjualanDB.SubTotal = this._Subtotal;
												openjualanDB.PotonganRp = this._PotonganRp;
												openjualanDB.PotonganPersen = this._PotonganPersen;
												openjualanDB.PPnRp = this._PajakRp;
												openjualanDB.PPnPersen = this._PajakPersen;
												openjualanDB.ServiceRp = this._ServiceRp;
												openjualanDB.ServicePersen = this._ServicePersen;
												openjualanDB.BiayaLain = 0.0;
												openjualanDB.TotalHarga = this._TotalOrder;
												openjualanDB.Tunai = double.Parse(this.txtTunai.Text);
												openjualanDB.Kredit = this._TotalOrder - double.Parse(this.txtTunai.Text);
												openjualanDB.StatusBiaya = "1";
												openjualanDB.StatusPPn = this.StatusPPn;
												openjualanDB.StatusHitungPPn = 0;
												openjualanDB.StatusOrder = "1";
												openjualanDB.StatusKategoriOrder = this._StatusJenisOrder;
												openjualanDB.StatusJenisBayar = this._StatusJenisBayar;
												openjualanDB.Keterangan = this._Keterangan;
												openjualanDB.AtasNama = this._AtasNama;
												openjualanDB.KetMeja = this._KetMeja.Replace("Pilih Meja", string.Empty);
												openjualanDB.ItemJual = this.ItemJual(this._Data, false);
												// The order number returned here drives both the
												// receipt and the kitchen slips below.
												string nomorOrder = OrderPenjualanDao.SimpanOrderPenjualan(openjualanDB, EnumStatusYaTidak.Tidak);
												MsgHelper.MsgSave();
												if (MsgHelper.MsgKonfirmasi("Apakah ingin dicetak?"))
												{
													using (FrmPilihCetakNotaBayar frmPilihCetakNotaBayar = new FrmPilihCetakNotaBayar())
													{
														if (frmPilihCetakNotaBayar.ShowDialog() == DialogResult.OK)
														{
															bool isCetakNotaKasir = frmPilihCetakNotaBayar.IsCetakNotaKasir;
															if (isCetakNotaKasir)
															{
																PrintOptionHelper.PrintMiniPOS(PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, NotaHelper.GetDefaultTipeNota(Penjualan.TipeNota), nomorOrder, frmPilihCetakNotaBayar.NumCetakNotaKasir);
															}
															bool isCetakNotaDapurAll = frmPilihCetakNotaBayar.IsCetakNotaDapurAll;
															if (isCetakNotaDapurAll)
															{
																// Fixed 48-character kitchen slip on the 8 cm
																// layout, one copy.
																PrintOptionHelper.PrintMiniPOSOrderDapurAllFromBayar(nomorOrder, 0, 0, PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, 48, Penjualan.PrinterNameCetakNota, PrintDirectEnums.EnumPrintTipeNota.Nota8cm);
															}
															bool isCetakNotaDapurKategori = frmPilihCetakNotaBayar.IsCetakNotaDapurKategori;
															if (isCetakNotaDapurKategori)
															{
																DataTable listGrupPrinter = BarangDao.GetListGrupPrinter();
																foreach (DataRow dataRow in listGrupPrinter.Rows)
																{
																	int groupPrinter = dataRow.Field<int>(2);
																	// On the order path, every group's slip goes to the
																	// receipt printer name.
																	PrintOptionHelper.PrintMiniPOSOrderDapurFromBayar(nomorOrder, 0, groupPrinter, PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, 48, Penjualan.PrinterNameCetakNota, PrintDirectEnums.EnumPrintTipeNota.Nota8cm);
																}
															}
														}
													}
												}
												MainForm mainForm = (MainForm)Application.OpenForms["MainForm"];
												mainForm.Kosong();
												base.Close();
											}
										}
									}
								}
							}
						}
					}
					else
					{
						DateTime dateTime = DateTime.Parse(this.dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
						// A paid delivery is checked for closing against the chosen account, the
						// one the sale posts to below.
						DateTime dateTime2 = DateTime.Parse(KasDao.GetCekTutupTransaksi(KasDao.GetKodeKas(this.cboJenisKas.Text), this.dtpTanggal.Value));
						if (this.txtTunai.Text != "0")
						{
							dateTime = DateTime.Parse(this.dtpTanggal.Value.ToString("yyyy/MM/dd HH:mm:ss"));
							dateTime2 = DateTime.Parse(KasDao.GetCekTutupTransaksi(KasDao.GetKodeKas(this.cboJenisKas.Text), this.dtpTanggal.Value));
						}
						if (this.cboJenisPembayaran.Text == "LUNAS" && double.Parse(this.txtTunai.Text) < this._TotalOrder)
						{
							MsgHelper.MsgWarning("Uang Tunai kurang!");
						}
						else
						{
							if (this._KodePelanggan == string.Empty)
							{
								MsgHelper.MsgWarning("Kode pelanggan tidak boleh kosong!");
							}
							else
							{
								if (this.txtTunai.Text != "0" && dateTime2 >= dateTime && MainProgram.LainLainIzinKanTransaksiSaatTutupTransaksi == EnumStatusYaTidak.Tidak)
								{
									MsgHelper.MsgWarning("Tidak bisa transaksi karena sudah melakukan tutup transaksi!!");
								}
								else
								{
									if (this.txtTunai.Text != "0" && TransaksiDao.CekTutupTahun(TransaksiDao.SetTanggalTutup(this.dtpTanggal.Value, int.Parse(SettingAppHelper.PeriodeAwal))))
									{
										MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena tahun ini telah ditutup!!");
									}
									else
									{
										if (this.txtTunai.Text != "0" && TransaksiDao.CekTutupBulan(this.dtpTanggal.Value))
										{
											MsgHelper.MsgWarning("Anda tidak dapat melakukan transaksi, karena bulan ini telah ditutup!!");
										}
										else
										{
											PenjualanDB penjualanDB = new PenjualanDB();
											penjualanDB.NomorKerjasamaMitra = string.Empty;
											penjualanDB.NomorTunda = string.Empty;
											penjualanDB.NomorOrder = this._NomorOrder;
											penjualanDB.KodeCabang = MainProgram.DefaultKodeCabang;
											penjualanDB.KodeGudang = MainProgram.DefaultKodeGudang;
											penjualanDB.KodeKartuKredit = DBNull.Value.ToString();
											if (double.Parse(this.txtKartuDebit.Text) <= 0.0)
											{
												penjualanDB.KodeKartuDebit = DBNull.Value.ToString();
											}
											else
											{
												penjualanDB.KodeKartuDebit = KasDao.GetKodeKas(this.cboKasKartuDebit.Text);
											}
											penjualanDB.KodeKas = KasDao.GetKodeKas(this.cboJenisKas.Text);
											penjualanDB.KodePelanggan = this._KodePelanggan;
											penjualanDB.KodeSales = string.Empty;
											penjualanDB.KodeTransaksi = KodeTransaksiHelper.PENJUALANTUNAI;
											penjualanDB.KodeUser = MainProgram.KodeUser;
											penjualanDB.IDShift = "0";
											penjualanDB.NoBukti = "OTOMATIS";
											penjualanDB.Tanggal = this.dtpTanggal.Value;
											penjualanDB.JatuhTempo = DateTime.Now;
											penjualanDB.SubTotal = this._Subtotal;
											penjualanDB.PotonganRp = this._PotonganRp;
											penjualanDB.PotonganPersen = this._PotonganPersen;
											penjualanDB.PPnRp = this._PajakRp;
											penjualanDB.PPnPersen = this._PajakPersen;
											penjualanDB.ServiceRp = this._ServiceRp;
											penjualanDB.ServicePersen = this._ServicePersen;
											penjualanDB.KomisiSalesRp = 0.0;
											penjualanDB.KomisiSalesPersen = 0.0;
											penjualanDB.KomisiKasirRp = 0.0;
											penjualanDB.KomisiKasirPersen = 0.0;
											penjualanDB.BiayaLain = 0.0;
											penjualanDB.TotalHarga = this._TotalOrder;
											penjualanDB.Kembali = double.Parse(this.txtKembali.Text);
											penjualanDB.UangMuka = 0.0;
											penjualanDB.Tunai = double.Parse(this.txtTunai.Text) - double.Parse(this.txtKembali.Text);
											penjualanDB.SaldoDeposit = 0.0;
											penjualanDB.Kredit = 0.0;
											penjualanDB.KartuDebit = double.Parse(this.txtKartuDebit.Text);
											penjualanDB.KartuKredit = 0.0;
											penjualanDB.StatusPenjualan = "0";
											penjualanDB.StatusBiaya = "1";
											penjualanDB.StatusPPn = this.StatusPPn;
											penjualanDB.StatusHitungPPn = 0;
											penjualanDB.StatusKategoriOrder = this._StatusJenisOrder;
											penjualanDB.StatusJenisBayar = this._StatusJenisBayar;
											penjualanDB.Keterangan = this._Keterangan;
											penjualanDB.AtasNama = this._AtasNama;
											penjualanDB.KetMeja = this._KetMeja.Replace("Pilih Meja", string.Empty);
											penjualanDB.ItemJual = this.ItemJual(this._Data, true);
											penjualanDB.ItemMinimal = string.Empty;
											// The sale number returned here drives the receipt and
											// the kitchen slips below.
											string nomorPenjualan = PenjualanDao.SimpanPenjualanToko(penjualanDB, BaseStatusPenjualan.SimpanPenjualan);
											MsgHelper.MsgSave();
											if (MsgHelper.MsgKonfirmasi("Apakah ingin dicetak?"))
											{
												using (FrmPilihCetakNotaBayar frmPilihCetakNotaBayar2 = new FrmPilihCetakNotaBayar())
												{
													if (frmPilihCetakNotaBayar2.ShowDialog() == DialogResult.OK)
													{
														bool isCetakNotaKasir2 = frmPilihCetakNotaBayar2.IsCetakNotaKasir;
														if (isCetakNotaKasir2)
														{
															PrintOptionHelper.PrintMiniPOS(PrintDirectEnums.EnumPrintNota.NotaPenjualan, NotaHelper.GetDefaultTipeNota(Penjualan.TipeNota), nomorPenjualan, frmPilihCetakNotaBayar2.NumCetakNotaKasir);
														}
														bool isCetakNotaDapurAll2 = frmPilihCetakNotaBayar2.IsCetakNotaDapurAll;
														if (isCetakNotaDapurAll2)
														{
															PrintOptionHelper.PrintMiniPOSOrderDapurAllFromBayar(nomorPenjualan, 0, 0, PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, 48, Penjualan.PrinterNameCetakNota, PrintDirectEnums.EnumPrintTipeNota.Nota8cm);
														}
														bool isCetakNotaDapurKategori2 = frmPilihCetakNotaBayar2.IsCetakNotaDapurKategori;
														if (isCetakNotaDapurKategori2)
														{
															DataTable listGrupPrinter2 = BarangDao.GetListGrupPrinter();
															foreach (DataRow dataRow2 in listGrupPrinter2.Rows)
															{
																int groupPrinter = dataRow2.Field<int>(2);
																// Per-group printer names, as on the other paid
																// paths.
																PrintOptionHelper.PrintMiniPOSOrderDapurFromBayar(nomorPenjualan, 0, groupPrinter, PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan, 48, BarangDao.GetIDGroupPrinter(groupPrinter), PrintDirectEnums.EnumPrintTipeNota.Nota8cm);
															}
														}
													}
												}
											}
											MainForm mainForm2 = (MainForm)Application.OpenForms["MainForm"];
											mainForm2.Kosong();
											base.Close();
										}
									}
								}
							}
						}
					}
				}
				else
				{
					MsgHelper.MsgWarning("Data order penjualan masih kosong!!!");
				}
			}
			catch (Exception ex)
			{
				MsgHelper.MsgError(ex.Message);
			}
		}

		/// <summary>
		/// Each merged order number takes a 50-character field. For example, two orders give 100
		/// characters. When no list was passed, the field list is empty and so is the result.
		/// </summary>
		private string ItemNomorOrder()
		{
			// Starts empty, so an empty list returns the empty string.
			string text = string.Empty;
			foreach (string value in this._nomorOrders)
			{
				// Each number must fit in 50 characters to keep the later numbers at fixed
				// offsets, since PadRight never shortens a string.
				text += value.PadRight(50);
			}
			return text;
		}

		/// <summary>
		/// Builds the item payload as fixed-width text: every field is right-padded to 50
		/// characters and the rows are joined with no separator. For "A1" the field is "A1"
		/// followed by 48 spaces. PadRight never shortens a string, so each value must fit in 50
		/// characters for the fields to stay at fixed offsets.
		/// </summary>
		private string ItemJual(PoisonDataGridView gridView, bool Penjualan)
		{
			// The payload grows by string concatenation, one full row at a time.
			string Barang = string.Empty;
			// Field width shared by every column of both layouts. A sale row is 13 × 50 = 650
			// characters and an order row 12 × 50 = 600, so three sale rows give 1950.
			int length = 50;
			// Rows are read in grid order, so the payload keeps the order shown on screen.
			foreach (DataGridViewRow row in gridView.Rows)
			{
				// Rows with a null Kode cell add nothing to the payload, such as a blank new row
				// in the grid.
				if (row.Cells[NumberCellsDataOrder.Kode].Value != null)
				{
					double DiskonItem;
					// TryParse leaves the discount at 0 when the cell text is not a number, so a
					// bad discount cell saves as no discount rather than failing the save.
					double.TryParse(row.Cells[NumberCellsDataOrder.DiskonItem].Value.ToString(), out DiskonItem);
					double DiskonPersen;
					double.TryParse(row.Cells[NumberCellsDataOrder.DiskonPersen].Value.ToString(), out DiskonPersen);
					double DiskonTotal;
					double.TryParse(row.Cells[NumberCellsDataOrder.DiskonTotal].Value.ToString(), out DiskonTotal);
					// Codes and ids are trimmed so stray spaces do not use up the 50-character
					// width.
					string kode = row.Cells[NumberCellsDataOrder.Kode].Value.ToString().Trim();
					string Kodepegawai = row.Cells[NumberCellsDataOrder.KodePegawai].Value.ToString().Trim();
					string IDSatuan = row.Cells[NumberCellsDataOrder.IDSatuan].Value.ToString().Trim();
					// Commas become dots so the quantity is always written with a dot decimal
					// whatever the culture. For example, "1,5" becomes "1.5".
					string Jumlah = row.Cells[NumberCellsDataOrder.QTY].Value.ToString().Replace(",", ".").Trim();
					// RemoveSeparator strips thousand separators from the price cell, so the
					// number is written plain.
					string HargaJual = NumberHelper.RemoveSeparator(row.Cells[NumberCellsDataOrder.HargaJual].Value).Trim();
					// This field is filled from the DiskonTotal cell, formatted with the current
					// culture and then given a dot decimal. Under a comma culture, 2.5 formats as
					// 2,5 and becomes 2.5.
					string JumlahHarga = DiskonTotal.ToString().Replace(",", ".").Trim();
					string DiskonRp = DiskonItem.ToString().Replace(",", ".").Trim();
					string DiskonPer = DiskonPersen.ToString().Replace(",", ".").Trim();
					// Tax and row-total cells go through RemoveSeparator, like the price.
					string PajakRp = NumberHelper.RemoveSeparator(row.Cells[NumberCellsDataOrder.PajakRP].Value).Trim();
					string PajakPersen = NumberHelper.RemoveSeparator(row.Cells[NumberCellsDataOrder.PajakPersen].Value).Trim();
					string total = NumberHelper.RemoveSeparator(row.Cells[NumberCellsDataOrder.Total].Value).Trim();
					// Always empty. It only fills the extra sale field so the Catatan column lands
					// in its expected slot.
					string SerialNumber = string.Empty;
					string Catatan = row.Cells[NumberCellsDataOrder.Catatan].Value.ToString().Trim();
					// A sale (Penjualan true) writes 14 fields per row, with an empty field placed
					// before Catatan. An order writes 13 fields. The two layouts are not
					// interchangeable, so the flag must match the save call it feeds.
					if (Penjualan)
					{
						// A sale row has thirteen padded fields in this order: kode, Kodepegawai,
						// IDSatuan, Jumlah, HargaJual, JumlahHarga, DiskonRp, DiskonPer, PajakRp,
						// PajakPersen, total, SerialNumber, Catatan.
						Barang = string.Concat(new string[]
						{
							Barang,
							kode.PadRight(length),
							Kodepegawai.PadRight(length),
							IDSatuan.PadRight(length),
							Jumlah.PadRight(length),
							HargaJual.PadRight(length),
							JumlahHarga.PadRight(length),
							DiskonRp.PadRight(length),
							DiskonPer.PadRight(length),
							PajakRp.PadRight(length),
							PajakPersen.PadRight(length),
							total.PadRight(length),
							SerialNumber.PadRight(length),
							Catatan.PadRight(length)
						});
					}
					else
					{
						// Same order as the sale layout without SerialNumber, so Catatan is the
						// twelfth and last field of an order row.
						Barang = string.Concat(new string[]
						{
							Barang,
							kode.PadRight(length),
							Kodepegawai.PadRight(length),
							IDSatuan.PadRight(length),
							Jumlah.PadRight(length),
							HargaJual.PadRight(length),
							JumlahHarga.PadRight(length),
							DiskonRp.PadRight(length),
							DiskonPer.PadRight(length),
							PajakRp.PadRight(length),
							PajakPersen.PadRight(length),
							total.PadRight(length),
							Catatan.PadRight(length)
						});
					}
				}
			}
			// Returns the empty string when no grid row has a Kode value.
			return Barang;
		}

		/// <summary>
		/// Maps the tax kind to the stored status: non-tax is 0, inclusive is 1, exclusive is 2.
		/// Any other value stays 0.
		/// </summary>
		public int StatusPPn
		{
			// The cases are checked in order. An enum value outside the three keeps the starting
			// 0.
			get
			{
				int result = 0;
				if (this.JenisPajak == EnumJenisPajak.NonPajak)
				{
					result = 0;
				}
				else
				{
					if (this.JenisPajak == EnumJenisPajak.PajakInklusif)
					{
						result = 1;
					}
					else
					{
						if (this.JenisPajak == EnumJenisPajak.PajakEkslusif)
						{
							result = 2;
						}
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Only configures the preview. The page content is drawn in PrintPage whenever the preview
		/// renders.
		/// </summary>
		private void PrintPreview()
		{
			try
			{
				// This default value is replaced straight away on the next line.
				PaperSize paperSize = default(PaperSize);
				// The preview page grows 12 units per grid row on top of a 320 base. For example,
				// 5 rows give a height of 380 at a width of 410. PaperSize units are hundredths of
				// an inch.
				paperSize = new PaperSize("NotaSize", 410, 320 + this._Data.RowCount * 12);
				// The preview uses the receipt printer named in the sales settings.
				this.printDocument1.PrinterSettings.PrinterName = Penjualan.PrinterNameCetakNota;
				this.printDocument1.DefaultPageSettings.PaperSize = paperSize;
				// Assigning the document makes the control render a preview, which raises
				// PrintPage to draw the page.
				this.printPreviewControl1.Document = this.printDocument1;
				// Zoom 1.0 shows the page at full size.
				this.printPreviewControl1.Zoom = 1.0;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Draws the whole receipt as one preformatted block of text at 48 characters per line, in
		/// the fixed-width footer font so the columns line up.
		/// </summary>
		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			// x is a 4-unit left margin, and the text starts at the top of the page. The handler
			// never sets HasMorePages, so the preview is always one page, which is why
			// PrintPreview grows the page height with the row count.
			float x = 4f;
			float y = 0f;
			// The total is read back from the label, which holds separator-formatted text. The
			// parse depends on that formatting round-tripping under the current culture.
			e.Graphics.DrawString(PrintDirectHelper.StringBuilderHelper.CreateNota8cmPreviewBayar(this._Data, this._AtasNama, this._KetMeja, this._Subtotal, this._PotonganPersen, this._PotonganRp, this._PajakPersen, this._PajakRp, double.Parse(this.lblTotal.Text), 48, this._ServicePersen, this._ServiceRp).ToString(), frmBayar.FontFooter, Brushes.Black, x, y, new StringFormat());
		}

		/// <summary>
		/// Releases the designer's component container when one exists. Child controls are disposed
		/// by the base Form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The wiring the logic depends on: the cash box's TextChanged, the SIMPAN
		/// button to btnSimpan_Click, the four banknote buttons to one handler with their amounts
		/// in Tag, printDocument1 to PrintPage, and the form's KeyDown with KeyPreview on. The
		/// debit controls are hidden and default to 0. The constructors replace placeholders such
		/// as the total label's 10.000 and the cash combo's two items.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new DezLib.Controls.Panel();
			this.foreverGroupBox5 = new ForeverGroupBox();
			this.printPreviewControl1 = new PrintPreviewControl();
			this.foreverGroupBox4 = new ForeverGroupBox();
			this.lblTotal = new DungeonLabel();
			this.foreverGroupBox3 = new ForeverGroupBox();
			this.txtKembali = new AxataTextBoxSeparator();
			this.txtTunai = new AxataTextBoxSeparator();
			this.dungeonLabel3 = new DungeonLabel();
			this.lblTunai = new DungeonLabel();
			this.lblKembali = new DungeonLabel();
			this.dungeonLabel11 = new DungeonLabel();
			this.dungeonLabel12 = new DungeonLabel();
			this.dtpTanggal = new DateTimePicker();
			this.dungeonLabel13 = new DungeonLabel();
			this.dtpJam = new DateTimePicker();
			this.txtKartuDebit = new DungeonTextBox();
			this.dungeonLabel1 = new DungeonLabel();
			this.dungeonLabel15 = new DungeonLabel();
			this.dungeonLabel14 = new DungeonLabel();
			this.dungeonLabel17 = new DungeonLabel();
			this.cboJenisPembayaran = new DungeonComboBox();
			this.txtKodeKartuDebit = new DungeonTextBox();
			this.dungeonLabel8 = new DungeonLabel();
			this.dungeonLabel7 = new DungeonLabel();
			this.cboKasKartuDebit = new DungeonComboBox();
			this.foreverGroupBox2 = new ForeverGroupBox();
			this.btnBayar = new Button();
			this.btnBatal = new Button();
			this.foreverGroupBox1 = new ForeverGroupBox();
			this.btnUangPas = new Button();
			this.btnUang100Ribu = new Button();
			this.btnUang50Ribu = new Button();
			this.btnUang5Ribu = new Button();
			this.btnUang20Ribu = new Button();
			this.dungeonLabel16 = new DungeonLabel();
			this.btnClose = new HopePictureBox();
			this.hopePictureBox1 = new HopePictureBox();
			this.printDocument1 = new PrintDocument();
			this.dungeonLabel2 = new DungeonLabel();
			this.dungeonLabel4 = new DungeonLabel();
			this.cboJenisKas = new DungeonComboBox();
			this.panel1.SuspendLayout();
			this.foreverGroupBox5.SuspendLayout();
			this.foreverGroupBox4.SuspendLayout();
			this.foreverGroupBox3.SuspendLayout();
			this.foreverGroupBox2.SuspendLayout();
			this.foreverGroupBox1.SuspendLayout();
			((ISupportInitialize)this.btnClose).BeginInit();
			((ISupportInitialize)this.hopePictureBox1).BeginInit();
			base.SuspendLayout();
			this.panel1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.panel1.BackColor = Color.FromArgb(39, 51, 63);
			this.panel1.Controls.Add(this.foreverGroupBox5);
			this.panel1.Controls.Add(this.foreverGroupBox4);
			this.panel1.Controls.Add(this.foreverGroupBox3);
			this.panel1.Controls.Add(this.foreverGroupBox2);
			this.panel1.Controls.Add(this.foreverGroupBox1);
			this.panel1.EdgeColor = Color.FromArgb(32, 41, 50);
			this.panel1.Location = new Point(0, 29);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new Padding(5);
			this.panel1.Size = new Size(1164, 515);
			this.panel1.SmoothingType = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			this.panel1.TabIndex = 0;
			this.panel1.Text = "panel1";
			this.foreverGroupBox5.ArrowColorF = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox5.ArrowColorH = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox5.BackColor = Color.Transparent;
			this.foreverGroupBox5.BaseColor = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox5.Controls.Add(this.printPreviewControl1);
			this.foreverGroupBox5.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.foreverGroupBox5.Location = new Point(726, 8);
			this.foreverGroupBox5.Name = "foreverGroupBox5";
			this.foreverGroupBox5.ShowArrow = true;
			this.foreverGroupBox5.ShowText = true;
			this.foreverGroupBox5.Size = new Size(436, 498);
			this.foreverGroupBox5.TabIndex = 164;
			this.foreverGroupBox5.Text = "PREVIEW NOTA";
			this.foreverGroupBox5.TextColor = Color.Silver;
			this.printPreviewControl1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.printPreviewControl1.Location = new Point(17, 45);
			this.printPreviewControl1.Name = "printPreviewControl1";
			this.printPreviewControl1.Size = new Size(400, 438);
			this.printPreviewControl1.TabIndex = 0;
			this.foreverGroupBox4.ArrowColorF = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox4.ArrowColorH = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox4.BackColor = Color.Transparent;
			this.foreverGroupBox4.BaseColor = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox4.Controls.Add(this.lblTotal);
			this.foreverGroupBox4.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.foreverGroupBox4.Location = new Point(7, 8);
			this.foreverGroupBox4.Name = "foreverGroupBox4";
			this.foreverGroupBox4.ShowArrow = true;
			this.foreverGroupBox4.ShowText = true;
			this.foreverGroupBox4.Size = new Size(730, 123);
			this.foreverGroupBox4.TabIndex = 163;
			this.foreverGroupBox4.Text = "TOTAL ORDER";
			this.foreverGroupBox4.TextColor = Color.Silver;
			this.lblTotal.AutoEllipsis = true;
			this.lblTotal.BackColor = Color.Transparent;
			this.lblTotal.Dock = DockStyle.Fill;
			this.lblTotal.Font = new Font("Trebuchet MS", 48f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblTotal.ForeColor = Color.FromArgb(0, 192, 0);
			this.lblTotal.Location = new Point(0, 0);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Size = new Size(730, 123);
			this.lblTotal.TabIndex = 40;
			this.lblTotal.Text = "10.000";
			this.lblTotal.TextAlign = ContentAlignment.MiddleCenter;
			this.foreverGroupBox3.ArrowColorF = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox3.ArrowColorH = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox3.BackColor = Color.Transparent;
			this.foreverGroupBox3.BaseColor = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox3.Controls.Add(this.dungeonLabel2);
			this.foreverGroupBox3.Controls.Add(this.dungeonLabel4);
			this.foreverGroupBox3.Controls.Add(this.cboJenisKas);
			this.foreverGroupBox3.Controls.Add(this.txtKembali);
			this.foreverGroupBox3.Controls.Add(this.txtTunai);
			this.foreverGroupBox3.Controls.Add(this.dungeonLabel3);
			this.foreverGroupBox3.Controls.Add(this.lblTunai);
			this.foreverGroupBox3.Controls.Add(this.lblKembali);
			this.foreverGroupBox3.Controls.Add(this.dungeonLabel11);
			this.foreverGroupBox3.Controls.Add(this.dungeonLabel12);
			this.foreverGroupBox3.Controls.Add(this.dtpTanggal);
			this.foreverGroupBox3.Controls.Add(this.dungeonLabel13);
			this.foreverGroupBox3.Controls.Add(this.dtpJam);
			this.foreverGroupBox3.Controls.Add(this.txtKartuDebit);
			this.foreverGroupBox3.Controls.Add(this.dungeonLabel1);
			this.foreverGroupBox3.Controls.Add(this.dungeonLabel15);
			this.foreverGroupBox3.Controls.Add(this.dungeonLabel14);
			this.foreverGroupBox3.Controls.Add(this.dungeonLabel17);
			this.foreverGroupBox3.Controls.Add(this.cboJenisPembayaran);
			this.foreverGroupBox3.Controls.Add(this.txtKodeKartuDebit);
			this.foreverGroupBox3.Controls.Add(this.dungeonLabel8);
			this.foreverGroupBox3.Controls.Add(this.dungeonLabel7);
			this.foreverGroupBox3.Controls.Add(this.cboKasKartuDebit);
			this.foreverGroupBox3.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.foreverGroupBox3.Location = new Point(4, 132);
			this.foreverGroupBox3.Name = "foreverGroupBox3";
			this.foreverGroupBox3.ShowArrow = true;
			this.foreverGroupBox3.ShowText = true;
			this.foreverGroupBox3.Size = new Size(416, 374);
			this.foreverGroupBox3.TabIndex = 162;
			this.foreverGroupBox3.TextColor = Color.Silver;
			this.txtKembali.AutoEnter = false;
			this.txtKembali.BackColor = Color.FromArgb(255, 255, 255);
			this.txtKembali.BorderStyle = BorderStyle.FixedSingle;
			this.txtKembali.Conversion = 0;
			this.txtKembali.Enabled = false;
			this.txtKembali.EnterFocusColor = Color.LightCyan;
			this.txtKembali.FocusSelectAllText = true;
			this.txtKembali.Font = new Font("Trebuchet MS", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtKembali.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtKembali.LeaveFocusColor = Color.White;
			this.txtKembali.LetterOnly = false;
			this.txtKembali.Location = new Point(170, 156);
			this.txtKembali.Margin = new Padding(5, 4, 5, 4);
			this.txtKembali.MaxLength = 40;
			this.txtKembali.Name = "txtKembali";
			this.txtKembali.NumericOnly = true;
			this.txtKembali.SelectionText = true;
			this.txtKembali.Size = new Size(217, 30);
			this.txtKembali.Style = AxataColorStyle.Green;
			this.txtKembali.StyleManager = null;
			this.txtKembali.TabIndex = 103;
			this.txtKembali.Text = "0";
			this.txtKembali.TextAlign = HorizontalAlignment.Right;
			this.txtKembali.Theme = AxataThemeStyle.Dark;
			this.txtKembali.ThousandSeparator = true;
			this.txtKembali.UseCostumStyle = true;
			this.txtTunai.AutoEnter = false;
			this.txtTunai.BackColor = Color.FromArgb(255, 255, 255);
			this.txtTunai.BorderStyle = BorderStyle.FixedSingle;
			this.txtTunai.Conversion = 0;
			this.txtTunai.EnterFocusColor = Color.LightCyan;
			this.txtTunai.FocusSelectAllText = true;
			this.txtTunai.Font = new Font("Trebuchet MS", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtTunai.ForeColor = Color.FromArgb(0, 0, 0);
			this.txtTunai.LeaveFocusColor = Color.White;
			this.txtTunai.LetterOnly = false;
			this.txtTunai.Location = new Point(170, 121);
			this.txtTunai.Margin = new Padding(5, 4, 5, 4);
			this.txtTunai.MaxLength = 40;
			this.txtTunai.Name = "txtTunai";
			this.txtTunai.NumericOnly = true;
			this.txtTunai.SelectionText = true;
			this.txtTunai.Size = new Size(217, 30);
			this.txtTunai.Style = AxataColorStyle.Green;
			this.txtTunai.StyleManager = null;
			this.txtTunai.TabIndex = 102;
			this.txtTunai.Text = "0";
			this.txtTunai.TextAlign = HorizontalAlignment.Right;
			this.txtTunai.Theme = AxataThemeStyle.Dark;
			this.txtTunai.ThousandSeparator = true;
			this.txtTunai.UseCostumStyle = true;
			this.txtTunai.TextChanged += new EventHandler(this.txtTunai_TextChanged);
			this.dungeonLabel3.AutoSize = true;
			this.dungeonLabel3.BackColor = Color.Transparent;
			this.dungeonLabel3.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.dungeonLabel3.ForeColor = Color.Silver;
			this.dungeonLabel3.Location = new Point(15, 28);
			this.dungeonLabel3.Name = "dungeonLabel3";
			this.dungeonLabel3.Size = new Size(65, 18);
			this.dungeonLabel3.TabIndex = 97;
			this.dungeonLabel3.Text = "TANGGAL";
			this.lblTunai.AutoSize = true;
			this.lblTunai.BackColor = Color.Transparent;
			this.lblTunai.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblTunai.ForeColor = Color.Silver;
			this.lblTunai.Location = new Point(15, 125);
			this.lblTunai.Name = "lblTunai";
			this.lblTunai.Size = new Size(46, 18);
			this.lblTunai.TabIndex = 49;
			this.lblTunai.Text = "TUNAI";
			this.lblKembali.AutoSize = true;
			this.lblKembali.BackColor = Color.Transparent;
			this.lblKembali.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblKembali.ForeColor = Color.Silver;
			this.lblKembali.Location = new Point(15, 162);
			this.lblKembali.Name = "lblKembali";
			this.lblKembali.Size = new Size(60, 18);
			this.lblKembali.TabIndex = 51;
			this.lblKembali.Text = "KEMBALI";
			this.dungeonLabel11.AutoSize = true;
			this.dungeonLabel11.BackColor = Color.Transparent;
			this.dungeonLabel11.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.dungeonLabel11.ForeColor = Color.Silver;
			this.dungeonLabel11.Location = new Point(152, 125);
			this.dungeonLabel11.Name = "dungeonLabel11";
			this.dungeonLabel11.Size = new Size(13, 18);
			this.dungeonLabel11.TabIndex = 55;
			this.dungeonLabel11.Text = ":";
			this.dungeonLabel12.AutoSize = true;
			this.dungeonLabel12.BackColor = Color.Transparent;
			this.dungeonLabel12.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.dungeonLabel12.ForeColor = Color.Silver;
			this.dungeonLabel12.Location = new Point(152, 162);
			this.dungeonLabel12.Name = "dungeonLabel12";
			this.dungeonLabel12.Size = new Size(13, 18);
			this.dungeonLabel12.TabIndex = 56;
			this.dungeonLabel12.Text = ":";
			this.dtpTanggal.CustomFormat = "dd/MM/yyyy";
			this.dtpTanggal.Font = new Font("Trebuchet MS", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dtpTanggal.Format = DateTimePickerFormat.Custom;
			this.dtpTanggal.Location = new Point(171, 25);
			this.dtpTanggal.Name = "dtpTanggal";
			this.dtpTanggal.Size = new Size(127, 25);
			this.dtpTanggal.TabIndex = 101;
			this.dungeonLabel13.AutoSize = true;
			this.dungeonLabel13.BackColor = Color.Transparent;
			this.dungeonLabel13.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.dungeonLabel13.ForeColor = Color.Silver;
			this.dungeonLabel13.Location = new Point(15, 198);
			this.dungeonLabel13.Name = "dungeonLabel13";
			this.dungeonLabel13.Size = new Size(87, 18);
			this.dungeonLabel13.TabIndex = 58;
			this.dungeonLabel13.Text = "KARTU DEBIT";
			this.dungeonLabel13.Visible = false;
			this.dtpJam.CustomFormat = "HH:mm";
			this.dtpJam.Font = new Font("Trebuchet MS", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dtpJam.Format = DateTimePickerFormat.Custom;
			this.dtpJam.Location = new Point(304, 25);
			this.dtpJam.Name = "dtpJam";
			this.dtpJam.ShowUpDown = true;
			this.dtpJam.Size = new Size(83, 25);
			this.dtpJam.TabIndex = 100;
			this.txtKartuDebit.BackColor = Color.Transparent;
			this.txtKartuDebit.BorderColor = Color.FromArgb(180, 180, 180);
			this.txtKartuDebit.EdgeColor = Color.White;
			this.txtKartuDebit.Font = new Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtKartuDebit.ForeColor = Color.DimGray;
			this.txtKartuDebit.Location = new Point(170, 193);
			this.txtKartuDebit.MaxLength = 32767;
			this.txtKartuDebit.Multiline = false;
			this.txtKartuDebit.Name = "txtKartuDebit";
			this.txtKartuDebit.NumericOnly = true;
			this.txtKartuDebit.ReadOnly = false;
			this.txtKartuDebit.Size = new Size(217, 29);
			this.txtKartuDebit.TabIndex = 59;
			this.txtKartuDebit.Text = "0";
			this.txtKartuDebit.TextAlignment = HorizontalAlignment.Right;
			this.txtKartuDebit.UseSystemPasswordChar = false;
			this.txtKartuDebit.Visible = false;
			this.dungeonLabel1.AutoSize = true;
			this.dungeonLabel1.BackColor = Color.Transparent;
			this.dungeonLabel1.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.dungeonLabel1.ForeColor = Color.Silver;
			this.dungeonLabel1.Location = new Point(152, 28);
			this.dungeonLabel1.Name = "dungeonLabel1";
			this.dungeonLabel1.Size = new Size(13, 18);
			this.dungeonLabel1.TabIndex = 98;
			this.dungeonLabel1.Text = ":";
			this.dungeonLabel15.AutoSize = true;
			this.dungeonLabel15.BackColor = Color.Transparent;
			this.dungeonLabel15.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.dungeonLabel15.ForeColor = Color.Silver;
			this.dungeonLabel15.Location = new Point(152, 198);
			this.dungeonLabel15.Name = "dungeonLabel15";
			this.dungeonLabel15.Size = new Size(13, 18);
			this.dungeonLabel15.TabIndex = 63;
			this.dungeonLabel15.Text = ":";
			this.dungeonLabel15.Visible = false;
			this.dungeonLabel14.AutoSize = true;
			this.dungeonLabel14.BackColor = Color.Transparent;
			this.dungeonLabel14.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.dungeonLabel14.ForeColor = Color.Silver;
			this.dungeonLabel14.Location = new Point(152, 60);
			this.dungeonLabel14.Name = "dungeonLabel14";
			this.dungeonLabel14.Size = new Size(13, 18);
			this.dungeonLabel14.TabIndex = 96;
			this.dungeonLabel14.Text = ":";
			this.dungeonLabel17.AutoSize = true;
			this.dungeonLabel17.BackColor = Color.Transparent;
			this.dungeonLabel17.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.dungeonLabel17.ForeColor = Color.Silver;
			this.dungeonLabel17.Location = new Point(15, 60);
			this.dungeonLabel17.Name = "dungeonLabel17";
			this.dungeonLabel17.Size = new Size(127, 18);
			this.dungeonLabel17.TabIndex = 95;
			this.dungeonLabel17.Text = "JENIS PEMBAYARAN";
			this.cboJenisPembayaran.BackColor = Color.FromArgb(246, 246, 246);
			this.cboJenisPembayaran.ColorA = Color.FromArgb(246, 132, 85);
			this.cboJenisPembayaran.ColorB = Color.FromArgb(231, 108, 57);
			this.cboJenisPembayaran.ColorC = Color.FromArgb(242, 241, 240);
			this.cboJenisPembayaran.ColorD = Color.FromArgb(253, 252, 252);
			this.cboJenisPembayaran.ColorE = Color.FromArgb(239, 237, 236);
			this.cboJenisPembayaran.ColorF = Color.FromArgb(180, 180, 180);
			this.cboJenisPembayaran.ColorG = Color.FromArgb(119, 119, 118);
			this.cboJenisPembayaran.ColorH = Color.FromArgb(224, 222, 220);
			this.cboJenisPembayaran.ColorI = Color.FromArgb(250, 249, 249);
			this.cboJenisPembayaran.Cursor = Cursors.Hand;
			this.cboJenisPembayaran.DrawMode = DrawMode.OwnerDrawFixed;
			this.cboJenisPembayaran.DropDownHeight = 100;
			this.cboJenisPembayaran.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboJenisPembayaran.Font = new Font("Trebuchet MS", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.cboJenisPembayaran.ForeColor = Color.FromArgb(76, 76, 97);
			this.cboJenisPembayaran.FormattingEnabled = true;
			this.cboJenisPembayaran.HoverSelectionColor = Color.Empty;
			this.cboJenisPembayaran.IntegralHeight = false;
			this.cboJenisPembayaran.ItemHeight = 20;
			this.cboJenisPembayaran.Items.AddRange(new object[]
			{
				"LUNAS",
				"BAYAR NANTI"
			});
			this.cboJenisPembayaran.Location = new Point(170, 56);
			this.cboJenisPembayaran.Name = "cboJenisPembayaran";
			this.cboJenisPembayaran.Size = new Size(217, 26);
			this.cboJenisPembayaran.StartIndex = 0;
			this.cboJenisPembayaran.TabIndex = 94;
			this.cboJenisPembayaran.SelectedIndexChanged += new EventHandler(this.cboJenisPembayaran_SelectedIndexChanged);
			this.cboJenisPembayaran.SelectedValueChanged += new EventHandler(this.cboJenisPembayaran_SelectedValueChanged);
			this.txtKodeKartuDebit.BackColor = Color.Transparent;
			this.txtKodeKartuDebit.BorderColor = Color.FromArgb(180, 180, 180);
			this.txtKodeKartuDebit.EdgeColor = Color.White;
			this.txtKodeKartuDebit.Font = new Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtKodeKartuDebit.ForeColor = Color.DimGray;
			this.txtKodeKartuDebit.Location = new Point(170, 260);
			this.txtKodeKartuDebit.MaxLength = 32767;
			this.txtKodeKartuDebit.Multiline = false;
			this.txtKodeKartuDebit.Name = "txtKodeKartuDebit";
			this.txtKodeKartuDebit.NumericOnly = false;
			this.txtKodeKartuDebit.ReadOnly = false;
			this.txtKodeKartuDebit.Size = new Size(217, 29);
			this.txtKodeKartuDebit.TabIndex = 71;
			this.txtKodeKartuDebit.TextAlignment = HorizontalAlignment.Left;
			this.txtKodeKartuDebit.UseSystemPasswordChar = false;
			this.txtKodeKartuDebit.Visible = false;
			this.dungeonLabel8.AutoSize = true;
			this.dungeonLabel8.BackColor = Color.Transparent;
			this.dungeonLabel8.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.dungeonLabel8.ForeColor = Color.Silver;
			this.dungeonLabel8.Location = new Point(15, 264);
			this.dungeonLabel8.Name = "dungeonLabel8";
			this.dungeonLabel8.Size = new Size(41, 18);
			this.dungeonLabel8.TabIndex = 89;
			this.dungeonLabel8.Text = "BANK";
			this.dungeonLabel8.Visible = false;
			this.dungeonLabel7.AutoSize = true;
			this.dungeonLabel7.BackColor = Color.Transparent;
			this.dungeonLabel7.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.dungeonLabel7.ForeColor = Color.Silver;
			this.dungeonLabel7.Location = new Point(152, 232);
			this.dungeonLabel7.Name = "dungeonLabel7";
			this.dungeonLabel7.Size = new Size(13, 18);
			this.dungeonLabel7.TabIndex = 90;
			this.dungeonLabel7.Text = ":";
			this.dungeonLabel7.Visible = false;
			this.cboKasKartuDebit.BackColor = Color.FromArgb(246, 246, 246);
			this.cboKasKartuDebit.ColorA = Color.FromArgb(246, 132, 85);
			this.cboKasKartuDebit.ColorB = Color.FromArgb(231, 108, 57);
			this.cboKasKartuDebit.ColorC = Color.FromArgb(242, 241, 240);
			this.cboKasKartuDebit.ColorD = Color.FromArgb(253, 252, 252);
			this.cboKasKartuDebit.ColorE = Color.FromArgb(239, 237, 236);
			this.cboKasKartuDebit.ColorF = Color.FromArgb(180, 180, 180);
			this.cboKasKartuDebit.ColorG = Color.FromArgb(119, 119, 118);
			this.cboKasKartuDebit.ColorH = Color.FromArgb(224, 222, 220);
			this.cboKasKartuDebit.ColorI = Color.FromArgb(250, 249, 249);
			this.cboKasKartuDebit.Cursor = Cursors.Hand;
			this.cboKasKartuDebit.DrawMode = DrawMode.OwnerDrawFixed;
			this.cboKasKartuDebit.DropDownHeight = 100;
			this.cboKasKartuDebit.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboKasKartuDebit.Font = new Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.cboKasKartuDebit.ForeColor = Color.FromArgb(76, 76, 97);
			this.cboKasKartuDebit.FormattingEnabled = true;
			this.cboKasKartuDebit.HoverSelectionColor = Color.Empty;
			this.cboKasKartuDebit.IntegralHeight = false;
			this.cboKasKartuDebit.ItemHeight = 20;
			this.cboKasKartuDebit.Location = new Point(170, 228);
			this.cboKasKartuDebit.Name = "cboKasKartuDebit";
			this.cboKasKartuDebit.Size = new Size(217, 26);
			this.cboKasKartuDebit.StartIndex = 0;
			this.cboKasKartuDebit.TabIndex = 91;
			this.cboKasKartuDebit.Visible = false;
			this.foreverGroupBox2.ArrowColorF = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox2.ArrowColorH = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox2.BackColor = Color.Transparent;
			this.foreverGroupBox2.BaseColor = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox2.Controls.Add(this.btnBayar);
			this.foreverGroupBox2.Controls.Add(this.btnBatal);
			this.foreverGroupBox2.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.foreverGroupBox2.Location = new Point(405, 384);
			this.foreverGroupBox2.Name = "foreverGroupBox2";
			this.foreverGroupBox2.ShowArrow = true;
			this.foreverGroupBox2.ShowText = true;
			this.foreverGroupBox2.Size = new Size(332, 123);
			this.foreverGroupBox2.TabIndex = 162;
			this.foreverGroupBox2.Text = "PROSES SIMPAN";
			this.foreverGroupBox2.TextColor = Color.Silver;
			this.btnBayar.BackColor = Color.FromArgb(39, 51, 63);
			this.btnBayar.FlatAppearance.BorderSize = 0;
			this.btnBayar.FlatAppearance.MouseOverBackColor = Color.FromArgb(246, 132, 85);
			this.btnBayar.FlatStyle = FlatStyle.Flat;
			this.btnBayar.Font = new Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnBayar.ForeColor = Color.Silver;
			this.btnBayar.Image = Resources.save_20_silver;
			this.btnBayar.Location = new Point(21, 47);
			this.btnBayar.Name = "btnBayar";
			this.btnBayar.Size = new Size(145, 60);
			this.btnBayar.TabIndex = 153;
			this.btnBayar.Text = " SIMPAN";
			this.btnBayar.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnBayar.UseVisualStyleBackColor = false;
			this.btnBayar.Click += new EventHandler(this.btnSimpan_Click);
			this.btnBatal.BackColor = Color.FromArgb(39, 51, 63);
			this.btnBatal.FlatAppearance.BorderSize = 0;
			this.btnBatal.FlatAppearance.MouseOverBackColor = Color.FromArgb(246, 132, 85);
			this.btnBatal.FlatStyle = FlatStyle.Flat;
			this.btnBatal.Font = new Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnBatal.ForeColor = Color.Silver;
			this.btnBatal.Image = Resources.open_door_20_silver;
			this.btnBatal.Location = new Point(172, 47);
			this.btnBatal.Name = "btnBatal";
			this.btnBatal.Size = new Size(145, 60);
			this.btnBatal.TabIndex = 154;
			this.btnBatal.Text = " BATAL (ESC)";
			this.btnBatal.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnBatal.UseVisualStyleBackColor = false;
			this.btnBatal.Click += new EventHandler(this.btnBatal_Click);
			this.foreverGroupBox1.ArrowColorF = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox1.ArrowColorH = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox1.BackColor = Color.Transparent;
			this.foreverGroupBox1.BaseColor = Color.FromArgb(32, 41, 50);
			this.foreverGroupBox1.Controls.Add(this.btnUangPas);
			this.foreverGroupBox1.Controls.Add(this.btnUang100Ribu);
			this.foreverGroupBox1.Controls.Add(this.btnUang50Ribu);
			this.foreverGroupBox1.Controls.Add(this.btnUang5Ribu);
			this.foreverGroupBox1.Controls.Add(this.btnUang20Ribu);
			this.foreverGroupBox1.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.foreverGroupBox1.Location = new Point(405, 132);
			this.foreverGroupBox1.Name = "foreverGroupBox1";
			this.foreverGroupBox1.ShowArrow = true;
			this.foreverGroupBox1.ShowText = true;
			this.foreverGroupBox1.Size = new Size(332, 256);
			this.foreverGroupBox1.TabIndex = 161;
			this.foreverGroupBox1.Text = "BAYAR TUNAI";
			this.foreverGroupBox1.TextColor = Color.Silver;
			this.btnUangPas.BackColor = Color.FromArgb(39, 51, 63);
			this.btnUangPas.FlatAppearance.BorderSize = 0;
			this.btnUangPas.FlatAppearance.MouseOverBackColor = Color.FromArgb(246, 132, 85);
			this.btnUangPas.FlatStyle = FlatStyle.Flat;
			this.btnUangPas.Font = new Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnUangPas.ForeColor = Color.Silver;
			this.btnUangPas.Image = Resources.banknotes_201;
			this.btnUangPas.Location = new Point(21, 41);
			this.btnUangPas.Name = "btnUangPas";
			this.btnUangPas.Size = new Size(296, 60);
			this.btnUangPas.TabIndex = 155;
			this.btnUangPas.Text = " UANG PAS";
			this.btnUangPas.TextAlign = ContentAlignment.MiddleRight;
			this.btnUangPas.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnUangPas.UseVisualStyleBackColor = false;
			this.btnUangPas.Click += new EventHandler(this.btnUangPas_Click);
			this.btnUang100Ribu.BackColor = Color.FromArgb(39, 51, 63);
			this.btnUang100Ribu.FlatAppearance.BorderSize = 0;
			this.btnUang100Ribu.FlatAppearance.MouseOverBackColor = Color.FromArgb(246, 132, 85);
			this.btnUang100Ribu.FlatStyle = FlatStyle.Flat;
			this.btnUang100Ribu.Font = new Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnUang100Ribu.ForeColor = Color.Silver;
			this.btnUang100Ribu.Image = Resources.banknotes_201;
			this.btnUang100Ribu.Location = new Point(172, 173);
			this.btnUang100Ribu.Name = "btnUang100Ribu";
			this.btnUang100Ribu.Size = new Size(145, 60);
			this.btnUang100Ribu.TabIndex = 160;
			this.btnUang100Ribu.Tag = "100000";
			this.btnUang100Ribu.Text = " Rp 100.000";
			this.btnUang100Ribu.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnUang100Ribu.UseVisualStyleBackColor = false;
			this.btnUang100Ribu.Click += new EventHandler(this.btnUang1Ribu_Click);
			this.btnUang50Ribu.BackColor = Color.FromArgb(39, 51, 63);
			this.btnUang50Ribu.FlatAppearance.BorderSize = 0;
			this.btnUang50Ribu.FlatAppearance.MouseOverBackColor = Color.FromArgb(246, 132, 85);
			this.btnUang50Ribu.FlatStyle = FlatStyle.Flat;
			this.btnUang50Ribu.Font = new Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnUang50Ribu.ForeColor = Color.Silver;
			this.btnUang50Ribu.Image = Resources.banknotes_201;
			this.btnUang50Ribu.Location = new Point(21, 173);
			this.btnUang50Ribu.Name = "btnUang50Ribu";
			this.btnUang50Ribu.Size = new Size(145, 60);
			this.btnUang50Ribu.TabIndex = 159;
			this.btnUang50Ribu.Tag = "50000";
			this.btnUang50Ribu.Text = " Rp 50.000";
			this.btnUang50Ribu.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnUang50Ribu.UseVisualStyleBackColor = false;
			this.btnUang50Ribu.Click += new EventHandler(this.btnUang1Ribu_Click);
			this.btnUang5Ribu.BackColor = Color.FromArgb(39, 51, 63);
			this.btnUang5Ribu.FlatAppearance.BorderSize = 0;
			this.btnUang5Ribu.FlatAppearance.MouseOverBackColor = Color.FromArgb(246, 132, 85);
			this.btnUang5Ribu.FlatStyle = FlatStyle.Flat;
			this.btnUang5Ribu.Font = new Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnUang5Ribu.ForeColor = Color.Silver;
			this.btnUang5Ribu.Image = Resources.banknotes_201;
			this.btnUang5Ribu.Location = new Point(21, 107);
			this.btnUang5Ribu.Name = "btnUang5Ribu";
			this.btnUang5Ribu.Size = new Size(145, 60);
			this.btnUang5Ribu.TabIndex = 157;
			this.btnUang5Ribu.Tag = "5000";
			this.btnUang5Ribu.Text = " Rp 5.000";
			this.btnUang5Ribu.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnUang5Ribu.UseVisualStyleBackColor = false;
			this.btnUang5Ribu.Click += new EventHandler(this.btnUang1Ribu_Click);
			this.btnUang20Ribu.BackColor = Color.FromArgb(39, 51, 63);
			this.btnUang20Ribu.FlatAppearance.BorderSize = 0;
			this.btnUang20Ribu.FlatAppearance.MouseOverBackColor = Color.FromArgb(246, 132, 85);
			this.btnUang20Ribu.FlatStyle = FlatStyle.Flat;
			this.btnUang20Ribu.Font = new Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnUang20Ribu.ForeColor = Color.Silver;
			this.btnUang20Ribu.Image = Resources.banknotes_201;
			this.btnUang20Ribu.Location = new Point(172, 107);
			this.btnUang20Ribu.Name = "btnUang20Ribu";
			this.btnUang20Ribu.Size = new Size(145, 60);
			this.btnUang20Ribu.TabIndex = 158;
			this.btnUang20Ribu.Tag = "20000";
			this.btnUang20Ribu.Text = " Rp 20.000";
			this.btnUang20Ribu.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnUang20Ribu.UseVisualStyleBackColor = false;
			this.btnUang20Ribu.Click += new EventHandler(this.btnUang1Ribu_Click);
			this.dungeonLabel16.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.dungeonLabel16.AutoEllipsis = true;
			this.dungeonLabel16.BackColor = Color.Transparent;
			this.dungeonLabel16.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.dungeonLabel16.ForeColor = Color.FromArgb(76, 76, 76);
			this.dungeonLabel16.Location = new Point(33, 7);
			this.dungeonLabel16.Name = "dungeonLabel16";
			this.dungeonLabel16.Size = new Size(1097, 18);
			this.dungeonLabel16.TabIndex = 39;
			this.dungeonLabel16.Text = "PEMBAYARAN";
			this.dungeonLabel16.TextAlign = ContentAlignment.MiddleCenter;
			this.btnClose.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnClose.BackColor = Color.FromArgb(192, 196, 204);
			this.btnClose.Cursor = Cursors.Hand;
			this.btnClose.Image = Resources.close_window_20;
			this.btnClose.Location = new Point(1136, 4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(20, 20);
			this.btnClose.SizeMode = PictureBoxSizeMode.AutoSize;
			this.btnClose.TabIndex = 46;
			this.btnClose.TabStop = false;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			this.hopePictureBox1.BackColor = Color.FromArgb(192, 196, 204);
			this.hopePictureBox1.Image = Resources.folder_bills_20;
			this.hopePictureBox1.Location = new Point(7, 6);
			this.hopePictureBox1.Name = "hopePictureBox1";
			this.hopePictureBox1.Size = new Size(20, 20);
			this.hopePictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			this.hopePictureBox1.TabIndex = 38;
			this.hopePictureBox1.TabStop = false;
			this.printDocument1.PrintPage += new PrintPageEventHandler(this.PrintPage);
			this.dungeonLabel2.AutoSize = true;
			this.dungeonLabel2.BackColor = Color.Transparent;
			this.dungeonLabel2.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.dungeonLabel2.ForeColor = Color.Silver;
			this.dungeonLabel2.Location = new Point(152, 92);
			this.dungeonLabel2.Name = "dungeonLabel2";
			this.dungeonLabel2.Size = new Size(13, 18);
			this.dungeonLabel2.TabIndex = 106;
			this.dungeonLabel2.Text = ":";
			this.dungeonLabel4.AutoSize = true;
			this.dungeonLabel4.BackColor = Color.Transparent;
			this.dungeonLabel4.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.dungeonLabel4.ForeColor = Color.Silver;
			this.dungeonLabel4.Location = new Point(15, 92);
			this.dungeonLabel4.Name = "dungeonLabel4";
			this.dungeonLabel4.Size = new Size(69, 18);
			this.dungeonLabel4.TabIndex = 105;
			this.dungeonLabel4.Text = "KAS/BANK";
			this.cboJenisKas.BackColor = Color.FromArgb(246, 246, 246);
			this.cboJenisKas.ColorA = Color.FromArgb(246, 132, 85);
			this.cboJenisKas.ColorB = Color.FromArgb(231, 108, 57);
			this.cboJenisKas.ColorC = Color.FromArgb(242, 241, 240);
			this.cboJenisKas.ColorD = Color.FromArgb(253, 252, 252);
			this.cboJenisKas.ColorE = Color.FromArgb(239, 237, 236);
			this.cboJenisKas.ColorF = Color.FromArgb(180, 180, 180);
			this.cboJenisKas.ColorG = Color.FromArgb(119, 119, 118);
			this.cboJenisKas.ColorH = Color.FromArgb(224, 222, 220);
			this.cboJenisKas.ColorI = Color.FromArgb(250, 249, 249);
			this.cboJenisKas.Cursor = Cursors.Hand;
			this.cboJenisKas.DrawMode = DrawMode.OwnerDrawFixed;
			this.cboJenisKas.DropDownHeight = 100;
			this.cboJenisKas.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboJenisKas.Font = new Font("Trebuchet MS", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.cboJenisKas.ForeColor = Color.FromArgb(76, 76, 97);
			this.cboJenisKas.FormattingEnabled = true;
			this.cboJenisKas.HoverSelectionColor = Color.Empty;
			this.cboJenisKas.IntegralHeight = false;
			this.cboJenisKas.ItemHeight = 20;
			this.cboJenisKas.Items.AddRange(new object[]
			{
				"LUNAS",
				"BAYAR NANTI"
			});
			this.cboJenisKas.Location = new Point(170, 88);
			this.cboJenisKas.Name = "cboJenisKas";
			this.cboJenisKas.Size = new Size(217, 26);
			this.cboJenisKas.StartIndex = 0;
			this.cboJenisKas.TabIndex = 104;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(1163, 543);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.dungeonLabel16);
			base.Controls.Add(this.hopePictureBox1);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = FormBorderStyle.None;
			base.KeyPreview = true;
			base.Name = "frmBayar";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "frmBayar";
			base.KeyDown += new KeyEventHandler(this.frmBayar_KeyDown);
			this.panel1.ResumeLayout(false);
			this.foreverGroupBox5.ResumeLayout(false);
			this.foreverGroupBox4.ResumeLayout(false);
			this.foreverGroupBox3.ResumeLayout(false);
			this.foreverGroupBox3.PerformLayout();
			this.foreverGroupBox2.ResumeLayout(false);
			this.foreverGroupBox1.ResumeLayout(false);
			((ISupportInitialize)this.btnClose).EndInit();
			((ISupportInitialize)this.hopePictureBox1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}


		/// <summary>
		/// Static, so one font object is shared by every instance and is never disposed with a
		/// form. Courier New is fixed-width, which keeps the 48-character columns aligned.
		/// </summary>
		private static Font FontFooter = new Font("Courier New", 9f, FontStyle.Bold);

		/// <summary>
		/// The caller's grid, read by the preview, the page drawing and ItemJual. This form does
		/// not change its rows.
		/// </summary>
		private PoisonDataGridView _Data;

		/// <summary>
		/// Target amount for change, shortfall and the pay-later cap. It is set once when the form
		/// is built.
		/// </summary>
		private double _TotalOrder = 0.0;

		/// <summary>
		/// Empty by default, and an empty value blocks every save with a warning.
		/// </summary>
		private string _KodePelanggan = string.Empty;

		private double _Subtotal = 0.0;

		private double _PotonganRp = 0.0;

		private double _PotonganPersen = 0.0;

		private double _PajakRp = 0.0;

		private double _PajakPersen = 0.0;

		private double _ServiceRp = 0.0;

		private double _ServicePersen = 0.0;

		private string _Keterangan = string.Empty;

		private string _AtasNama = string.Empty;

		/// <summary>
		/// May hold the placeholder Pilih Meja, which is removed before saving.
		/// </summary>
		private string _KetMeja = string.Empty;

		/// <summary>
		/// Order kind: 1 is dine-in, 2 reservation, 3 delivery. The default 1 applies when no
		/// caller sets it.
		/// </summary>
		private int _StatusJenisOrder = 1;

		/// <summary>
		/// Starts at 2, the value the index handler gives LUNAS, and changes only when that handler
		/// runs.
		/// </summary>
		private int _StatusJenisBayar = 2;

		/// <summary>
		/// Public field read by StatusPPn and set from the settings when the form is built.
		/// </summary>
		public EnumJenisPajak JenisPajak;

		/// <summary>
		/// Order number linked to a paid sale. Pay-later saves do not set it and use the number the
		/// order save returns.
		/// </summary>
		private string _NomorOrder = string.Empty;

		/// <summary>
		/// Defaults to an empty list, so ItemNomorOrder works without the factory's list.
		/// </summary>
		private IList<string> _nomorOrders = new List<string>();

		/// <summary>
		/// Never assigned in InitializeComponent, so it stays null and Dispose skips it.
		/// </summary>
		private IContainer components = null;

		private DezLib.Controls.Panel panel1;

		private HopePictureBox hopePictureBox1;

		private DungeonLabel lblTotal;

		private DungeonLabel dungeonLabel16;

		private DungeonLabel dungeonLabel12;

		private DungeonLabel lblKembali;

		private DungeonLabel dungeonLabel15;

		private DungeonTextBox txtKartuDebit;

		private DungeonLabel dungeonLabel13;

		private DungeonTextBox txtKodeKartuDebit;

		private HopePictureBox btnClose;

		private DungeonLabel dungeonLabel11;

		private DungeonLabel lblTunai;

		private DungeonComboBox cboKasKartuDebit;

		private DungeonLabel dungeonLabel7;

		private DungeonLabel dungeonLabel8;

		private DungeonLabel dungeonLabel14;

		private DungeonLabel dungeonLabel17;

		private DungeonComboBox cboJenisPembayaran;

		private DungeonLabel dungeonLabel1;

		private DungeonLabel dungeonLabel3;

		private DateTimePicker dtpJam;

		private DateTimePicker dtpTanggal;

		private Button btnBayar;

		private Button btnBatal;

		private Button btnUang100Ribu;

		private Button btnUang50Ribu;

		private Button btnUang20Ribu;

		private Button btnUang5Ribu;

		private Button btnUangPas;

		private ForeverGroupBox foreverGroupBox1;

		private ForeverGroupBox foreverGroupBox2;

		private ForeverGroupBox foreverGroupBox3;

		private ForeverGroupBox foreverGroupBox4;

		/// <summary>
		/// Cash box holding the tendered cash or the down payment. Its text is parsed in every
		/// handler and save, so it must stay parsable.
		/// </summary>
		private AxataTextBoxSeparator txtTunai;

		/// <summary>
		/// Change box with input disabled. Paid saves read their change amount from it.
		/// </summary>
		private AxataTextBoxSeparator txtKembali;

		private ForeverGroupBox foreverGroupBox5;

		private PrintPreviewControl printPreviewControl1;

		private PrintDocument printDocument1;

		private DungeonLabel dungeonLabel2;

		private DungeonLabel dungeonLabel4;

		/// <summary>
		/// Cash account names loaded by the constructors. The saves turn the selected name into a
		/// code.
		/// </summary>
		private DungeonComboBox cboJenisKas;
	}
}
