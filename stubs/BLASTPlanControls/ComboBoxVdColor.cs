// Stand-in for BLASTPlanControls.ComboBoxVdColor (from the maker's own control library, which can't be had here): a
// drop-down box showing a colour value as its Converter writes it; opening it hands the value to Editor (a
// UITypeEditor, given the editor service that shows the editor's dialog or drop-down control) and keeps what comes
// back, raising ValueChanged.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace BLASTPlanControls
{
    public class ComboBoxVdColor : ComboBox, IServiceProvider, IWindowsFormsEditorService
    {
        private object mValue;
        private ToolStripDropDown mDropDown;

        public event EventHandler ValueChanged;

        public ComboBoxVdColor(IContainer container)
        {
            if (container != null)
                container.Add(this);
            DropDownStyle = ComboBoxStyle.DropDownList;
            DropDownHeight = 1;
        }

        public TypeConverter Converter { get; set; }
        public Type EditedType { get; set; }
        public UITypeEditor Editor { get; set; }

        public object Value
        {
            get { return mValue; }
            set
            {
                mValue = value;
                Items.Clear();
                Items.Add(Converter != null && value != null ? Converter.ConvertToString(value) : Convert.ToString(value));
                SelectedIndex = 0;
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            BeginInvoke((MethodInvoker)delegate
            {
                DroppedDown = false;
                if (Editor == null)
                    return;
                object edited = Editor.EditValue(null, this, mValue);
                if (edited != null)
                {
                    Value = edited;
                    if (ValueChanged != null)
                        ValueChanged(this, EventArgs.Empty);
                }
            });
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
        }

        DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog)
        {
            return dialog.ShowDialog(this);
        }

        void IWindowsFormsEditorService.DropDownControl(Control control)
        {
            mDropDown = new ToolStripDropDown();
            mDropDown.Items.Add(new ToolStripControlHost(control));
            mDropDown.Show(this, 0, Height);
            while (mDropDown.Visible)
                Application.DoEvents();
            mDropDown.Dispose();
        }

        void IWindowsFormsEditorService.CloseDropDown()
        {
            if (mDropDown != null)
                mDropDown.Close();
        }
    }
}
