using System;
using System.Collections.Generic;
using System.Text;

namespace BLASTPlanSystem.Commands
{
    public class CommandFunction
    {
        /// <summary>
        /// Command Type
        /// </summary>
        public eCommand CommandType
        {
            get { return mCommandType; }
            set { mCommandType = value; }
        }

        /// <summary>
        /// Command Name
        /// </summary>
        public string CommandName
        {
            get { return mCommandName; }
            set { mCommandName = value; }
        }

        /// <summary>
        /// EngineCommand Name
        /// </summary>
        public string CommandShortName
        {
            get { return mCommandShortName; }
            set { mCommandShortName = value; }
        }

        /// <summary>
        /// DLL Name
        /// </summary>
        public string DLLName
        {
            get { return mDLLName; }
            set { mDLLName = value; }
        }

        /// <summary>
        /// Class Name
        /// </summary>
        public string ClassName
        {
            get { return mClassName; }
            set { mClassName = value; }
        }

        /// <summary>
        /// Function Name
        /// </summary>
        public string FunctionName
        {
            get { return mFunctionName; }
            set { mFunctionName = value; }
        }

        /// <summary>
        /// Command Permissions
        /// </summary>
        public List<eCommandPermssion> CommandPermissions
        {
            get { return mCommandPermissions; }
            set { mCommandPermissions = value; }
        }

        //Command type
        private eCommand mCommandType = eCommand.CommandNone;
        //Command name
        private string mCommandName = string.Empty;
        //EngineCommand name
        private string mCommandShortName = string.Empty;
        //DLL name
        private string mDLLName = string.Empty;
        //Class Name
        private string mClassName = string.Empty;
        //Function Name
        private string mFunctionName = string.Empty;
        //Command Permissinos
        private List<eCommandPermssion> mCommandPermissions = null;

        /// <summary>
        /// Initilises an instance of the CommandFunction  
        /// 
        /// Uses Resources to get the user friendly string
        /// </summary>
        /// <param name="commandType"></param>
        /// <param name="dllName"></param>
        /// <param name="className"></param>
        /// <param name="functionName"></param>
        /// <param name="commandPermissions"></param>
        public CommandFunction(eCommand commandType, string dllName, string className, string functionName, List<eCommandPermssion> commandPermissions)
        {
            mCommandType = commandType;

            mCommandName = Properties.Resources.ResourceManager.GetString(commandType.ToString());

            if (mCommandName == null)
            {
                throw new Exception(
                    String.Format("Command Function {0} has no Name in Resources",
                                  commandType.ToString()));
            }

            mCommandShortName = Properties.Resources.ResourceManager.GetString(commandType.ToString() + "Short");

            if (mCommandShortName == null)
            {
                // commands without a short name in Resources get an empty one
                mCommandShortName = "";
            }

            mDLLName = dllName;
            mClassName = className;
            mFunctionName = functionName;
            mCommandPermissions = commandPermissions;
        }

        /// <summary>
        /// Returns the command line value
        /// </summary>
        /// <returns></returns>
        public string GetCommandLineSetString()
        {
            if ((mDLLName != string.Empty) && (mClassName != string.Empty) && (mFunctionName != string.Empty))
            {
                return (mCommandName + "," + mCommandShortName + "," + mDLLName + "," + mClassName + "," + mFunctionName);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Command object Permissions
        /// </summary>
        public enum eCommandPermssion
        {
            None,
            NoDocument,
            HideNoDocument,
            Playback,
            NoInitPoint,
            PrintMode,
            DecksPerDelay,
            InstantaneousChargePerDelay,
            CancelBeforeExecute,

            NonElectricDetonators,
            ElectronicDetonators,
            ElectronicTimingCalculate,

            XYZoneMaintenance,
            VibrationAnalysisCalculate,

            ElectronicTeldaRia,
            ElectronicZenneVia,
            ElectronicGalmevo,
            ElectronicQuaronex,
        };

    };
}
