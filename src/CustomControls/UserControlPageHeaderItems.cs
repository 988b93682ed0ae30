/*
 * Edits five heading and detail pairs plus a show-logo flag, and moves them between the on-screen
 * fields, a document's settings and the global settings. LoadDetails builds two parallel lists
 * from the document's print-border settings: one of headings and one of their texts. It then fills
 * every header combo with the headings, so it should run before the user picks anything. Picking a
 * heading in a combo copies the paired text into that slot's details box, where the user can edit
 * it. GetDetailsFromDocSettings and SetDetailsToDocSettings read and write the document's values,
 * and the two buttons do the same against the global settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BLASTPlanSystem.CustomControls
{
    public partial class UserControlPageHeaderItems : UserControl
    {
        /// <summary>
        /// These are the headings offered in the combos. Entry i pairs with mDetailsList[i], and
        /// the combo handlers depend on that pairing, so both lists must keep the same length and
        /// order. Replacing this list through the setter does not refresh combo items that
        /// LoadDetails has already filled.
        /// </summary>
        List<string> mHeadersList = new List<string>();
        public List<string> HeadersList
        {
            get
            {
                return mHeadersList;
            }
            set
            {
                mHeadersList = value;
            }
        }

        /// <summary>
        /// These are the texts for each heading, in the same order as mHeadersList. The combo
        /// handlers read from this list using the combo's selected index.
        /// </summary>
        List<string> mDetailsList = new List<string>();
        public List<string> DetailsList
        {
            get
            {
                return mDetailsList;
            }
            set
            {
                mDetailsList = value;
            }
        }

        public UserControlPageHeaderItems()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds both lists from scratch and refills the combos, so calling it again does not
        /// duplicate entries. The company name is always entry 0. Each numbered heading follows
        /// only if its trimmed heading is non-empty and its show flag is set. For example, if only
        /// headings 2 and 5 pass, the lists become [Company Name, heading 2, heading 5], and
        /// picking index 2 in a combo puts text 5 in its details box.
        /// </summary>
        public void LoadDetails(Globals.bpDocumentSettings docSettings)
        {
            mHeadersList.Clear();
            mDetailsList.Clear();

            //Add company name first
            mHeadersList.Add("Company Name");
            mDetailsList.Add(docSettings.PrintBorderCompanyName);

            //Next add all the others
            if (docSettings.PrintBorderHeading1.Trim() != string.Empty && docSettings.PrintBorderHeadingShow1)
            {
                // The heading and its text are added together so that indexes in the two lists
                // stay aligned.
                mHeadersList.Add(docSettings.PrintBorderHeading1.Trim());
                mDetailsList.Add(docSettings.PrintBorderText1.Trim());
            }
            if (docSettings.PrintBorderHeading2.Trim() != string.Empty && docSettings.PrintBorderHeadingShow2)
            {
                mHeadersList.Add(docSettings.PrintBorderHeading2.Trim());
                mDetailsList.Add(docSettings.PrintBorderText2.Trim());
            }
            if (docSettings.PrintBorderHeading3.Trim() != string.Empty && docSettings.PrintBorderHeadingShow3)
            {
                mHeadersList.Add(docSettings.PrintBorderHeading3.Trim());
                mDetailsList.Add(docSettings.PrintBorderText3.Trim());
            }
            if (docSettings.PrintBorderHeading4.Trim() != string.Empty && docSettings.PrintBorderHeadingShow4)
            {
                mHeadersList.Add(docSettings.PrintBorderHeading4.Trim());
                mDetailsList.Add(docSettings.PrintBorderText4.Trim());
            }
            if (docSettings.PrintBorderHeading5.Trim() != string.Empty && docSettings.PrintBorderHeadingShow5)
            {
                mHeadersList.Add(docSettings.PrintBorderHeading5.Trim());
                mDetailsList.Add(docSettings.PrintBorderText5.Trim());
            }
            if (docSettings.PrintBorderHeading6.Trim() != string.Empty && docSettings.PrintBorderHeadingShow6)
            {
                mHeadersList.Add(docSettings.PrintBorderHeading6.Trim());
                mDetailsList.Add(docSettings.PrintBorderText6.Trim());
            }
            if (docSettings.PrintBorderHeading7.Trim() != string.Empty && docSettings.PrintBorderHeadingShow7)
            {
                mHeadersList.Add(docSettings.PrintBorderHeading7.Trim());
                mDetailsList.Add(docSettings.PrintBorderText7.Trim());
            }
            if (docSettings.PrintBorderHeading9.Trim() != string.Empty && docSettings.PrintBorderHeadingShow9)
            {
                mHeadersList.Add(docSettings.PrintBorderHeading9.Trim());
                mDetailsList.Add(docSettings.PrintBorderText9.Trim());
            }
            if (docSettings.PrintBorderHeading10.Trim() != string.Empty && docSettings.PrintBorderHeadingShow10)
            {
                mHeadersList.Add(docSettings.PrintBorderHeading10.Trim());
                mDetailsList.Add(docSettings.PrintBorderText10.Trim());
            }
            if (docSettings.PrintBorderHeading11.Trim() != string.Empty && docSettings.PrintBorderHeadingShow11)
            {
                mHeadersList.Add(docSettings.PrintBorderHeading11.Trim());
                mDetailsList.Add(docSettings.PrintBorderText11.Trim());
            }

           // The combos are cleared before refilling so that repeated loads do not stack duplicate
           // headings.
           comboBoxHeader1.Items.Clear();
           comboBoxHeader2.Items.Clear();
           comboBoxHeader3.Items.Clear();
           comboBoxHeader4.Items.Clear();
           comboBoxHeader5.Items.Clear();

            // Every combo gets the same full heading list, so the same heading can be chosen in
            // more than one slot.
            comboBoxHeader1.Items.AddRange(mHeadersList.ToArray());
            comboBoxHeader2.Items.AddRange(mHeadersList.ToArray());
            comboBoxHeader3.Items.AddRange(mHeadersList.ToArray());
            comboBoxHeader4.Items.AddRange(mHeadersList.ToArray());
            comboBoxHeader5.Items.AddRange(mHeadersList.ToArray());
        }

        /// <summary>
        /// Saves the current on-screen values as the global settings. The combo Text is read rather
        /// than the selected item, so whatever the combo shows is saved, whether or not it matches
        /// a loaded heading.
        /// </summary>
        private void buttonSetAsGlobal_Click(object sender, EventArgs e)
        {
            Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderCompanyLogoShow = checkBoxShowLogo.Checked;
            Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderHeader1 = comboBoxHeader1.Text;
            Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderHeader2 = comboBoxHeader2.Text;
            Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderHeader3 = comboBoxHeader3.Text;
            Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderHeader4 = comboBoxHeader4.Text;
            Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderHeader5 = comboBoxHeader5.Text;

            Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderDetail1 = textBoxDetails1.Text;
            Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderDetail2 = textBoxDetails2.Text;
            Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderDetail3 = textBoxDetails3.Text;
            Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderDetail4 = textBoxDetails4.Text;
            Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderDetail5 = textBoxDetails5.Text;
        }

        /// <summary>
        /// Headers must be set before details. Setting a combo's Text to a loaded heading selects
        /// that item and fires SelectedIndexChanged, which overwrites the details box from
        /// mDetailsList; assigning the details afterwards puts the saved texts back.
        /// </summary>
        private void buttonLoadFromGlobal_Click(object sender, EventArgs e)
        {
            checkBoxShowLogo.Checked = Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderCompanyLogoShow;
            comboBoxHeader1.Text = Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderHeader1;
            comboBoxHeader2.Text = Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderHeader2;
            comboBoxHeader3.Text = Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderHeader3;
            comboBoxHeader4.Text = Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderHeader4;
            comboBoxHeader5.Text = Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderHeader5;

            textBoxDetails1.Text = Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderDetail1;
            textBoxDetails2.Text = Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderDetail2;
            textBoxDetails3.Text = Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderDetail3;
            textBoxDetails4.Text = Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderDetail4;
            textBoxDetails5.Text = Globals.GlobalSettingsManager.GlobalSettings.ReportHeaderDetail5;
        }

        /// <summary>
        /// Follows the same headers-before-details order as buttonLoadFromGlobal_Click, and also
        /// shows the document's border logo in the preview box.
        /// </summary>
        public void GetDetailsFromDocSettings(Globals.bpDocumentSettings docSettings)
        {
            checkBoxShowLogo.Checked = docSettings.ReportHeaderCompanyLogoShow;
            comboBoxHeader1.Text = docSettings.ReportHeaderHeader1;
            comboBoxHeader2.Text = docSettings.ReportHeaderHeader2;
            comboBoxHeader3.Text = docSettings.ReportHeaderHeader3;
            comboBoxHeader4.Text = docSettings.ReportHeaderHeader4;
            comboBoxHeader5.Text = docSettings.ReportHeaderHeader5;

            textBoxDetails1.Text = docSettings.ReportHeaderDetail1;
            textBoxDetails2.Text = docSettings.ReportHeaderDetail2;
            textBoxDetails3.Text = docSettings.ReportHeaderDetail3;
            textBoxDetails4.Text = docSettings.ReportHeaderDetail4;
            textBoxDetails5.Text = docSettings.ReportHeaderDetail5;

            // Stays null unless the document holds an image labelled BORDER_LOGO_IMAGE; only the
            // first such image is used.
            VectorDraw.Professional.vdPrimaries.vdImageDef LogoImgDef = null;
            //Show the active logo on page
            foreach (VectorDraw.Professional.vdPrimaries.vdImageDef ImgDefTemp in
                   docSettings.Document.Images)
            {
                //Find the border logo image
                if (ImgDefTemp.Label == "BORDER_LOGO_IMAGE")
                {
                    LogoImgDef = ImgDefTemp;
                    break;
                }
            }
            // If there is no logo image, or the image def holds no image, the preview is cleared
            // so that an earlier logo does not stay visible.
            if (LogoImgDef != null && LogoImgDef.Image != null)
            {
                pictureBoxLogo.Image = LogoImgDef.Image.GetBitmap();
            }
            else
            {
                pictureBoxLogo.Image = null;
            }
        }

        /// <summary>
        /// Writes the fields back into the document settings, as the inverse of
        /// GetDetailsFromDocSettings. The logo preview is for display only and is not written back.
        /// </summary>
        public void SetDetailsToDocSettings(Globals.bpDocumentSettings docSettings)
        {
            docSettings.ReportHeaderCompanyLogoShow = checkBoxShowLogo.Checked;
            docSettings.ReportHeaderHeader1 = comboBoxHeader1.Text;
            docSettings.ReportHeaderHeader2 = comboBoxHeader2.Text;
            docSettings.ReportHeaderHeader3 = comboBoxHeader3.Text;
            docSettings.ReportHeaderHeader4 = comboBoxHeader4.Text;
            docSettings.ReportHeaderHeader5 = comboBoxHeader5.Text;

            docSettings.ReportHeaderDetail1 = textBoxDetails1.Text;
            docSettings.ReportHeaderDetail2 = textBoxDetails2.Text;
            docSettings.ReportHeaderDetail3 = textBoxDetails3.Text;
            docSettings.ReportHeaderDetail4 = textBoxDetails4.Text;
            docSettings.ReportHeaderDetail5 = textBoxDetails5.Text;
        }

        /// <summary>
        /// Fills the first details box with the text paired with the chosen heading.
        /// </summary>
        private void comboBoxHeader1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. The upper bound guards against a
            // details list shorter than the combo's items, for example after DetailsList has been
            // replaced.
            if (comboBoxHeader1.SelectedIndex >= 0 && comboBoxHeader1.SelectedIndex < mDetailsList.Count)
                textBoxDetails1.Text = mDetailsList[comboBoxHeader1.SelectedIndex];
        }

        /// <summary>
        /// Slots 2 to 5 repeat the same lookup, and each writes only to its own details box.
        /// </summary>
        private void comboBoxHeader2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxHeader2.SelectedIndex >= 0 && comboBoxHeader2.SelectedIndex < mDetailsList.Count)
                textBoxDetails2.Text = mDetailsList[comboBoxHeader2.SelectedIndex];
        }

        private void comboBoxHeader3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxHeader3.SelectedIndex >= 0 && comboBoxHeader3.SelectedIndex < mDetailsList.Count)
                textBoxDetails3.Text = mDetailsList[comboBoxHeader3.SelectedIndex];
        }

        private void comboBoxHeader4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxHeader4.SelectedIndex >= 0 && comboBoxHeader4.SelectedIndex < mDetailsList.Count)
                textBoxDetails4.Text = mDetailsList[comboBoxHeader4.SelectedIndex];
        }

        private void comboBoxHeader5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Typing a heading that is not in the list leaves the index at -1, so the fifth
            // details box keeps its current text.
            if (comboBoxHeader5.SelectedIndex >= 0 && comboBoxHeader5.SelectedIndex < mDetailsList.Count)
                textBoxDetails5.Text = mDetailsList[comboBoxHeader5.SelectedIndex];
        }
    }
}
