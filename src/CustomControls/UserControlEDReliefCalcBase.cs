using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BLASTPlanSystem.Analysis;

namespace BLASTPlanSystem.CustomControls
{
    public class UserControlEDReliefCalcBase : System.Windows.Forms.UserControl
    {

        #region "UI components"
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region "Constructor and Dispose"
        public UserControlEDReliefCalcBase()
        {
            InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "Code related to the events or delegates that communicate with the parent windowsform"
        /// <summary>
        /// This variable holds the instance of function to invoke, when a button or form close is clicked.
        /// </summary>
        private classElectronicTimingCalculate.DelegateEDControlCommandFired mOnControlCommandFired = null;

        public classElectronicTimingCalculate.DelegateEDControlCommandFired OnControlCommandFired
        {
            get { return mOnControlCommandFired; }
            set { mOnControlCommandFired = value; }
        }

        /// <summary>
        /// This method invokes the delegate for the received command. This method is only used in this class.
        /// </summary>
        /// <param name="command">Command for event invokation</param>
        /// <param name="value">Associated value if any</param>
        protected void ControlCommandClicked(
                                            classElectronicTimingCalculate.eEDTimingCommand command,
                                            object value)
        {
            if (mOnControlCommandFired != null)
            {
                mOnControlCommandFired(command, mActiveSubObject, value);
            }
        }
        #endregion

        #region "Definitions associated with the all the objects this control may handle"
        protected object mActiveMainObject = null;

        public object ActiveMainObject
        {
            get { return mActiveMainObject; }
            set
            {
                mActiveMainObject = value;
                OnActiveObjectChanged();
            }
        }


        protected object mActiveSubObject = null;

        public object ActiveSubObject
        {
            get { return mActiveSubObject; }
            set
            {
                OnActiveObjectChanging();
                mActiveSubObject = value;
                OnActiveObjectChanged();
            }
        }



        protected virtual void OnActiveObjectChanged() { }
        protected virtual void OnActiveObjectChanging() { }
        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlEDReliefCalcBase));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserControlEDReliefCalcBase";
            this.ResumeLayout(false);

        }
    }
}
