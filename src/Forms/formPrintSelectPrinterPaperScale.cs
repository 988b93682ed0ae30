/*
 * Lets the user pick printer or PDF output for the active document, then paper size, scale, border
 * style, black-and-white output and the list of print pages, before printing or saving a PDF.
 * Nearly every control writes straight into
 * Globals.ActiveDocumentSettings.DocumentSettings.Printing, mostly into the printer of
 * PrintPageList[0], and then calls the matching Changed method there. PrintPageList must therefore
 * always hold at least one page. Load only fills the border styles, so SetPrintFormSettings has to
 * be called to fill the printer, paper and page controls. Closing the panel goes through the base
 * class, which shuts down the classDrawingPrinting objects.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using System.Runtime.Serialization.Formatters.Soap;


namespace BLASTPlanSystem.Forms
{
    public class formPrintSelectPrinterPaperScale : formBaseAnalysisObjectForm
    {

        #region Windows Forms Designer Code
        private ComboBox comboBoxBorderStyle;
        private Label label3;
        private Button buttonSelectPrinter;
        private ComboBox comboBoxPaperSize;
        private TextBox textBoxPrinterName;
        private Label label2;
        private Label label1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorScale;
        private Label label4;
        private Label label5;
        private Button buttonPrint;
        private Button buttonCancel;
        private ListBox listBoxPages;
        private Label label6;
        private Button buttonPagesAdd;
        private Button buttonPagesDelete;
        private Button buttonEditBorderItems;
        private Label label7;
        private Button buttonApplyScale;

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxPrintType;
        private RadioButton radioButtonPrintToPDF;
        private RadioButton radioButtonPrintToPrinter;
        private CheckBox checkBoxPrintInBlackAndWhite;
        private SaveFileDialog saveFileDialogPDFFileName;

        public formPrintSelectPrinterPaperScale()
        {
            // Tells the base close handler which analysis object type to shut down when this panel
            // is closed.
            this.mBaseObjectType = typeof(BLASTPlanSystem.Printing.classDrawingPrinting);

            InitializeComponent();
        }

        /// <summary>
        /// Brings the controls into line with the current settings by running the print-type
        /// handler for whichever radio button is checked; the designer leaves Printer checked, so a
        /// first call restores the saved non-PDF printer name.
        /// </summary>
        public void SetPrintFormSettings()
        {
            this.PrintType_CheckedChanged(this, EventArgs.Empty);
        }

        private void formPrintSelectPrinterPaperScale_Load(object sender, EventArgs e)
        {
            this.comboBoxBorderStyle.Items.Clear();
            foreach (Misc.PrintBorder tempPrintBorder in Misc.PrintBorder.PrintBorders)
            {
                this.comboBoxBorderStyle.Items.Add(tempPrintBorder.BorderStyle);
            }
            // Setting SelectedIndex raises comboBoxBorderStyle_SelectedIndexChanged, so every load
            // writes the first listed style into the printing settings, replacing any stored
            // style.
            if (this.comboBoxBorderStyle.Items.Count > 0)
            {
                this.comboBoxBorderStyle.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the printer name, paper list and page list for the chosen output type and
        /// records that type in PDFPrinting. Paper choice prefers the size remembered for that
        /// output type, then the printer's current paper, then the first entry.
        /// </summary>
        private void SetupPrinterSettingsDisplay()
        {
            int selectedIndex = -1;
            this.comboBoxPaperSize.Items.Clear();

            if (this.radioButtonPrintToPrinter.Checked)
            {
                this.buttonSelectPrinter.Enabled = true;
                this.buttonPrint.Text = Properties.Resources.PrintSelPaperScalePrintButtonNamePrint;
                Globals.ActiveDocumentSettings.DocumentSettings.Printing.PDFPrinting = false;
                // An empty printer name is shown as the default-printer text.
                if (string.IsNullOrEmpty(Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.PrinterName))
                {
                    this.textBoxPrinterName.Text = Properties.Resources.PrintSelPaperScaleDefaultPrinterText;
                }
                else
                {
                    this.textBoxPrinterName.Text = Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.PrinterName;
                }
                foreach (string tempPaper in Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.GetPapers())
                {
                    this.comboBoxPaperSize.Items.Add(tempPaper);
                }
                // Printer and PDF keep separate remembered sizes, so switching output type brings
                // back each one's own last choice; IndexOf gives -1 when the remembered name is
                // not in the new list.
                if (!string.IsNullOrEmpty(Globals.ActiveDocumentSettings.DocumentSettings.Printing.NonPDFPaperSize))
                {
                    selectedIndex = this.comboBoxPaperSize.Items.IndexOf(Globals.ActiveDocumentSettings.DocumentSettings.Printing.NonPDFPaperSize);
                }
            }
            else
            {
                this.buttonSelectPrinter.Enabled = false;
                this.buttonPrint.Text = Properties.Resources.PrintSelPaperScalePrintButtonNamePDF;
                this.textBoxPrinterName.Text = Properties.Resources.PrintSelPaperScalePDFFileText;
                Globals.ActiveDocumentSettings.DocumentSettings.Printing.PDFPrinting = true;
                foreach (string tempPaper in Globals.GlobalDefines.PDFPaperSizes)
                {
                    this.comboBoxPaperSize.Items.Add(tempPaper);
                }
                if (!string.IsNullOrEmpty(Globals.ActiveDocumentSettings.DocumentSettings.Printing.PDFPaperSize))
                {
                    selectedIndex = this.comboBoxPaperSize.Items.IndexOf(Globals.ActiveDocumentSettings.DocumentSettings.Printing.PDFPaperSize);
                }
            }

            // With nothing selected, the assignment below always counts as a change and raises
            // comboBoxPaperSize_SelectedIndexChanged, which pushes the chosen paper into the
            // settings.
            this.comboBoxPaperSize.SelectedIndex = -1;

            // Example: in PDF mode with no remembered PDF size, selectedIndex is -1, so the
            // printer's current paper name is looked up; if that is not listed either, the first
            // entry is taken.
            if (selectedIndex < 0)
            {
                selectedIndex = this.comboBoxPaperSize.Items.IndexOf(Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.GetPaper());
            }
            if (selectedIndex >= 0)
            {
                this.comboBoxPaperSize.SelectedIndex = selectedIndex;
            }
            else
            {
                if (this.comboBoxPaperSize.Items.Count > 0)
                {
                    this.comboBoxPaperSize.SelectedIndex = 0;
                }
            }

            // The index can only still be -1 when the paper list is empty, and printing is then
            // blocked by disabling the Print button.
            this.buttonPrint.Enabled = true;
            if (this.comboBoxPaperSize.SelectedIndex == -1)
            {
                MessageBox.Show(Properties.Resources.PrintSelPaperScaleNoPaperSizesForPrinter);
                this.buttonPrint.Enabled = false;
            }

            // Each rebuild forces landscape and sets black-and-white from its box (off in PDF mode)
            // on the first page's printer whenever the output type or printer changes.
            Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.LandScape = true;

            // The stored scale is cast to int for the editor, whose MinValue is 1; edits in the
            // editor only take effect through buttonApplyScale_Click.
            this.ultraNumericEditorScale.Value = (int)Globals.ActiveDocumentSettings.DocumentSettings.PrintScale;

            Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.OutInBlackWhite = this.checkBoxPrintInBlackAndWhite.Checked;

            // Runs after all the first-page printer changes above, so it sees their final values.
            Globals.ActiveDocumentSettings.DocumentSettings.Printing.SyncPrintPageSettings();

            // -1 with false selects the first page of the refreshed list.
            this.RefreshPrintPageList(-1, false);
        }

        private void buttonSelectPrinter_Click(object sender, EventArgs e)
        {
            // PrinterSetup shows the printer dialog for the first page's printer; on any result
            // but OK nothing is rebuilt.
            if (Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.PrinterSetup() == DialogResult.OK)
            {
                this.SetupPrinterSettingsDisplay();

                // Called after the display rebuild, so it sees the paper chosen there.
                Globals.ActiveDocumentSettings.DocumentSettings.Printing.SelectedPrinterChanged();
            }
        }

        private void comboBoxPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 while the list is being cleared and refilled, and no paper is
            // written then.
            if (this.comboBoxPaperSize.SelectedIndex >= 0)
            {
                if (this.radioButtonPrintToPrinter.Checked)
                {
                    Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.SelectPaper(this.comboBoxPaperSize.Text);
                    Globals.ActiveDocumentSettings.DocumentSettings.Printing.NonPDFPaperSize = this.comboBoxPaperSize.SelectedItem.ToString();
                }
                else
                {
                    // PDF sizes are matched by position: the combo box index comes from the
                    // PDFPaperSizes list and indexes both PDFPaperSizeWidth and
                    // PDFPaperSizeLength, so the three must line up entry for entry.
                    System.Drawing.Rectangle tempPaperSize = new System.Drawing.Rectangle(0, 0, Globals.GlobalDefines.PDFPaperSizeWidth[this.comboBoxPaperSize.SelectedIndex], Globals.GlobalDefines.PDFPaperSizeLength[this.comboBoxPaperSize.SelectedIndex]);
                    Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.paperSize = tempPaperSize;

                    Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.UpdatePrinterFromProperties();
                    Globals.ActiveDocumentSettings.DocumentSettings.Printing.PDFPaperSize = this.comboBoxPaperSize.SelectedItem.ToString();
                }
                Globals.ActiveDocumentSettings.DocumentSettings.Printing.PaperSizeChanged(true);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Close called from code also reports CloseReason.UserClosing, so the base handler
            // cancels it and shuts down the printing objects instead of disposing the panel.
            this.Close();
        }

        private void buttonPagesAdd_Click(object sender, EventArgs e)
        {
            // The returned page is not used; the list is rebuilt with selLastPage true. Because
            // listBoxPages is Sorted, the selected last row is the name that sorts last
            // alphabetically, which need not be the new page.
            BLASTPlanSystem.Printing.PrintPage tempPrintPage = Globals.ActiveDocumentSettings.DocumentSettings.Printing.AddNewPrintPage(true, true, false);

            this.RefreshPrintPageList(-1, true);
        }

        private void buttonPagesDelete_Click(object sender, EventArgs e)
        {
            // Requiring an index above 0 keeps the first listed page, and so at least one page, in
            // place; with no selection the index is -1 and nothing happens.
            if (this.listBoxPages.SelectedIndex > 0)
            {
                // The page is identified only by the name shown in the list.
                Globals.ActiveDocumentSettings.DocumentSettings.Printing.DeletePrintPage((string)this.listBoxPages.Items[this.listBoxPages.SelectedIndex]);

                this.RefreshPrintPageList(-1, false);
            }
        }

        /// <summary>
        /// Refills the page names and picks a selection: curSelIndex when it is in range, otherwise
        /// the last row if selLastPage is set, else the first. Example: with three pages, (5, true)
        /// is out of range and selects index 2.
        /// </summary>
        private void RefreshPrintPageList(int curSelIndex, bool selLastPage)
        {
            this.listBoxPages.Items.Clear();
            foreach (BLASTPlanSystem.Printing.PrintPage tempPrintPage in Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList)
            {
                this.listBoxPages.Items.Add(tempPrintPage.PageName);
            }
            if ((curSelIndex >= 0) && (curSelIndex < this.listBoxPages.Items.Count))
            {
                this.listBoxPages.SelectedIndex = curSelIndex;
            }
            else
            {
                if (this.listBoxPages.Items.Count > 0)
                {
                    if (!selLastPage)
                    {
                        this.listBoxPages.SelectedIndex = 0;
                    }
                    else
                    {
                        this.listBoxPages.SelectedIndex = this.listBoxPages.Items.Count - 1;
                    }
                }
            }
        }

        private void comboBoxBorderStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The style is stored by its display text, which comes from the
            // PrintBorder.BorderStyle values the list was filled from.
            Globals.ActiveDocumentSettings.DocumentSettings.Printing.BorderStyle = this.comboBoxBorderStyle.Text;
            Globals.ActiveDocumentSettings.DocumentSettings.Printing.BorderStyleChanged();
        }

        private void buttonEditBorderItems_Click(object sender, EventArgs e)
        {
            // TopMost is dropped so the modal editor can appear above this panel, and the finally
            // block restores it even if the editor throws.
            this.TopMost = false;
            try
            {
                using (formPrintBorderItemsEdit tempForm = new formPrintBorderItemsEdit())
                {
                    if (tempForm.ShowDialog() == DialogResult.OK)
                    {
                        Globals.ActiveDocumentSettings.DocumentSettings.Printing.SetPrintLayoutDisplayItems();
                    }
                }
            }
            finally
            {
                this.TopMost = true;
                this.Show();
            }
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {

            // Printer output prints at once. PDF output first asks for a file name and closes the
            // panel only if the user confirms it.
            if (this.radioButtonPrintToPrinter.Checked)
            {
                Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPages();
                this.Close();
            }
            else
            {
                // The suggested name is the drawing's file path with its extension replaced by
                // .pdf, or with .pdf appended when it has none.
                this.saveFileDialogPDFFileName.FileName = System.IO.Path.ChangeExtension(((vdBaseObject)Globals.ActiveDocumentSettings.DocumentSettings).Document.FileName, ".pdf");
                if (this.saveFileDialogPDFFileName.ShowDialog() == DialogResult.OK)
                {
                    Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPDF(this.saveFileDialogPDFFileName.FileName);
                    this.Close();
                }
            }
        }

        private void buttonApplyScale_Click(object sender, EventArgs e)
        {
            // The scale is written only when Apply is pressed, not on every edit; the editor's
            // format string holds it to a whole number.
            Globals.ActiveDocumentSettings.DocumentSettings.PrintScale = (int)this.ultraNumericEditorScale.Value;
            Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintScaleChanged();
        }

        private void PrintType_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonPrintToPrinter.Checked)
            {
                Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.PrinterName = Globals.ActiveDocumentSettings.DocumentSettings.Printing.NonPDFPrinterName;
                // The printer name is swapped with NonPDFPrinterName: leaving printer mode saves
                // it there, and returning restores it and clears the saved copy.
                Globals.ActiveDocumentSettings.DocumentSettings.Printing.NonPDFPrinterName = string.Empty;
                this.checkBoxPrintInBlackAndWhite.Enabled = true;
            }
            else
            {
                Globals.ActiveDocumentSettings.DocumentSettings.Printing.NonPDFPrinterName = Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.PrinterName;
                Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.PrinterName="TEST.PDF";
                Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.OutInBlackWhite=false;
                // When the box was checked, unchecking it raises
                // checkBoxPrintInBlackAndWhite_CheckedChanged, which writes false again and
                // notifies the printing settings.
                this.checkBoxPrintInBlackAndWhite.Checked = false;
                this.checkBoxPrintInBlackAndWhite.Enabled = false;
            }

            this.SetupPrinterSettingsDisplay();
        }

        private void checkBoxPrintInBlackAndWhite_CheckedChanged(object sender, EventArgs e)
        {
            // The box is disabled in PDF mode, so the user can only change this in printer mode.
            Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList[0].PrintLayout.Printer.OutInBlackWhite = this.checkBoxPrintInBlackAndWhite.Checked;
            Globals.ActiveDocumentSettings.DocumentSettings.Printing.PrintInBlackAndWhiteChanged();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formPrintSelectPrinterPaperScale));
            this.comboBoxBorderStyle = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonSelectPrinter = new System.Windows.Forms.Button();
            this.comboBoxPaperSize = new System.Windows.Forms.ComboBox();
            this.textBoxPrinterName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraNumericEditorScale = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.listBoxPages = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonPagesAdd = new System.Windows.Forms.Button();
            this.buttonPagesDelete = new System.Windows.Forms.Button();
            this.buttonEditBorderItems = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonApplyScale = new System.Windows.Forms.Button();
            this.groupBoxPrintType = new System.Windows.Forms.GroupBox();
            this.radioButtonPrintToPDF = new System.Windows.Forms.RadioButton();
            this.radioButtonPrintToPrinter = new System.Windows.Forms.RadioButton();
            this.checkBoxPrintInBlackAndWhite = new System.Windows.Forms.CheckBox();
            this.saveFileDialogPDFFileName = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorScale)).BeginInit();
            this.groupBoxPrintType.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxBorderStyle
            // 
            resources.ApplyResources(this.comboBoxBorderStyle, "comboBoxBorderStyle");
            this.comboBoxBorderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBorderStyle.FormattingEnabled = true;
            this.comboBoxBorderStyle.Name = "comboBoxBorderStyle";
            this.comboBoxBorderStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxBorderStyle_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // buttonSelectPrinter
            // 
            resources.ApplyResources(this.buttonSelectPrinter, "buttonSelectPrinter");
            this.buttonSelectPrinter.Name = "buttonSelectPrinter";
            this.buttonSelectPrinter.UseVisualStyleBackColor = true;
            this.buttonSelectPrinter.Click += new System.EventHandler(this.buttonSelectPrinter_Click);
            // 
            // comboBoxPaperSize
            // 
            resources.ApplyResources(this.comboBoxPaperSize, "comboBoxPaperSize");
            this.comboBoxPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPaperSize.FormattingEnabled = true;
            this.comboBoxPaperSize.Name = "comboBoxPaperSize";
            this.comboBoxPaperSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxPaperSize_SelectedIndexChanged);
            // 
            // textBoxPrinterName
            // 
            resources.ApplyResources(this.textBoxPrinterName, "textBoxPrinterName");
            this.textBoxPrinterName.Name = "textBoxPrinterName";
            this.textBoxPrinterName.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ultraNumericEditorScale
            // 
            resources.ApplyResources(this.ultraNumericEditorScale, "ultraNumericEditorScale");
            this.ultraNumericEditorScale.FormatString = "#######0";
            this.ultraNumericEditorScale.MinValue = 1;
            this.ultraNumericEditorScale.Name = "ultraNumericEditorScale";
            this.ultraNumericEditorScale.PromptChar = ' ';
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // buttonPrint
            // 
            resources.ApplyResources(this.buttonPrint, "buttonPrint");
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // listBoxPages
            // 
            resources.ApplyResources(this.listBoxPages, "listBoxPages");
            this.listBoxPages.FormattingEnabled = true;
            this.listBoxPages.Name = "listBoxPages";
            this.listBoxPages.Sorted = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // buttonPagesAdd
            // 
            resources.ApplyResources(this.buttonPagesAdd, "buttonPagesAdd");
            this.buttonPagesAdd.Name = "buttonPagesAdd";
            this.buttonPagesAdd.Click += new System.EventHandler(this.buttonPagesAdd_Click);
            // 
            // buttonPagesDelete
            // 
            resources.ApplyResources(this.buttonPagesDelete, "buttonPagesDelete");
            this.buttonPagesDelete.Name = "buttonPagesDelete";
            this.buttonPagesDelete.Click += new System.EventHandler(this.buttonPagesDelete_Click);
            // 
            // buttonEditBorderItems
            // 
            resources.ApplyResources(this.buttonEditBorderItems, "buttonEditBorderItems");
            this.buttonEditBorderItems.Name = "buttonEditBorderItems";
            this.buttonEditBorderItems.Click += new System.EventHandler(this.buttonEditBorderItems_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // buttonApplyScale
            // 
            resources.ApplyResources(this.buttonApplyScale, "buttonApplyScale");
            this.buttonApplyScale.Name = "buttonApplyScale";
            this.buttonApplyScale.Click += new System.EventHandler(this.buttonApplyScale_Click);
            // 
            // groupBoxPrintType
            // 
            resources.ApplyResources(this.groupBoxPrintType, "groupBoxPrintType");
            this.groupBoxPrintType.Controls.Add(this.radioButtonPrintToPDF);
            this.groupBoxPrintType.Controls.Add(this.radioButtonPrintToPrinter);
            this.groupBoxPrintType.Name = "groupBoxPrintType";
            this.groupBoxPrintType.TabStop = false;
            // 
            // radioButtonPrintToPDF
            // 
            resources.ApplyResources(this.radioButtonPrintToPDF, "radioButtonPrintToPDF");
            this.radioButtonPrintToPDF.Name = "radioButtonPrintToPDF";
            this.radioButtonPrintToPDF.UseVisualStyleBackColor = true;
            this.radioButtonPrintToPDF.CheckedChanged += new System.EventHandler(this.PrintType_CheckedChanged);
            // 
            // radioButtonPrintToPrinter
            // 
            resources.ApplyResources(this.radioButtonPrintToPrinter, "radioButtonPrintToPrinter");
            this.radioButtonPrintToPrinter.Checked = true;
            this.radioButtonPrintToPrinter.Name = "radioButtonPrintToPrinter";
            this.radioButtonPrintToPrinter.TabStop = true;
            this.radioButtonPrintToPrinter.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintInBlackAndWhite
            // 
            resources.ApplyResources(this.checkBoxPrintInBlackAndWhite, "checkBoxPrintInBlackAndWhite");
            this.checkBoxPrintInBlackAndWhite.Name = "checkBoxPrintInBlackAndWhite";
            this.checkBoxPrintInBlackAndWhite.UseVisualStyleBackColor = true;
            this.checkBoxPrintInBlackAndWhite.CheckedChanged += new System.EventHandler(this.checkBoxPrintInBlackAndWhite_CheckedChanged);
            // 
            // saveFileDialogPDFFileName
            // 
            this.saveFileDialogPDFFileName.DefaultExt = "pdf";
            resources.ApplyResources(this.saveFileDialogPDFFileName, "saveFileDialogPDFFileName");
            // 
            // formPrintSelectPrinterPaperScale
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxPrintInBlackAndWhite);
            this.Controls.Add(this.groupBoxPrintType);
            this.Controls.Add(this.buttonApplyScale);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.buttonEditBorderItems);
            this.Controls.Add(this.buttonPagesDelete);
            this.Controls.Add(this.buttonPagesAdd);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.listBoxPages);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ultraNumericEditorScale);
            this.Controls.Add(this.comboBoxBorderStyle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonSelectPrinter);
            this.Controls.Add(this.comboBoxPaperSize);
            this.Controls.Add(this.textBoxPrinterName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.DockAreas = ((BLASTPlanControls.Docking.DockAreas)(BLASTPlanControls.Docking.DockAreas.Float));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formPrintSelectPrinterPaperScale";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TabText = "Seleccionar Impressora/Papel/Escala";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.formPrintSelectPrinterPaperScale_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorScale)).EndInit();
            this.groupBoxPrintType.ResumeLayout(false);
            this.groupBoxPrintType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
