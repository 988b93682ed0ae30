/*
 * Keeps a list of command functions that a subclass fills, and lets callers find a command by
 * name, short name or enum value to get its permissions. Initialise must run first: it creates the
 * list and calls the overridable SetCommandFunctionList, whose base version throws. The list can
 * also be written to a temporary file and loaded into a VectorDraw command line.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace BLASTPlanSystem.Commands
{
    public class BLASTPlanCommandSystem
    {
        public void Initialise()
        {
            mCommandFunctionList = new List<CommandFunction>();
            SetCommandFunctionList();
        }

        /// <summary>
        /// Each subclass used through Initialise must override this and add its entries to
        /// mCommandFunctionList.
        /// </summary>
        protected virtual void SetCommandFunctionList()
        {
            throw (new Exception("Must Override SetCommandFunctionList"));
        }

        public void ExportCommandFunctionsTovdCommandLine(VectorDraw.Professional.vdCommandLine.vdCommandLine commandLine)
        {
            string fileName = Path.GetTempFileName();
            using (StreamWriter sw = System.IO.File.CreateText(fileName))
            {
                string valueStr;
                foreach (CommandFunction cf in mCommandFunctionList)
                {
                    valueStr = cf.GetCommandLineSetString();
                    // Commands whose set string is empty are left out of the file.
                    if (valueStr != string.Empty)
                        sw.WriteLine(valueStr);
                }
            }

            // The folder, with a trailing backslash, and the file name are passed separately; the
            // temporary file is deleted once loading returns.
            commandLine.LoadCommands(Path.GetDirectoryName(fileName) + @"\", Path.GetFileName(fileName));

            File.Delete(fileName);
        }

        public void GetCommandByNamePermissions(string CommandName, out List<CommandFunction.eCommandPermssion> commandPermissions)
        {
            commandPermissions = null;

            if(CommandName != string.Empty)
                foreach (CommandFunction cmdF in mCommandFunctionList)
                {
                    // The match ignores case and accepts either the full or the short name; the
                    // first match wins. Permissions stay null when nothing matches or the name is
                    // empty.
                    if (string.Compare(cmdF.CommandName, CommandName, true) == 0 || string.Compare(cmdF.CommandShortName, CommandName, true) == 0)
                    {
                        commandPermissions = cmdF.CommandPermissions;
                        break;
                    }
                }
        }

        public string GetCommandFunctionName(eCommand command, out List<CommandFunction.eCommandPermssion> commandPermissions)
        {
            string commandName = string.Empty;
            commandPermissions = null;
            // CommandNone gives an empty name and null permissions without searching.
            if (command != eCommand.CommandNone)
            {
                foreach (CommandFunction cf in mCommandFunctionList)
                {
                    if (cf.CommandType == command)
                    {
                        commandName = cf.CommandName;
                        commandPermissions = cf.CommandPermissions;
                        break;
                    }
                }
            }
            return commandName;
        }

        /// <summary>
        /// This stays null until Initialise runs, so the methods that walk it need Initialise
        /// called first.
        /// </summary>
        protected List<CommandFunction> mCommandFunctionList=null;
    }
}
