/*
 * Side panel for a charge standard editor where users choose a deck type and a primer product,
 * then drag decks or primers onto the editor. A drag starts on mouse move with the left button
 * down and carries an eChargeDragType value, which the drop target must accept with a matching
 * effect. The primer product is held as three ids plus a valid flag. Setting any of them through
 * its property refreshes the label, and the primer drag is refused with a message until the flag
 * is true. The PF button only raises PowderFactorViewRequest for the host.
 */
using System;
using System.Windows.Forms;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Forms;


namespace BLASTPlanSystem.CustomControls
{
	public partial class UserControlChargeStandardEditNonElectricSelectPanel : UserControl
	{
		public event EventHandler PowderFactorViewRequest;
		private DSChargeStandard mChargeStandardDataSet = null;
		private bool mProductValid = false;
		private string mProductRangeId = "";
		private string mProductTypeId = "";
		private string mProductId = "";


		public UserControlChargeStandardEditNonElectricSelectPanel()
		{
			InitializeComponent();
			comboBoxDeck.Items.Clear();
			// Combo items follow the enum's declaration order, so DeckTypeSelected can cast the
			// selected index straight back to eDeckType. This holds only while the enum's values
			// run 0, 1, 2 and so on in that order.
			string[] typs = Enum.GetNames(typeof(ChargeStandardGlobals.eDeckType));
			for (int i = 0; i < typs.Length; i++)
			{
				comboBoxDeck.Items.Add(typs[i]);
			}
			comboBoxDeck.SelectedIndex = 0;
		}

		private void UserControlChargeStandardEditNonElectricSelectPanel_Load(object sender, EventArgs e)
		{
			SetPrimerProductName();
		}

		private void panelDeckDrag_MouseMove(object sender, MouseEventArgs e)
		{
			if (MouseButtons == MouseButtons.Left)
			{
				DoDragDrop(UserControlChargeStandardEdit.eChargeDragType.Deck, DragDropEffects.Copy);
			}
		}

		private void panelTimingZoneDrag_MouseMove(object sender, MouseEventArgs e)
		{
			if (MouseButtons == MouseButtons.Left)
			{
				DoDragDrop(UserControlChargeStandardEdit.eChargeDragType.TimingZone, DragDropEffects.Link);
			}
		}

		private void panelPrimerDrag_MouseMove(object sender, MouseEventArgs e)
		{
			if (MouseButtons == MouseButtons.Left)
			{
				if (!mProductValid)
				{
					MessageBox.Show(BLASTPlanSystem.Properties.Resources.UCCSESElectPrimerProductFirstMsg);
				}
				else
				{
					DoDragDrop(UserControlChargeStandardEdit.eChargeDragType.Primer, DragDropEffects.Copy);
				}
			}
		}

		public Datasets.DSChargeStandard ChargeStandardDataSet
		{
			set
			{
				mChargeStandardDataSet = value;
			}
			get
			{
				return mChargeStandardDataSet;
			}
		}

		public ChargeStandardGlobals.eDeckType DeckTypeSelected
		{
			get
			{
				return (ChargeStandardGlobals.eDeckType)comboBoxDeck.SelectedIndex;
			}
		}


		public bool ProductValid
		{
			get
			{
				return mProductValid;
			}
			set
			{
				mProductValid = value;
				SetPrimerProductName();
			}
		}

		public string ProductRangeId
		{
			get
			{
				return mProductRangeId;
			}
			set
			{
				mProductRangeId = value;
				SetPrimerProductName();
			}
		}

		public string ProductTypeId
		{
			get
			{
				return mProductTypeId;
			}
			set
			{
				mProductTypeId = value;
				SetPrimerProductName();
			}
		}

		public string ProductId
		{
			get
			{
				return mProductId;
			}
			set
			{
				mProductId = value;
				SetPrimerProductName();
			}
		}

		/// <summary>
		/// Joins range, type and product id with spaces, for example "R1 T1 P1"; the ids are shown
		/// only while the valid flag is set.
		/// </summary>
		private void SetPrimerProductName()
		{
			if (mProductValid)
			{
				labelPrimerProduct.Text = mProductRangeId + " " + mProductTypeId + " " + mProductId;
			}
			else
			{
				labelPrimerProduct.Text = "NOT SET";
			}
		}

		private void buttonSelectProduct_Click(object sender, EventArgs e)
		{
			// The current ids seed the selector. The ids and the valid flag change only on OK, and
			// the label is refreshed either way.
			using (formProductSelect frm = new formProductSelect(true, mProductRangeId, mProductTypeId, mProductId, null, true))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					mProductValid = frm.IsProductValid;
					mProductRangeId = frm.ProductRangeId;
					mProductTypeId = frm.ProductTypeId;
					mProductId = frm.ProductId;
				}
			}
			SetPrimerProductName();
		}

		private void buttonPFCalc_Click(object sender, EventArgs e)
		{
			// Nothing happens when no handler is attached.
			if (PowderFactorViewRequest != null)
			{
				PowderFactorViewRequest(this, new EventArgs());
			}
		}



	}
}
