/*
 * Keeps process-wide static state for open drawings: a list of per-document settings objects and
 * one current settings object. ResetDocumentSettingsList rebuilds the list by scanning the main
 * form's MDI drawing windows, and it never changes DocumentSettings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using VectorDraw.Serialize;
using BLASTPlanSystem.Forms;

namespace BLASTPlanSystem.Globals
{
    public static class ActiveDocumentSettings
    {
        /// <summary>
        /// Shared by all callers; assigning AllDocumentSettingsObjects swaps the list that
        /// ResetDocumentSettingsList later clears and refills.
        /// </summary>
        static List<bpDocumentSettings> mAllDocumentSettingsObjects = new List<bpDocumentSettings>();
        public static List<bpDocumentSettings> AllDocumentSettingsObjects
        {
            get { return mAllDocumentSettingsObjects; }
            set { mAllDocumentSettingsObjects = value; }
        }

        /// <summary>
        /// Stays null until something assigns it.
        /// </summary>
        static bpDocumentSettings mDocumentSettings = null;
        public static bpDocumentSettings DocumentSettings
        {
            get { return mDocumentSettings; }
            set { mDocumentSettings = value; }
        }

        public static void ResetDocumentSettingsList(formBLASTPlanMain mainForm)
        {
            // Clearing first means settings from closed windows drop out, so the list reflects
            // only currently open drawings.
            mAllDocumentSettingsObjects.Clear();
            foreach (Form childForm in mainForm.MdiChildren)
            {
                // Other MDI child types carry no document and are skipped.
                if (childForm is formMDIDrawing)
                {
                    vdDocument thisDoc = ((formMDIDrawing)childForm).vdScrollableControlBase.BaseControl.ActiveDocument;
                    if (thisDoc != null)
                    {
                        bpDocumentSettings thisDocumentSettings 
                            = bpDocumentSettings.GetDocumentSettingsObjectFromDoc(
                                                        thisDoc);
                        // A document yielding no settings object adds nothing.
                        if (thisDocumentSettings != null)
                        {
                            // Stops duplicates when two windows return the same settings object.
                            if (!mAllDocumentSettingsObjects.Contains(thisDocumentSettings))
                            {
                                mAllDocumentSettingsObjects.Add(thisDocumentSettings);
                            }
                        }
                    }
                }
            }
        }
    }
}
