/*
 * Edits the border text, visibility flags, company name and logo that the active document prints
 * with, using Globals.ActiveDocumentSettings.DocumentSettings as the store. On load the document's
 * values are copied into the controls. OK copies them back, Set As Global Default writes them to
 * Globals.GlobalSettingsManager and saves it, Reset pulls the global values in, and Save/Load
 * exchange them with a TitleBlockItems file. The logo is a vdImageDef in the document's Images
 * collection labelled "BORDER_LOGO_IMAGE". Picking or resetting an image adds a second labelled
 * entry, held in mNewImageDef, which OK keeps and every other close removes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.Printing;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// Only the logo reaches the document before OK, because its entry must exist for the preview.
    /// All other values live only in the controls until a handler copies them out. The three image
    /// fields below carry the logo state between handlers.
    /// </summary>
    public class formPrintBorderItemsEdit : Form
    {
        #region controls
        /// <summary>
        /// Every edit control lives in this group box. InitializeComponent adds them before
        /// applying positions and texts from the form's resources.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxBorderDetails;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Each numbered heading box pairs with a text box and a show check box of the same number.
        /// The handlers copy slots 1 to 7 and 9 to 11, plus the company name and the logo flag, as
        /// one set. A new field must therefore be added to each copy block: load, reset, set
        /// global, OK, save and load from file.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxHeading2;
        private System.Windows.Forms.TextBox textBoxText1;
        private System.Windows.Forms.TextBox textBoxHeading1;
        private System.Windows.Forms.Button buttonSelectImage;
        /// <summary>
        /// Used only by buttonSelectImage_Click. Its FileName is the chosen logo path.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialogImages;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Button buttonClearLogo;
        private System.Windows.Forms.CheckBox checkBoxHeadingShow1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox checkBoxCompanyLogoShow;
        private System.Windows.Forms.CheckBox checkBoxHeadingShow2;
        private System.Windows.Forms.TextBox textBoxText4;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox checkBoxHeadingShow4;
        private System.Windows.Forms.CheckBox checkBoxHeadingShow3;
        private System.Windows.Forms.TextBox textBoxHeading4;
        private System.Windows.Forms.TextBox textBoxText3;
        private System.Windows.Forms.TextBox textBoxHeading3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBoxText2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox checkBoxHeadingShow11;
        private System.Windows.Forms.TextBox textBoxText11;
        private System.Windows.Forms.TextBox textBoxHeading11;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textBoxText10;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.CheckBox checkBoxHeadingShow10;
        private System.Windows.Forms.CheckBox checkBoxHeadingShow9;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox textBoxHeading10;
        private System.Windows.Forms.TextBox textBoxText9;
        private System.Windows.Forms.TextBox textBoxHeading9;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.CheckBox checkBoxHeadingShow7;
        private System.Windows.Forms.TextBox textBoxText7;
        private System.Windows.Forms.TextBox textBoxHeading7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxText6;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox checkBoxHeadingShow6;
        private System.Windows.Forms.CheckBox checkBoxHeadingShow5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxHeading6;
        private System.Windows.Forms.TextBox textBoxText5;
        private System.Windows.Forms.TextBox textBoxHeading5;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxCompanyName;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button buttonResetToGlobalDefault;
        private System.Windows.Forms.Button buttonSetAsGlobalDefault;
        /// <summary>
        /// Its DialogResult is set to OK in InitializeComponent. When the form is shown with
        /// ShowDialog, it closes after buttonOK_Click returns, and
        /// formPrintBorderItemsEdit_FormClosed reads that result to keep the pending logo entry.
        /// </summary>
        private System.Windows.Forms.Button buttonOK;
        /// <summary>
        /// Carries DialogResult Cancel and has no click handler. FormClosed treats it like any
        /// non-OK close and discards the pending logo entry.
        /// </summary>
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSaveToFile;
        private System.Windows.Forms.Button buttonLoadFromFile;
        /// <summary>
        /// Both border-item dialogs default to "TitleBlock.btb" with extension btb, as set in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialogBorderItems;
        private System.Windows.Forms.SaveFileDialog saveFileDialogBorderItems;
        #endregion
        #region variables for images
        /// <summary>
        /// The labelled logo entry found in the document at load, or null if there was none.
        /// buttonClearLogo_Click sets it to null without touching the document. buttonOK_Click
        /// reads null as a request to remove the document's existing logo.
        /// </summary>
        private vdImageDef mLogoImageDef = null;
        /// <summary>
        /// The logo entry this dialog added to the document's Images during the current showing.
        /// Later picks reuse it, so at most one exists. Clear removes it, OK keeps it as the new
        /// logo, and FormClosed removes it on any other result.
        /// </summary>
        private vdImageDef mNewImageDef = null;
        /// <summary>
        /// The path last chosen through the image dialog. Only buttonSelectImage_Click sets it to a
        /// path, and buttonClearLogo_Click empties it. buttonSetAsGlobalDefault_Click copies it to
        /// the global logo file name only while a pending entry exists and the file is still on
        /// disk.
        /// </summary>
        private string mNewImageDefFileName = string.Empty;
        #endregion
        /// <summary>
        /// Designer container released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Constructor
        /// <summary>
        /// Only builds the controls. They hold designer defaults until the Load handler fills them
        /// when the form is shown.
        /// </summary>
        public formPrintBorderItemsEdit()
        {
            InitializeComponent();
        }
        #endregion
        #region form event handlers
        /// <summary>
        /// Wired to the form's Load event in InitializeComponent. It copies every value from the
        /// active document's settings into the controls, then finds the document's current logo
        /// entry for the preview.
        /// </summary>
        private void formPrintDrawing_Load(object sender, EventArgs e)
        {
            #region set up form
            // Values are read fresh from the document settings on each load. Text left in the
            // controls by an earlier cancelled showing of the same instance is therefore
            // overwritten.
            textBoxHeading1.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading1;
            textBoxHeading2.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading2;
            textBoxHeading3.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading3;
            textBoxHeading4.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading4;
            textBoxHeading5.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading5;
            textBoxHeading6.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading6;
            textBoxHeading7.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading7;
            textBoxHeading9.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading9;
            textBoxHeading10.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading10;
            textBoxHeading11.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading11;

            checkBoxHeadingShow1.Checked = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow1;
            checkBoxHeadingShow2.Checked = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow2;
            checkBoxHeadingShow3.Checked = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow3;
            checkBoxHeadingShow4.Checked = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow4;
            checkBoxHeadingShow5.Checked = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow5;
            checkBoxHeadingShow6.Checked = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow6;
            checkBoxHeadingShow7.Checked = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow7;
            checkBoxHeadingShow9.Checked = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow9;
            checkBoxHeadingShow10.Checked = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow10;
            checkBoxHeadingShow11.Checked = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow11;
            checkBoxCompanyLogoShow.Checked = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderCompanyLogoShow;

            textBoxText1.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText1;
            textBoxText2.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText2;
            textBoxText3.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText3;
            textBoxText4.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText4;
            textBoxText5.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText5;
            textBoxText6.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText6;
            textBoxText7.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText7;
            textBoxText9.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText9;
            textBoxText10.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText10;
            textBoxText11.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText11;
            textBoxCompanyName.Text = Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderCompanyName;

            // Both image fields are cleared first, so an entry kept by an earlier OK on the same
            // instance is not treated as pending again.
            mLogoImageDef = null;
            mNewImageDef = null;
            // Only the first image labelled "BORDER_LOGO_IMAGE" is taken. buttonOK_Click uses the
            // same first-match rule, so both agree on which entry is the document's logo. The
            // label comparison is exact and case-sensitive.
            foreach (vdImageDef imdef in Globals.ActiveDocumentSettings.DocumentSettings.Document.Images)
            {
                if (imdef.Label == "BORDER_LOGO_IMAGE")
                {
                    mLogoImageDef = imdef;
                    break;
                }
            }
            if (mLogoImageDef != null)
            {
                // The preview is filled only when a logo entry exists. Otherwise the picture box
                // stays as InitializeComponent built it.
                pictureBoxLogo.Image = mLogoImageDef.Image.GetBitmapImage(true);
            }
            #endregion
        }

        /// <summary>
        /// Loads the chosen file into the document at once so the preview can show it. The first
        /// pick adds a new labelled entry to Images. Later picks in the same showing replace the
        /// image inside that entry instead of adding another. The document's original logo entry
        /// stays in place until OK decides its fate.
        /// </summary>
        private void buttonSelectImage_Click(object sender, EventArgs e)
        {
            // Cancelling the file dialog changes nothing.
            if (openFileDialogImages.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (mNewImageDef != null)
                    {
                        // Replacing the image inside the pending entry keeps its label, so there
                        // is still only one pending labelled entry to clean up on close.
                        mNewImageDef.Image.SelectImage(openFileDialogImages.FileName);
                        mNewImageDef.Name = openFileDialogImages.FileName;
                    }
                    else
                    {
                        // The label is set right after Add. This lets buttonOK_Click and the next
                        // load find the entry by label rather than by reference.
                        mNewImageDef = Globals.ActiveDocumentSettings.DocumentSettings.Document.Images.Add(openFileDialogImages.FileName);
                        mNewImageDef.Label = "BORDER_LOGO_IMAGE";
                    }
                    // The path and preview are updated only after the load succeeds. A pick that
                    // throws leaves the earlier path and preview in place.
                    mNewImageDefFileName = openFileDialogImages.FileName;
                    pictureBoxLogo.Image = mNewImageDef.Image.GetBitmapImage(true);
                }
                catch
                {
                    // Any exception from adding or replacing the image ends here with a resource
                    // message, and the dialog stays open.
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.PrintBorderItemsImageFileError);
                }
            }
        }

        /// <summary>
        /// Removes the pending entry from the document, forgets the original entry and blanks the
        /// preview. The original entry is not removed here. With mLogoImageDef null, buttonOK_Click
        /// deletes it along with the image figures using it, while Cancel leaves it in place. The
        /// Reset handler also calls this when no global logo file is usable.
        /// </summary>
        private void buttonClearLogo_Click(object sender, EventArgs e)
        {
            if (mNewImageDef != null)
            {
                Globals.ActiveDocumentSettings.DocumentSettings.Document.Images.RemoveItem(mNewImageDef);
                mNewImageDef = null;
            }
            mLogoImageDef = null;
            mNewImageDef = null;
            pictureBoxLogo.Image = null;
            mNewImageDefFileName = string.Empty;
        }

        /// <summary>
        /// Copies the global defaults into the controls only; the document settings change only if
        /// OK follows. A global logo file name that is non-empty and exists on disk is loaded into
        /// the pending entry, in the same way as a pick. Otherwise the logo is cleared, which on OK
        /// removes the document's logo.
        /// </summary>
        private void buttonResetToGlobalDefault_Click(object sender, EventArgs e)
        {
            textBoxHeading1.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading1;
            textBoxHeading2.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading2;
            textBoxHeading3.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading3;
            textBoxHeading4.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading4;
            textBoxHeading5.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading5;
            textBoxHeading6.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading6;
            textBoxHeading7.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading7;
            textBoxHeading9.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading9;
            textBoxHeading10.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading10;
            textBoxHeading11.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading11;

            checkBoxHeadingShow1.Checked = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow1;
            checkBoxHeadingShow2.Checked = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow2;
            checkBoxHeadingShow3.Checked = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow3;
            checkBoxHeadingShow4.Checked = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow4;
            checkBoxHeadingShow5.Checked = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow5;
            checkBoxHeadingShow6.Checked = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow6;
            checkBoxHeadingShow7.Checked = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow7;
            checkBoxHeadingShow9.Checked = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow9;
            checkBoxHeadingShow10.Checked = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow10;
            checkBoxHeadingShow11.Checked = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow11;
            checkBoxCompanyLogoShow.Checked = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderCompanyLogoShow;

            textBoxText1.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText1;
            textBoxText2.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText2;
            textBoxText3.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText3;
            textBoxText4.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText4;
            textBoxText5.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText5;
            textBoxText6.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText6;
            textBoxText7.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText7;
            textBoxText9.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText9;
            textBoxText10.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText10;
            textBoxText11.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText11;
            textBoxCompanyName.Text = Globals.GlobalSettingsManager.GlobalSettings.PrintBorderCompanyName;

            // A null file name passes the string.Empty test, but File.Exists returns false for
            // null, so it falls through to the clear branch.
            if (Globals.GlobalSettingsManager.GlobalSettings.PrintBorderLogoFileName != string.Empty
                && System.IO.File.Exists(Globals.GlobalSettingsManager.GlobalSettings.PrintBorderLogoFileName))
            {
                try
                {
                    if (mNewImageDef != null)
                    {
                        // Unlike a pick from the image dialog, this branch does not record
                        // mNewImageDefFileName or set the entry's Name. Set As Global Default
                        // afterwards still sees whatever path an earlier pick left.
                        mNewImageDef.Image.SelectImage(Globals.GlobalSettingsManager.GlobalSettings.PrintBorderLogoFileName);
                    }
                    else
                    {
                        // Adds and labels a pending entry exactly as buttonSelectImage_Click does,
                        // so OK and FormClosed handle it the same way.
                        mNewImageDef = Globals.ActiveDocumentSettings.DocumentSettings.Document.Images.Add(Globals.GlobalSettingsManager.GlobalSettings.PrintBorderLogoFileName);
                        mNewImageDef.Label = "BORDER_LOGO_IMAGE";
                    }
                    pictureBoxLogo.Image = mNewImageDef.Image.GetBitmapImage(true);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.PrintBorderItemsImageFileError);
                }
            }
            else
            {
                // The sender and empty EventArgs only satisfy the handler signature; the clear
                // logic does not read them.
                buttonClearLogo_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Writes the controls to the global settings and persists them with Save. The active
        /// document is not changed. The logo file name follows three cases after the field copies
        /// below.
        /// </summary>
        private void buttonSetAsGlobalDefault_Click(object sender, EventArgs e)
        {
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading1 = textBoxHeading1.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading2 = textBoxHeading2.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading3 = textBoxHeading3.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading4 = textBoxHeading4.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading5 = textBoxHeading5.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading6 = textBoxHeading6.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading7 = textBoxHeading7.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading9 = textBoxHeading9.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading10 = textBoxHeading10.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeading11 = textBoxHeading11.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow1 = checkBoxHeadingShow1.Checked;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow2 = checkBoxHeadingShow2.Checked;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow3 = checkBoxHeadingShow3.Checked;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow4 = checkBoxHeadingShow4.Checked;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow5 = checkBoxHeadingShow5.Checked;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow6 = checkBoxHeadingShow6.Checked;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow7 = checkBoxHeadingShow7.Checked;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow9 = checkBoxHeadingShow9.Checked;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow10 = checkBoxHeadingShow10.Checked;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow11 = checkBoxHeadingShow11.Checked;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderCompanyLogoShow = checkBoxCompanyLogoShow.Checked;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText1 = textBoxText1.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText2 = textBoxText2.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText3 = textBoxText3.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText4 = textBoxText4.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText5 = textBoxText5.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText6 = textBoxText6.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText7 = textBoxText7.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText9 = textBoxText9.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText10 = textBoxText10.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText11 = textBoxText11.Text;
            Globals.GlobalSettingsManager.GlobalSettings.PrintBorderCompanyName = textBoxCompanyName.Text;
            // A pending entry whose picked file still exists stores that path, for example
            // logo.png. No logo at all, after Clear or with none loaded and none picked, stores an
            // empty string. Keeping the document's own logo, or a pending entry whose recorded
            // path is empty or gone, leaves the stored name unchanged.
            if (mNewImageDef != null && mNewImageDefFileName != string.Empty && System.IO.File.Exists(mNewImageDefFileName))
            {
                Globals.GlobalSettingsManager.GlobalSettings.PrintBorderLogoFileName = mNewImageDefFileName;
            }
            else if (mNewImageDef == null && mLogoImageDef == null)
            {
                Globals.GlobalSettingsManager.GlobalSettings.PrintBorderLogoFileName = string.Empty;
            }
            // The global settings are persisted only from this handler; Reset reads them but never
            // saves.
            Globals.GlobalSettingsManager.Save();
        }

        /// <summary>
        /// Copies the controls into the document settings, then settles which labelled logo entry
        /// survives. It runs before the form closes with DialogResult OK, so FormClosed keeps the
        /// pending entry.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Mirrors the Load handler field for field, so a value added there must be written
            // back here too.
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading1 = textBoxHeading1.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading2 = textBoxHeading2.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading3 = textBoxHeading3.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading4 = textBoxHeading4.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading5 = textBoxHeading5.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading6 = textBoxHeading6.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading7 = textBoxHeading7.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading9 = textBoxHeading9.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading10 = textBoxHeading10.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeading11 = textBoxHeading11.Text;

            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow1 = checkBoxHeadingShow1.Checked;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow2 = checkBoxHeadingShow2.Checked;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow3 = checkBoxHeadingShow3.Checked;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow4 = checkBoxHeadingShow4.Checked;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow5 = checkBoxHeadingShow5.Checked;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow6 = checkBoxHeadingShow6.Checked;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow7 = checkBoxHeadingShow7.Checked;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow9 = checkBoxHeadingShow9.Checked;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow10 = checkBoxHeadingShow10.Checked;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderHeadingShow11 = checkBoxHeadingShow11.Checked;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderCompanyLogoShow = checkBoxCompanyLogoShow.Checked;

            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText1 = textBoxText1.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText2 = textBoxText2.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText3 = textBoxText3.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText4 = textBoxText4.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText5 = textBoxText5.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText6 = textBoxText6.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText7 = textBoxText7.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText9 = textBoxText9.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText10 = textBoxText10.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderText11 = textBoxText11.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.PrintBorderCompanyName = textBoxCompanyName.Text;

            // The first labelled entry is the removal candidate only if it is not the pending one.
            // If the pending entry comes first in Images, nothing is removed.
            vdImageDef imageDefToRemove = null;
            foreach (vdImageDef imdef in Globals.ActiveDocumentSettings.DocumentSettings.Document.Images)
            {
                if (imdef.Label == "BORDER_LOGO_IMAGE")
                {
                    if (imdef != mNewImageDef)
                    {
                        imageDefToRemove = imdef;
                    }
                    break;
                }
            }
            if (imageDefToRemove != null)
            {
                // With A as the original entry and B as the pending one: if a logo was picked or
                // reset, figures using A switch to B and A is removed. If the logo was cleared,
                // figures using A are marked deleted and A is removed. If the logo was untouched,
                // nothing changes.
                if (mLogoImageDef == null || mNewImageDef != null)
                {
                    // Every layout's Entities are scanned so that no image figure there still
                    // refers to the entry removed below.
                    foreach (vdLayout layout in Globals.ActiveDocumentSettings.DocumentSettings.Document.LayOuts)
                    {
                        foreach (VectorDraw.Professional.vdPrimaries.vdFigure figure in layout.Entities)
                        {
                            if (figure is VectorDraw.Professional.vdFigures.vdImage)
                            {
                                if ((figure as VectorDraw.Professional.vdFigures.vdImage).ImageDefinition == imageDefToRemove)
                                {
                                    // When a replacement exists, the figure is retargeted rather
                                    // than deleted, which keeps its placement in the layout.
                                    if (mNewImageDef != null)
                                    {
                                        (figure as VectorDraw.Professional.vdFigures.vdImage).ImageDefinition = mNewImageDef;
                                    }
                                    else
                                    {
                                        // Setting Deleted marks the figure instead of taking it
                                        // out of the collection being looped over.
                                        figure.Deleted = true;
                                    }

                                }
                            }
                        }
                    }
                    // Removal comes after the figure loop, so no scanned figure is left pointing
                    // at a removed entry.
                    Globals.ActiveDocumentSettings.DocumentSettings.Document.Images.RemoveItem(imageDefToRemove);
                }
            }
        }

        /// <summary>
        /// Writes the current control values, not the document's, to a TitleBlockItems file the
        /// user chooses. The logo is not part of the file. Any exception from building or saving is
        /// caught and no message is shown.
        /// </summary>
        private void buttonSaveToFile_Click(object sender, EventArgs e)
        {
            if (saveFileDialogBorderItems.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using(TitleBlockItems borderItem = new TitleBlockItems())
                    {
                        borderItem.PrintBorderHeading1 = textBoxHeading1.Text;
                        borderItem.PrintBorderHeading2 = textBoxHeading2.Text;
                        borderItem.PrintBorderHeading3 = textBoxHeading3.Text;
                        borderItem.PrintBorderHeading4 = textBoxHeading4.Text;
                        borderItem.PrintBorderHeading5 = textBoxHeading5.Text;
                        borderItem.PrintBorderHeading6 = textBoxHeading6.Text;
                        borderItem.PrintBorderHeading7 = textBoxHeading7.Text;
                        borderItem.PrintBorderHeading9 = textBoxHeading9.Text;
                        borderItem.PrintBorderHeading10 = textBoxHeading10.Text;
                        borderItem.PrintBorderHeading11 = textBoxHeading11.Text;
                        borderItem.PrintBorderHeadingShow1 = checkBoxHeadingShow1.Checked;
                        borderItem.PrintBorderHeadingShow2 = checkBoxHeadingShow2.Checked;
                        borderItem.PrintBorderHeadingShow3 = checkBoxHeadingShow3.Checked;
                        borderItem.PrintBorderHeadingShow4 = checkBoxHeadingShow4.Checked;
                        borderItem.PrintBorderHeadingShow5 = checkBoxHeadingShow5.Checked;
                        borderItem.PrintBorderHeadingShow6 = checkBoxHeadingShow6.Checked;
                        borderItem.PrintBorderHeadingShow7 = checkBoxHeadingShow7.Checked;
                        borderItem.PrintBorderHeadingShow9 = checkBoxHeadingShow9.Checked;
                        borderItem.PrintBorderHeadingShow10 = checkBoxHeadingShow10.Checked;
                        borderItem.PrintBorderHeadingShow11 = checkBoxHeadingShow11.Checked;
                        borderItem.PrintBorderCompanyLogoShow = checkBoxCompanyLogoShow.Checked;
                        borderItem.PrintBorderText1 = textBoxText1.Text;
                        borderItem.PrintBorderText2 = textBoxText2.Text;
                        borderItem.PrintBorderText3 = textBoxText3.Text;
                        borderItem.PrintBorderText4 = textBoxText4.Text;
                        borderItem.PrintBorderText5 = textBoxText5.Text;
                        borderItem.PrintBorderText6 = textBoxText6.Text;
                        borderItem.PrintBorderText7 = textBoxText7.Text;
                        borderItem.PrintBorderText9 = textBoxText9.Text;
                        borderItem.PrintBorderText10 = textBoxText10.Text;
                        borderItem.PrintBorderText11 = textBoxText11.Text;
                        borderItem.PrintBorderCompanyName = textBoxCompanyName.Text;
                        // SaveToFile runs inside the using block, so the TitleBlockItems object is
                        // disposed even if saving throws.
                        borderItem.SaveToFile(saveFileDialogBorderItems.FileName);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reads a TitleBlockItems file into the controls only. The document is untouched until OK,
        /// and the logo is never changed by this handler. An exception part way through is caught
        /// silently, so fields already copied keep their new values.
        /// </summary>
        private void buttonLoadFromFile_Click(object sender, EventArgs e)
        {
            if (openFileDialogBorderItems.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using(TitleBlockItems borderItem = TitleBlockItems.LoadFromFile(openFileDialogBorderItems.FileName))
                    {
                        // LoadFromFile can yield null. A using block accepts null and simply skips
                        // Dispose, and this check leaves the controls as they were.
                        if (borderItem != null)
                        {
                            textBoxHeading1.Text = borderItem.PrintBorderHeading1;
                            textBoxHeading2.Text = borderItem.PrintBorderHeading2;
                            textBoxHeading3.Text = borderItem.PrintBorderHeading3;
                            textBoxHeading4.Text = borderItem.PrintBorderHeading4;
                            textBoxHeading5.Text = borderItem.PrintBorderHeading5;
                            textBoxHeading6.Text = borderItem.PrintBorderHeading6;
                            textBoxHeading7.Text = borderItem.PrintBorderHeading7;
                            textBoxHeading9.Text = borderItem.PrintBorderHeading9;
                            textBoxHeading10.Text = borderItem.PrintBorderHeading10;
                            textBoxHeading11.Text = borderItem.PrintBorderHeading11;

                            checkBoxHeadingShow1.Checked = borderItem.PrintBorderHeadingShow1;
                            checkBoxHeadingShow2.Checked = borderItem.PrintBorderHeadingShow2;
                            checkBoxHeadingShow3.Checked = borderItem.PrintBorderHeadingShow3;
                            checkBoxHeadingShow4.Checked = borderItem.PrintBorderHeadingShow4;
                            checkBoxHeadingShow5.Checked = borderItem.PrintBorderHeadingShow5;
                            checkBoxHeadingShow6.Checked = borderItem.PrintBorderHeadingShow6;
                            checkBoxHeadingShow7.Checked = borderItem.PrintBorderHeadingShow7;
                            checkBoxHeadingShow9.Checked = borderItem.PrintBorderHeadingShow9;
                            checkBoxHeadingShow10.Checked = borderItem.PrintBorderHeadingShow10;
                            checkBoxHeadingShow11.Checked = borderItem.PrintBorderHeadingShow11;
                            checkBoxCompanyLogoShow.Checked = borderItem.PrintBorderCompanyLogoShow;

                            textBoxText1.Text = borderItem.PrintBorderText1;
                            textBoxText2.Text = borderItem.PrintBorderText2;
                            textBoxText3.Text = borderItem.PrintBorderText3;
                            textBoxText4.Text = borderItem.PrintBorderText4;
                            textBoxText5.Text = borderItem.PrintBorderText5;
                            textBoxText6.Text = borderItem.PrintBorderText6;
                            textBoxText7.Text = borderItem.PrintBorderText7;
                            textBoxText9.Text = borderItem.PrintBorderText9;
                            textBoxText10.Text = borderItem.PrintBorderText10;
                            textBoxText11.Text = borderItem.PrintBorderText11;
                            textBoxCompanyName.Text = borderItem.PrintBorderCompanyName;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs on every close. For any result other than OK, such as the Cancel button or the
        /// title-bar close, the pending entry added by a pick or Reset is removed from Images. This
        /// undoes the only document change made before OK. The original entry is never touched
        /// here, so Clear followed by Cancel leaves the document's logo in place.
        /// </summary>
        private void formPrintBorderItemsEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK && mNewImageDef != null)
            {
                Globals.ActiveDocumentSettings.DocumentSettings.Document.Images.RemoveItem(mNewImageDef);
                mNewImageDef = null;
            }
        }

        private void openFileDialogBorderItems_FileOk(object sender, CancelEventArgs e)
        {

        }
        #endregion
        #region designer code
        /// <summary>
        /// Called with disposing true from Dispose() and false from a finalizer. Only the managed
        /// path frees the designer container before the base Form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and places the edit controls in the group box. Positions and texts
        /// come from the form's resource file, and the click, Load and FormClosed handlers are
        /// wired here. Layout is suspended while controls are added and resumed at the end, so the
        /// form lays out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formPrintBorderItemsEdit));
            this.groupBoxBorderDetails = new System.Windows.Forms.GroupBox();
            this.textBoxCompanyName = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.checkBoxHeadingShow11 = new System.Windows.Forms.CheckBox();
            this.textBoxText11 = new System.Windows.Forms.TextBox();
            this.textBoxHeading11 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.textBoxText10 = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.checkBoxHeadingShow10 = new System.Windows.Forms.CheckBox();
            this.checkBoxHeadingShow9 = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxHeading10 = new System.Windows.Forms.TextBox();
            this.textBoxText9 = new System.Windows.Forms.TextBox();
            this.textBoxHeading9 = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.checkBoxHeadingShow7 = new System.Windows.Forms.CheckBox();
            this.textBoxText7 = new System.Windows.Forms.TextBox();
            this.textBoxHeading7 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxText6 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.checkBoxHeadingShow6 = new System.Windows.Forms.CheckBox();
            this.checkBoxHeadingShow5 = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxHeading6 = new System.Windows.Forms.TextBox();
            this.textBoxText5 = new System.Windows.Forms.TextBox();
            this.textBoxHeading5 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxText4 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.checkBoxHeadingShow4 = new System.Windows.Forms.CheckBox();
            this.checkBoxHeadingShow3 = new System.Windows.Forms.CheckBox();
            this.textBoxHeading4 = new System.Windows.Forms.TextBox();
            this.textBoxText3 = new System.Windows.Forms.TextBox();
            this.textBoxHeading3 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxText2 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.checkBoxCompanyLogoShow = new System.Windows.Forms.CheckBox();
            this.checkBoxHeadingShow2 = new System.Windows.Forms.CheckBox();
            this.checkBoxHeadingShow1 = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.buttonClearLogo = new System.Windows.Forms.Button();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.buttonSelectImage = new System.Windows.Forms.Button();
            this.textBoxHeading2 = new System.Windows.Forms.TextBox();
            this.textBoxText1 = new System.Windows.Forms.TextBox();
            this.textBoxHeading1 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.openFileDialogImages = new System.Windows.Forms.OpenFileDialog();
            this.buttonResetToGlobalDefault = new System.Windows.Forms.Button();
            this.buttonSetAsGlobalDefault = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSaveToFile = new System.Windows.Forms.Button();
            this.buttonLoadFromFile = new System.Windows.Forms.Button();
            this.openFileDialogBorderItems = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogBorderItems = new System.Windows.Forms.SaveFileDialog();
            this.groupBoxBorderDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxBorderDetails
            // 
            this.groupBoxBorderDetails.Controls.Add(this.textBoxCompanyName);
            this.groupBoxBorderDetails.Controls.Add(this.label32);
            this.groupBoxBorderDetails.Controls.Add(this.checkBoxHeadingShow11);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxText11);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxHeading11);
            this.groupBoxBorderDetails.Controls.Add(this.label25);
            this.groupBoxBorderDetails.Controls.Add(this.label26);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxText10);
            this.groupBoxBorderDetails.Controls.Add(this.label27);
            this.groupBoxBorderDetails.Controls.Add(this.checkBoxHeadingShow10);
            this.groupBoxBorderDetails.Controls.Add(this.checkBoxHeadingShow9);
            this.groupBoxBorderDetails.Controls.Add(this.label28);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxHeading10);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxText9);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxHeading9);
            this.groupBoxBorderDetails.Controls.Add(this.label29);
            this.groupBoxBorderDetails.Controls.Add(this.label30);
            this.groupBoxBorderDetails.Controls.Add(this.label31);
            this.groupBoxBorderDetails.Controls.Add(this.checkBoxHeadingShow7);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxText7);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxHeading7);
            this.groupBoxBorderDetails.Controls.Add(this.label10);
            this.groupBoxBorderDetails.Controls.Add(this.label11);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxText6);
            this.groupBoxBorderDetails.Controls.Add(this.label12);
            this.groupBoxBorderDetails.Controls.Add(this.checkBoxHeadingShow6);
            this.groupBoxBorderDetails.Controls.Add(this.checkBoxHeadingShow5);
            this.groupBoxBorderDetails.Controls.Add(this.label13);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxHeading6);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxText5);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxHeading5);
            this.groupBoxBorderDetails.Controls.Add(this.label14);
            this.groupBoxBorderDetails.Controls.Add(this.label15);
            this.groupBoxBorderDetails.Controls.Add(this.label16);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxText4);
            this.groupBoxBorderDetails.Controls.Add(this.label21);
            this.groupBoxBorderDetails.Controls.Add(this.checkBoxHeadingShow4);
            this.groupBoxBorderDetails.Controls.Add(this.checkBoxHeadingShow3);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxHeading4);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxText3);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxHeading3);
            this.groupBoxBorderDetails.Controls.Add(this.label22);
            this.groupBoxBorderDetails.Controls.Add(this.label23);
            this.groupBoxBorderDetails.Controls.Add(this.label24);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxText2);
            this.groupBoxBorderDetails.Controls.Add(this.label20);
            this.groupBoxBorderDetails.Controls.Add(this.checkBoxCompanyLogoShow);
            this.groupBoxBorderDetails.Controls.Add(this.checkBoxHeadingShow2);
            this.groupBoxBorderDetails.Controls.Add(this.checkBoxHeadingShow1);
            this.groupBoxBorderDetails.Controls.Add(this.label17);
            this.groupBoxBorderDetails.Controls.Add(this.buttonClearLogo);
            this.groupBoxBorderDetails.Controls.Add(this.pictureBoxLogo);
            this.groupBoxBorderDetails.Controls.Add(this.buttonSelectImage);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxHeading2);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxText1);
            this.groupBoxBorderDetails.Controls.Add(this.textBoxHeading1);
            this.groupBoxBorderDetails.Controls.Add(this.label7);
            this.groupBoxBorderDetails.Controls.Add(this.label6);
            this.groupBoxBorderDetails.Controls.Add(this.label5);
            this.groupBoxBorderDetails.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBoxBorderDetails, "groupBoxBorderDetails");
            this.groupBoxBorderDetails.Name = "groupBoxBorderDetails";
            this.groupBoxBorderDetails.TabStop = false;
            // 
            // textBoxCompanyName
            // 
            resources.ApplyResources(this.textBoxCompanyName, "textBoxCompanyName");
            this.textBoxCompanyName.Name = "textBoxCompanyName";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // checkBoxHeadingShow11
            // 
            resources.ApplyResources(this.checkBoxHeadingShow11, "checkBoxHeadingShow11");
            this.checkBoxHeadingShow11.Name = "checkBoxHeadingShow11";
            this.checkBoxHeadingShow11.UseVisualStyleBackColor = true;
            // 
            // textBoxText11
            // 
            resources.ApplyResources(this.textBoxText11, "textBoxText11");
            this.textBoxText11.Name = "textBoxText11";
            // 
            // textBoxHeading11
            // 
            resources.ApplyResources(this.textBoxHeading11, "textBoxHeading11");
            this.textBoxHeading11.Name = "textBoxHeading11";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // textBoxText10
            // 
            resources.ApplyResources(this.textBoxText10, "textBoxText10");
            this.textBoxText10.Name = "textBoxText10";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // checkBoxHeadingShow10
            // 
            resources.ApplyResources(this.checkBoxHeadingShow10, "checkBoxHeadingShow10");
            this.checkBoxHeadingShow10.Name = "checkBoxHeadingShow10";
            this.checkBoxHeadingShow10.UseVisualStyleBackColor = true;
            // 
            // checkBoxHeadingShow9
            // 
            resources.ApplyResources(this.checkBoxHeadingShow9, "checkBoxHeadingShow9");
            this.checkBoxHeadingShow9.Name = "checkBoxHeadingShow9";
            this.checkBoxHeadingShow9.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // textBoxHeading10
            // 
            resources.ApplyResources(this.textBoxHeading10, "textBoxHeading10");
            this.textBoxHeading10.Name = "textBoxHeading10";
            // 
            // textBoxText9
            // 
            resources.ApplyResources(this.textBoxText9, "textBoxText9");
            this.textBoxText9.Name = "textBoxText9";
            // 
            // textBoxHeading9
            // 
            resources.ApplyResources(this.textBoxHeading9, "textBoxHeading9");
            this.textBoxHeading9.Name = "textBoxHeading9";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // checkBoxHeadingShow7
            // 
            resources.ApplyResources(this.checkBoxHeadingShow7, "checkBoxHeadingShow7");
            this.checkBoxHeadingShow7.Name = "checkBoxHeadingShow7";
            this.checkBoxHeadingShow7.UseVisualStyleBackColor = true;
            // 
            // textBoxText7
            // 
            resources.ApplyResources(this.textBoxText7, "textBoxText7");
            this.textBoxText7.Name = "textBoxText7";
            // 
            // textBoxHeading7
            // 
            resources.ApplyResources(this.textBoxHeading7, "textBoxHeading7");
            this.textBoxHeading7.Name = "textBoxHeading7";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBoxText6
            // 
            resources.ApplyResources(this.textBoxText6, "textBoxText6");
            this.textBoxText6.Name = "textBoxText6";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // checkBoxHeadingShow6
            // 
            resources.ApplyResources(this.checkBoxHeadingShow6, "checkBoxHeadingShow6");
            this.checkBoxHeadingShow6.Name = "checkBoxHeadingShow6";
            this.checkBoxHeadingShow6.UseVisualStyleBackColor = true;
            // 
            // checkBoxHeadingShow5
            // 
            resources.ApplyResources(this.checkBoxHeadingShow5, "checkBoxHeadingShow5");
            this.checkBoxHeadingShow5.Name = "checkBoxHeadingShow5";
            this.checkBoxHeadingShow5.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // textBoxHeading6
            // 
            resources.ApplyResources(this.textBoxHeading6, "textBoxHeading6");
            this.textBoxHeading6.Name = "textBoxHeading6";
            // 
            // textBoxText5
            // 
            resources.ApplyResources(this.textBoxText5, "textBoxText5");
            this.textBoxText5.Name = "textBoxText5";
            // 
            // textBoxHeading5
            // 
            resources.ApplyResources(this.textBoxHeading5, "textBoxHeading5");
            this.textBoxHeading5.Name = "textBoxHeading5";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // textBoxText4
            // 
            resources.ApplyResources(this.textBoxText4, "textBoxText4");
            this.textBoxText4.Name = "textBoxText4";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // checkBoxHeadingShow4
            // 
            resources.ApplyResources(this.checkBoxHeadingShow4, "checkBoxHeadingShow4");
            this.checkBoxHeadingShow4.Name = "checkBoxHeadingShow4";
            this.checkBoxHeadingShow4.UseVisualStyleBackColor = true;
            // 
            // checkBoxHeadingShow3
            // 
            resources.ApplyResources(this.checkBoxHeadingShow3, "checkBoxHeadingShow3");
            this.checkBoxHeadingShow3.Name = "checkBoxHeadingShow3";
            this.checkBoxHeadingShow3.UseVisualStyleBackColor = true;
            // 
            // textBoxHeading4
            // 
            resources.ApplyResources(this.textBoxHeading4, "textBoxHeading4");
            this.textBoxHeading4.Name = "textBoxHeading4";
            // 
            // textBoxText3
            // 
            resources.ApplyResources(this.textBoxText3, "textBoxText3");
            this.textBoxText3.Name = "textBoxText3";
            // 
            // textBoxHeading3
            // 
            resources.ApplyResources(this.textBoxHeading3, "textBoxHeading3");
            this.textBoxHeading3.Name = "textBoxHeading3";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // textBoxText2
            // 
            resources.ApplyResources(this.textBoxText2, "textBoxText2");
            this.textBoxText2.Name = "textBoxText2";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // checkBoxCompanyLogoShow
            // 
            resources.ApplyResources(this.checkBoxCompanyLogoShow, "checkBoxCompanyLogoShow");
            this.checkBoxCompanyLogoShow.Name = "checkBoxCompanyLogoShow";
            this.checkBoxCompanyLogoShow.UseVisualStyleBackColor = true;
            // 
            // checkBoxHeadingShow2
            // 
            resources.ApplyResources(this.checkBoxHeadingShow2, "checkBoxHeadingShow2");
            this.checkBoxHeadingShow2.Name = "checkBoxHeadingShow2";
            this.checkBoxHeadingShow2.UseVisualStyleBackColor = true;
            // 
            // checkBoxHeadingShow1
            // 
            resources.ApplyResources(this.checkBoxHeadingShow1, "checkBoxHeadingShow1");
            this.checkBoxHeadingShow1.Name = "checkBoxHeadingShow1";
            this.checkBoxHeadingShow1.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // buttonClearLogo
            // 
            resources.ApplyResources(this.buttonClearLogo, "buttonClearLogo");
            this.buttonClearLogo.Name = "buttonClearLogo";
            this.buttonClearLogo.UseVisualStyleBackColor = true;
            this.buttonClearLogo.Click += new System.EventHandler(this.buttonClearLogo_Click);
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.TabStop = false;
            // 
            // buttonSelectImage
            // 
            resources.ApplyResources(this.buttonSelectImage, "buttonSelectImage");
            this.buttonSelectImage.Name = "buttonSelectImage";
            this.buttonSelectImage.UseVisualStyleBackColor = true;
            this.buttonSelectImage.Click += new System.EventHandler(this.buttonSelectImage_Click);
            // 
            // textBoxHeading2
            // 
            resources.ApplyResources(this.textBoxHeading2, "textBoxHeading2");
            this.textBoxHeading2.Name = "textBoxHeading2";
            // 
            // textBoxText1
            // 
            resources.ApplyResources(this.textBoxText1, "textBoxText1");
            this.textBoxText1.Name = "textBoxText1";
            // 
            // textBoxHeading1
            // 
            resources.ApplyResources(this.textBoxHeading1, "textBoxHeading1");
            this.textBoxHeading1.Name = "textBoxHeading1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // openFileDialogImages
            // 
            this.openFileDialogImages.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialogImages, "openFileDialogImages");
            // 
            // buttonResetToGlobalDefault
            // 
            resources.ApplyResources(this.buttonResetToGlobalDefault, "buttonResetToGlobalDefault");
            this.buttonResetToGlobalDefault.Name = "buttonResetToGlobalDefault";
            this.buttonResetToGlobalDefault.Click += new System.EventHandler(this.buttonResetToGlobalDefault_Click);
            // 
            // buttonSetAsGlobalDefault
            // 
            resources.ApplyResources(this.buttonSetAsGlobalDefault, "buttonSetAsGlobalDefault");
            this.buttonSetAsGlobalDefault.Name = "buttonSetAsGlobalDefault";
            this.buttonSetAsGlobalDefault.Click += new System.EventHandler(this.buttonSetAsGlobalDefault_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonSaveToFile
            // 
            resources.ApplyResources(this.buttonSaveToFile, "buttonSaveToFile");
            this.buttonSaveToFile.Name = "buttonSaveToFile";
            this.buttonSaveToFile.Click += new System.EventHandler(this.buttonSaveToFile_Click);
            // 
            // buttonLoadFromFile
            // 
            resources.ApplyResources(this.buttonLoadFromFile, "buttonLoadFromFile");
            this.buttonLoadFromFile.Name = "buttonLoadFromFile";
            this.buttonLoadFromFile.Click += new System.EventHandler(this.buttonLoadFromFile_Click);
            // 
            // openFileDialogBorderItems
            // 
            this.openFileDialogBorderItems.DefaultExt = "btb";
            this.openFileDialogBorderItems.FileName = "TitleBlock.btb";
            resources.ApplyResources(this.openFileDialogBorderItems, "openFileDialogBorderItems");
            this.openFileDialogBorderItems.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialogBorderItems_FileOk);
            // 
            // saveFileDialogBorderItems
            // 
            this.saveFileDialogBorderItems.DefaultExt = "btb";
            this.saveFileDialogBorderItems.FileName = "TitleBlock.btb";
            resources.ApplyResources(this.saveFileDialogBorderItems, "saveFileDialogBorderItems");
            // 
            // formPrintBorderItemsEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonLoadFromFile);
            this.Controls.Add(this.buttonSaveToFile);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonSetAsGlobalDefault);
            this.Controls.Add(this.buttonResetToGlobalDefault);
            this.Controls.Add(this.groupBoxBorderDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "formPrintBorderItemsEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.formPrintDrawing_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formPrintBorderItemsEdit_FormClosed);
            this.groupBoxBorderDetails.ResumeLayout(false);
            this.groupBoxBorderDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
