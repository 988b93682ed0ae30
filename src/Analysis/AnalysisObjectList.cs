/*
 * Keeps a registry of analysis objects, each paired with its type, a command permission and a
 * shutdown flag, and fans document events out to them. Callers register entries with
 * AddObjectToList, and later document-change, set-mode and closing calls walk every entry in
 * insertion order. Most of those calls act only on entries whose InMode is true. Permission checks
 * and name lookups scan the same list linearly. A type can be shut down directly, or its shutdown
 * can be queued as a command on the main form's command line.
 */
using System;
using System.Collections.Generic;

using BLASTPlanSystem.Commands;
using BLASTPlanSystem.Properties;
using BLASTPlanSystem.Menus;

namespace BLASTPlanSystem.Analysis
{
    public class AnalysisObjectList
    {
        /// <summary>
        /// Entries stay in registration order and duplicates are not rejected, so the same type can
        /// appear twice and a lookup returns the first match.
        /// </summary>
        private List<AnalysisObjectForList> mObjectList = new List<AnalysisObjectForList>();

        public AnalysisObjectList()
        {
        }
        public void AddObjectToList(Type objectType, AnalysisObjectBase analObject, CommandFunction.eCommandPermssion commandPermission, bool doCommandCancelOnShutdown)
        {
            AnalysisObjectForList objToAdd = new AnalysisObjectForList(objectType, analObject, commandPermission, doCommandCancelOnShutdown);
            mObjectList.Add(objToAdd);
        }

        /// <summary>
        /// Returns false as soon as any active entry has a permission missing from the given list,
        /// and inactive entries are ignored. An empty registry yields true. For example, one active
        /// entry with permission X checked against a list without X gives false.
        /// </summary>
        public bool CheckCommandPermissionsForList(List<CommandFunction.eCommandPermssion> commandPermissionsList)
        {
            bool doOk=true;
            foreach (AnalysisObjectForList aofl in mObjectList)
            {
                if (aofl.AnalysisObject.InMode == true)
                {
                    if (commandPermissionsList.Contains(aofl.CommandPermissionType) == false)
                    {
                        doOk = false;
                        break;
                    }
                }
            }
            return doOk;
        }

        public AnalysisObjectForList GetAnalysisObjectForListViaObjectName(string objName)
        {
            AnalysisObjectForList returnVal=null;

            foreach (AnalysisObjectForList aofl in mObjectList)
            {
                // Type.ToString gives the namespace-qualified type name, so objName must match
                // that full name exactly and case-sensitively. No match leaves the result null.
                if (string.Compare(aofl.AnalysisObjectType.ToString(), objName) == 0)
                {
                    returnVal = aofl;
                    break;
                }

            }

            return returnVal;

        }

        public void DoDocumentChanged(bool OkToCalc)
        {
            foreach (AnalysisObjectForList obj in mObjectList)
            {
                // SetMode receives the entry's current InMode, so each object's mode is re-applied
                // rather than switched, now with the new OkToCalc value.
                AnalysisObjectBase.SetMode(obj.AnalysisObjectType, obj.AnalysisObject.InMode,false, OkToCalc);
                // Only active objects refresh their form state after the mode is re-applied.
                if (obj.AnalysisObject.InMode == true)
                {
                    obj.AnalysisObject.SetFormState();
                }
            }
        }

        public void DoDocumentClosing()
        {
            foreach (AnalysisObjectForList obj in mObjectList)
            {
                if (obj.AnalysisObject.InMode == true)
                {
                    obj.AnalysisObject.Shutdown();
                }
            }
        }

        /// <summary>
        /// Re-applies each entry's current mode with OkToCalcState, without the form-state refresh
        /// that DoDocumentChanged performs.
        /// </summary>
        public void DoSetMode(bool doOkToCalc, bool OkToCalcState)
        {
            foreach (AnalysisObjectForList obj in mObjectList)
            {
                AnalysisObjectBase.SetMode(obj.AnalysisObjectType, obj.AnalysisObject.InMode, false, OkToCalcState);
            }

        }

        public void DoShutdownForType(Type mBaseObjectType)
        {
            foreach (AnalysisObjectForList obj in mObjectList)
            {
                // Type equality here is exact, so entries registered under a derived or base type
                // are not shut down.
                if (obj.AnalysisObjectType == mBaseObjectType)
                {
                    if (obj.AnalysisObject.InMode == true)
                    {
                        obj.AnalysisObject.Shutdown();
                    }
                };
            }
        }
        public void DoShutdownForTypePostExecute(Type mBaseObjectType)
        {
            // Appends the type name to the resource command prefix and posts the command to the
            // main command line instead of shutting anything down now. The list itself is not
            // read.
            BLASTPlanMenuController.MainForm.commandLine.PostExecuteCommand(Resources.CommandShutDownAnalysisObject + mBaseObjectType.ToString());
        }
    }

    /// <summary>
    /// Holds one registry entry. The constructor fills all four fields, and the setters allow each
    /// one to be replaced later.
    /// </summary>
    public class AnalysisObjectForList
    {
        private Type mAnalysisObjectType = null;
        private AnalysisObjectBase mAnalysisObject = null;
        private CommandFunction.eCommandPermssion mCommandPermissionType = CommandFunction.eCommandPermssion.None;
        private bool mDoShutdownCancelCommands = false;

        public Type AnalysisObjectType
        {
            get { return mAnalysisObjectType; }
            set { mAnalysisObjectType = value; }
        }

        public AnalysisObjectBase AnalysisObject
        {
            get { return mAnalysisObject; }
            set { mAnalysisObject = value; }
        }
        public CommandFunction.eCommandPermssion CommandPermissionType
        {
            get { return mCommandPermissionType; }
            set { mCommandPermissionType = value; }
        }

        public bool DoShutdownCancelCommands
        {
            get { return mDoShutdownCancelCommands; }
            set { mDoShutdownCancelCommands = value; }
        }

        public AnalysisObjectForList(Type objectType, AnalysisObjectBase analObject, CommandFunction.eCommandPermssion commandPermission, bool doShutDownCancelCommands)
        {
            mAnalysisObjectType = objectType;
            mAnalysisObject = analObject;
            mCommandPermissionType = commandPermission;
            mDoShutdownCancelCommands = doShutDownCancelCommands;
        }
    }
}
