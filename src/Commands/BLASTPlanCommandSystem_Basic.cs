/*
 * Builds the editor's command table by appending one CommandFunction per command to
 * mCommandFunctionList. Each entry pairs an eCommand value with an assembly file name, a fully
 * qualified type name and a method name. Some entries instead pass three empty strings. Each entry
 * also carries a list of eCommandPermssion flags. Most entries are added every time. Two groups
 * depend on LicenseSystem flags read while the list is being built: the electronic-detonator and
 * charge-standard commands, and one data-points export. Nothing here runs a command; the entries
 * are data for whatever code reads mCommandFunctionList.
 */
using System.Collections.Generic;
using VectorDraw.Actions;
using VectorDraw.Professional.Command;

namespace BLASTPlanSystem.Commands
{
    /// <summary>
    /// Supplies the basic command set by overriding the list-building hook of
    /// BLASTPlanCommandSystem. It keeps no state of its own and writes only into
    /// mCommandFunctionList, which it does not declare.
    /// </summary>
    public class BLASTPlanCommandSystem_Basic : BLASTPlanCommandSystem
    {
        /// <summary>
        /// Appends 93 unconditional entries, 24 more when
        /// EnableElectronicDetonatorsAndChargeStandards is true, and 1 more when EnableSavePoints
        /// is true. With both flags true it adds 93 + 24 + 1 = 118 entries; with only the first
        /// true it adds 117; with only the second true it adds 94. It never clears the list and
        /// never checks whether an eCommand is already present, so running it on a list that
        /// already holds entries appends duplicates. The licence flags are read while it runs, so
        /// changing them later does not alter entries already added.
        /// </summary>
        protected override void SetCommandFunctionList()
        {
            // Open binds to vdCommandAction.OpenEx in VectorDraw.Professional.dll. It carries what
            // the later comments call the full set of twelve flags: NoDocument, Playback,
            // NoInitPoint, PrintMode, DecksPerDelay, InstantaneousChargePerDelay,
            // CancelBeforeExecute, NonElectricDetonators, ElectronicDetonators,
            // ElectronicTimingCalculate, XYZoneMaintenance and VibrationAnalysisCalculate. The
            // other entries are easiest to read as this set with flags removed or added.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandFileOpen, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "OpenEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,
                                                          CommandFunction.eCommandPermssion.PrintMode,CommandFunction.eCommandPermssion.DecksPerDelay, CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                          CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Save As keeps five flags: Playback, NoInitPoint, CancelBeforeExecute and both
            // detonator flags. Compared with Open it drops NoDocument, PrintMode, the two
            // per-delay flags and the three calculation flags (ElectronicTimingCalculate,
            // XYZoneMaintenance, VibrationAnalysisCalculate).
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandFileSaveAs, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "SaveAsEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Save has exactly the same five flags as Save As and binds to the VectorDraw SaveEx
            // method. Each entry builds its own list, so a change to one does not carry over to
            // the other.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandFileSave, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "SaveEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators }));



            // New (non-electric surface) carries the full twelve-flag set like Open, but its assembly,
            // type and method strings are all empty: the command handler runs it itself.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandFileNewSurfaceNonElectric, "", "", "", new List<CommandFunction.eCommandPermssion>()
            {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,
             CommandFunction.eCommandPermssion.PrintMode,CommandFunction.eCommandPermssion.DecksPerDelay, CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
             CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
             CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Exit has the same full flag set and empty method strings as New; the handler runs it.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandExit, "", "", "", new List<CommandFunction.eCommandPermssion>()
            {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,
             CommandFunction.eCommandPermssion.PrintMode,CommandFunction.eCommandPermssion.DecksPerDelay, CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
             CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
             CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Without braces, this check guards only the single Add that follows. When
            // EnableElectronicDetonatorsAndChargeStandards is false, New (electronic surface) gets
            // no entry at all, as its menu item is not built. The entry it guards uses the full
            // twelve-flag set with empty method strings.
            if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandFileNewSurfaceElectronic, "", "", "", new List<CommandFunction.eCommandPermssion>()
                {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,
             CommandFunction.eCommandPermssion.PrintMode,CommandFunction.eCommandPermssion.DecksPerDelay, CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
             CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
             CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));


            // Print runs ExtraCommands.BPPrintWindow in BLASTPlanSystem.dll.
            // Its list keeps DecksPerDelay and InstantaneousChargePerDelay.
            // It leaves out NoDocument, PrintMode and the three calculation flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandFilePrint, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPPrintWindow",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.DecksPerDelay,
                                                         CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Help uses the full twelve-flag set with empty method strings (the handler runs it).
            // Unlike Print, it includes NoDocument, PrintMode and all three calculation flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandHelp, "", "", "", new List<CommandFunction.eCommandPermssion>()
            {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,
             CommandFunction.eCommandPermssion.PrintMode,CommandFunction.eCommandPermssion.DecksPerDelay, CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
             CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
             CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Global settings keeps NoDocument and the three calculation flags. Unlike Help, it drops
            // PrintMode, DecksPerDelay and InstantaneousChargePerDelay, leaving nine flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandGlobalSettings, "", "", "", new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Advanced document settings has one of the shortest lists: NoInitPoint,
            // CancelBeforeExecute and both detonator flags. It has neither NoDocument nor
            // Playback, as it edits the open document.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandAdvancedDocumentSettings, "", "", "", new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Product maintenance keeps NoDocument and Playback beside NoInitPoint, CancelBeforeExecute
            // and both detonator flags. It has no PrintMode, per-delay or calculation flag.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandProductMaintenance, "", "", "", new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,
                                                          CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Export to drawing runs ExtraCommands.BPExportToDrawing with the same five flags as
            // Save and Save As.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandExportToDrawing, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPExportToDrawing",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Bitmap export shares its five-flag list with the drawing export and the drawing
            // import. Only the eCommand value and the method name differ among the three.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandExportToBitmap, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPExportToBitmap",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Like the document-properties guard, this check covers only the next statement. CSV
            // export is registered only under the electronic-detonator licence. Its list is just
            // CancelBeforeExecute and ElectronicDetonators, with no NonElectricDetonators,
            // NoInitPoint or Playback, which makes it one of the most restricted entries in the
            // table.
            if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandExportToCSV, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPExportToCSV",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Import from drawing uses the save-style five flags. The two saves, the two exports
            // and this import each build their own copy of that list, so changing the shared
            // pattern means editing all five entries.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandImportFromDrawing, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPImportFromDrawing",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators }));


            // Hole placement runs ExtraCommands.Hole with NoInitPoint, CancelBeforeExecute and
            // both detonator flags. Like every hole and tie editing entry that follows it, it
            // lists no Playback.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawHole, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands","Hole",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Dummy hole differs from Hole only by leaving out ElectronicDetonators. Of the two
            // detonator flags it names just NonElectricDetonators.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawDummyHole, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "DummyHole",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // Hole pattern uses exactly Hole's four-flag list, with both detonator flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawHolePattern, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "HolePattern",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Manual tie creation names only NonElectricDetonators, beside NoInitPoint and
            // CancelBeforeExecute. The licensed WireUp entries further down are the ones that name
            // ElectronicDetonators alone.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawHoleTie, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "HoleTie",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // Automatic tying repeats HoleTie's list exactly: NoInitPoint, CancelBeforeExecute and
            // NonElectricDetonators.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawAutoHoleTie, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "HoleTieAuto",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // The five entries in this braced block (WireUp, WireUpAuto, the two
            // IncrementalTimingArrow entries and VibrationMonitorPoint) are added only when
            // EnableElectronicDetonatorsAndChargeStandards is true. When it is false, none of the
            // five appears in the list.
            if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                // WireUp runs ExtraCommands.WireUp and names only ElectronicDetonators of the two
                // detonator flags, the reverse of HoleTie's choice.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawWireUp, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "WireUp",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // WireUpAuto has the same three flags as WireUp, just as HoleTieAuto repeats
                // HoleTie.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawAutoWireUp, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "WireUpAuto",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // IncrementalTimingArrow adds ElectronicTimingCalculate to WireUp's list. It is
                // the first entry in this block to carry a calculation flag.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawIncrementalTimingArrow, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "IncrementalTimingArrow",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate}));

                // The automatic timing arrow has the same four flags as IncrementalTimingArrow:
                // NoInitPoint, CancelBeforeExecute, ElectronicDetonators and
                // ElectronicTimingCalculate.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawAutoIncrementalTimingArrow, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "IncrementalTimingArrowAuto",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate}));
                // Although it sits in the licensed block, VibrationMonitorPoint names both
                // detonator flags plus VibrationAnalysisCalculate. So once the licence flag admits
                // it, its list does not restrict it to one detonator type.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawVibrationMonitorPoint, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "VibrationMonitorPoint",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                              CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));
            }

            // Initiation point is unconditional and names only NonElectricDetonators, beside
            // NoInitPoint and CancelBeforeExecute.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawInitiationPoint, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "InitiationPoint",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // Point selection calls ExtraCommands.PolygonSelect. Its list holds XYZoneMaintenance
            // and VibrationAnalysisCalculate beside NoInitPoint, CancelBeforeExecute and both
            // detonator flags, but not ElectronicTimingCalculate.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditPolygonSelect, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "PolygonSelect",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.XYZoneMaintenance,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate }));

            // The drawing entries from here through LeaderEx all use the same four flags:
            // NoInitPoint, CancelBeforeExecute and both detonator flags. All but DrawImage bind to
            // vdCommandAction in VectorDraw.Professional.dll.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawLine, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "LineEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Circle drawing uses the same four flags as line drawing and the VectorDraw CircleEx
            // method.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawCircle, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "CircleEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Text uses the same four-flag list, so it names no Playback, no PrintMode and no
            // calculation flag.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawText, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "TextEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Polyline follows the line pattern, with the same vdCommandAction type string as the
            // other VectorDraw-bound drawing entries.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawBench, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "PolylineEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Image placement is the only drawing entry in this run that calls into
            // BLASTPlanSystem.dll, running ExtraCommands.DrawImage. It keeps the same four flags
            // as the other drawing entries.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawImage, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "DrawImage",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Aligned dimensioning uses the four drawing flags and the VectorDraw DimAligned
            // method.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawDimensionsAlignedDimension, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "DimAligned",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Leader drawing uses the same four flags. It is the last of the drawing entries
            // before the edit commands, which add VibrationAnalysisCalculate.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrawLeader, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "LeaderEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators}));


            // Rotate, Erase, Copy, Move, Select and the two clipboard entries each use the four
            // drawing flags plus VibrationAnalysisCalculate. None of them lists
            // ElectronicTimingCalculate or XYZoneMaintenance.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditRotate, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "RotateEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Erase shares Rotate's five flags and binds to the VectorDraw EraseEx method.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditErase, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "EraseEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate }));

            // Copy is the only edit entry whose method name lacks the Ex suffix.
            // Its flags match Rotate's.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditCopy, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "Copy",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate }));

            // Move shares the same five edit flags as Rotate and Erase.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditMove, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "MoveEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Selection shares the five edit flags. It differs from PointSelect only by having no
            // XYZoneMaintenance and by running a VectorDraw method.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditSelect, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "SelectEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Clipboard copy uses the same five flags as the edit commands above.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditClipCopy, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ClipCopyEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Clipboard paste matches clipboard copy flag for flag.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditClipPaste, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ClipPasteEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Explode drops VibrationAnalysisCalculate and returns to the four-flag drawing list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandExplode, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ExplodeEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Distance runs ExtraCommands.Distance. Unlike the edit entries around it, it has no
            // CancelBeforeExecute but does list Playback, together with NoInitPoint, both
            // detonator flags and VibrationAnalysisCalculate.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditDistance, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "Distance",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicDetonators,CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Undo lists all three calculation flags alongside NoInitPoint, CancelBeforeExecute
            // and both detonator flags. It has no NoDocument, Playback, PrintMode or per-delay
            // flag, which gives seven flags in all.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditUndo, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "UndoEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate }));

            // Redo uses exactly Undo's seven flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditRedo, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "RedoEx",
                                                        new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));
            // Redraw carries every flag in the full set except NoDocument and CancelBeforeExecute.
            // RegenEx, the zoom entries and Pan repeat this ten-flag view list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditRedraw, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "RedrawEx",
                                                       new List<CommandFunction.eCommandPermssion>()
                                                       {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Regen has Redraw's ten flags and binds to the VectorDraw RegenEx method.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditRegen, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "RegenEx",
                                                        new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Selecting like ties names only NonElectricDetonators, as HoleTie does, with
            // NoInitPoint and CancelBeforeExecute.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditSelectLikeTies, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "SelectLikeTies",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // Changing a tie product runs a method on ChangeProducts rather than ExtraCommands,
            // still in BLASTPlanSystem.dll. It keeps the non-electric-only three-flag list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditChangeTieProduct, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ChangeProducts", "ChangeTieProduct",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // Changing a hole product uses the same ChangeProducts type and the same three flags,
            // so it also names NonElectricDetonators but not ElectronicDetonators.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditChangeHoleProduct, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ChangeProducts", "ChangeHoleProduct",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // ZoomExtentsSmaller runs a BLASTPlanSystem method rather than a VectorDraw one, yet
            // it carries the same ten flags as Redraw.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandZoomExtents, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ZoomExtentsSmaller",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // ZoomP_Ex binds to the VectorDraw method of the same name, using the ten-flag view
            // list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandZoomPrevious, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ZoomP_Ex",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // ZoomW_Ex uses the ten-flag view list and the VectorDraw method of the same name.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandZoomWindow, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ZoomW_Ex",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Zoom in keeps the same list, so zooming is governed by exactly the flags that govern
            // redraw.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandZoomIn, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ZoomIn_Ex",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Zoom out matches zoom in flag for flag.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandZoomOut, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ZoomOut_Ex",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Pan runs ExtraCommands.Pan in BLASTPlanSystem.dll with the ten-flag view list,
            // PrintMode included.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandZoomPan, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "Pan",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // CmdRotate3D drops PrintMode from the view list, leaving nine flags.
            // SetRotationCentre and the fixed View3D direction entries below use this same
            // nine-flag list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandView3DRotate3D, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "CmdRotate3D",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                        CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));
            // Setting the rotation centre uses the same nine flags as CmdRotate3D.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewSetRotationPoint, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "SetRotationCentre",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                         CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));
            // The top view, like each fixed View3D direction through View3D_VISW, binds to
            // vdCommandAction and uses the nine-flag list without PrintMode.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandView3DViewTop,"VectorDraw.Professional.dll","VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VTop",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                         CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The left view has the same nine flags as the top view.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandView3DViewLeft, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VLeft",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                         CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The right view has the same nine flags. The direction entries each build an
            // independent list, so a flag change has to be repeated in every one of them.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandView3DViewRight, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VRight",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                         CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The front view has the same nine-flag list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandView3DViewFront, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VFront",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                         CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The back view has the same nine-flag list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandView3DViewBack, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VBack",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                        CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // View3D_VINE binds to the VectorDraw method of that name with the same nine flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandView3DViewNorthEast, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VINE",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                        CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // View3D_VINW uses the same nine flags and the VectorDraw method of that name.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandView3DViewNorthWest, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VINW",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                        CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // View3D_VISE uses the same nine flags and the VectorDraw method of that name.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandView3DViewSouthEast, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VISE",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                        CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // View3D_VISW is the last fixed direction and keeps the same nine flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandView3DViewSouthWest, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VISW",
                                                        new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                        CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // ViewHideHoleId runs the ExtraCommands method of the same name and carries the
            // ten-flag view list, including PrintMode and both detonator flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideHoleId, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleId",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The surface firing time entry keeps NonElectricDetonators and
            // VibrationAnalysisCalculate from the view list. It drops ElectronicDetonators,
            // ElectronicTimingCalculate and XYZoneMaintenance, leaving seven flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideHoleSurfaceFiringTime, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleSurfaceFiringTime",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Unlike the surface firing time entry just above, the hole firing time entry keeps
            // the full ten-flag view list with both detonator flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideHoleHoleFiringTime, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleHoleFiringTime",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The delay time entry has six flags: Playback, NoInitPoint, PrintMode, the two
            // per-delay flags and NonElectricDetonators. It has no calculation flag.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideHoleDelayTime, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleDelayTime",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // The product number entry uses exactly the six flags of the delay time entry.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideHoleProductNo, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleProductNo",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators}));
            // The length entry goes back to the ten-flag view list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideHoleLength, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleLength",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The angle entry uses the ten-flag view list, the same as the length entry.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideHoleAngle, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleAngle",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The tracks entry uses the ten-flag view list as well.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideHoleTracks, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleTracks",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The tie id entry uses the six-flag non-electric list shared by the delay time and
            // product number entries.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideHoleTieId, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleTieId",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // This braced block adds one entry, and only when
            // EnableElectronicDetonatorsAndChargeStandards is true.
            if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                // The tie delay-time arrows entry lists ElectronicDetonators,
                // VibrationAnalysisCalculate and ElectronicTimingCalculate with the common display
                // flags. It has neither NonElectricDetonators nor XYZoneMaintenance.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideHookupId, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleTieId",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate, CommandFunction.eCommandPermssion.ElectronicTimingCalculate}));
            }

            // The bench entry is unconditional and uses the ten-flag view list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideBench, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideBench",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));
            // The four display entries in this block (electronic timing contour, XY zones,
            // vibration monitor points and Z timing zone surfaces) are added only under the
            // electronic-detonator licence flag.
            if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                // The timing contour entry lists ElectronicDetonators and
                // VibrationAnalysisCalculate beside Playback, NoInitPoint, PrintMode and the
                // per-delay flags. It has neither NonElectricDetonators nor
                // ElectronicTimingCalculate.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideElectronicTimingContour, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideElectronicTimingContour",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));



                // The XY zones entry lists ElectronicDetonators, ElectronicTimingCalculate and
                // VibrationAnalysisCalculate besides the common display flags.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideXYZones, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideXYZones",
                                                       new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

                // The vibration monitor points entry names both detonator flags and
                // ElectronicTimingCalculate with the common display flags. It is the only entry in
                // this licensed block that also lists NonElectricDetonators.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideVibrationMonitorPoints, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideVibrationMonitorPoints",
                                                       new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate}));

                // The Z timing zone surfaces entry lists ElectronicDetonators and
                // ElectronicTimingCalculate alongside the common display flags.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideZTimingZoneSurfaces, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideZTimingZoneSurfaces",
                                                       new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate}));
            }
            // The layers dialog entry has the common display flags and both detonator flags. It
            // has no calculation flag and no CancelBeforeExecute.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDialogLayers, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ShowLayersDialog",
                                                     new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Horizontal tiling carries NoDocument and every other flag in the full set except
            // CancelBeforeExecute. Like New, it names no assembly, type or method (the handler runs it).
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandWindowTileHorizontal, "", "", "",
                                                        new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Vertical tiling matches horizontal tiling flag for flag, with empty method strings
            // as well.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandWindowTileVertical, "", "", "",
                                                        new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // OsnapCen runs the ExtraCommands method of that name. Its seven flags are Playback,
            // NoInitPoint, both detonator flags and the three calculation flags; it has no
            // PrintMode, per-delay flag or CancelBeforeExecute.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditOSnapsCentre, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "OsnapCen",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // OsnapCancel uses the same seven flags as OsnapCen.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandEditOSnapsCancel, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "OsnapCancel",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The decks-per-delay calculation lists only CancelBeforeExecute and both detonator
            // flags. It has no NoInitPoint, which almost every other entry carries.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandCalculateDecksPerDelay, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "CalculateDecksPerDelay",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // The instantaneous-charge-per-delay calculation uses the same three flags as the
            // decks-per-delay calculation.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandCalculateInstantaneousChargePerDelay, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "CalculateInstantaneousChargePerDelay",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Contour calculation adds Playback, PrintMode and all three calculation flags to
            // those three, and it still has no NoInitPoint.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandCalculateContours, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "CalculateContours",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.PrintMode,CommandFunction.eCommandPermssion.CancelBeforeExecute, CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate,
                                                         CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Firing simulation lists Playback, CancelBeforeExecute and both detonator flags,
            // again without NoInitPoint.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandCalculateFiringSimulation, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "CalculateFiringSimulation",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.CancelBeforeExecute, CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Relief calculation adds PrintMode to the firing simulation's four flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandCalculateRelief, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "CalculateRelief",
                                                        new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.CancelBeforeExecute, CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // The used-items report is not licence-gated and names only NonElectricDetonators,
            // with Playback and CancelBeforeExecute.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandItemsUsedReport, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ReportUsedItems",
                                                       new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.CancelBeforeExecute, CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // The two reports in this braced block exist only when
            // EnableElectronicDetonatorsAndChargeStandards is true.
            if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                // The hookups report mirrors the used-items report but names ElectronicDetonators
                // instead of NonElectricDetonators.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandElectronicTimingHookupsReport, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ReportHookups",
                                                           new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // The charge sheet lists both detonator flags plus NoInitPoint, so once licensed
                // it is not tied to one detonator type.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandChargeSheetReport, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ReportChargeSheet",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));
            }

            // Drill pattern import is unconditional, with NoInitPoint, CancelBeforeExecute and
            // both detonator flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDrillPatternImport, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "DrillPatternImport",
                                                       new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // The start-up drill pattern import is unconditional and, like New, names no method (the
            // handler runs it). It uses the same four flags as drill pattern import.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandStartupDrillPatternImport, "", "", "",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // The ten entries from ElectronicTimingContourAndCalculate through
            // BPExportDataPointsDM are added only when
            // EnableElectronicDetonatorsAndChargeStandards is true. This block holds all four
            // timing-export entries.
            if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                // ElectronicTimingContourAndCalculate names only ElectronicDetonators of the
                // detonator flags, with NoInitPoint and CancelBeforeExecute.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandElectronicTimingContourAndCalculate, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ElectronicTimingContourAndCalculate",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // The four timing-export entries starting here are the only entries that carry
                // HideNoDocument. Each adds one export-specific flag after ElectronicDetonators,
                // so their lists differ only in that last flag.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandTeldaRiaTimingExport, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "TeldaRiaTimingExport",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.HideNoDocument , CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTeldaRia}));

                // The second timing export has the same HideNoDocument, NoInitPoint,
                // CancelBeforeExecute and ElectronicDetonators flags, plus its own export-specific
                // flag. None of the four exports lists NonElectricDetonators.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandZenneViaTimingExport, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ZenneViaTimingExport",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.HideNoDocument , CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicZenneVia}));

                // The third timing export is built the same way. Adding another export means
                // adding one more such entry with its own eCommand value and its own
                // export-specific flag.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandGalmevoTimingExport, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "GalmevoTimingExport",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.HideNoDocument ,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicGalmevo}));

                // The fourth timing export follows the same pattern: four shared flags plus one
                // export-specific flag.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandQuaronexTimingExport, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "QuaronexTimingExport",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.HideNoDocument , CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicQuaronex}));

                // The charge standard editor is licence-gated but names both detonator flags, with
                // NoInitPoint and CancelBeforeExecute.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandDocumentChargeStandardEditor, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "DocumentChargeStandardEditor",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // Setting a hole's charge standard uses the same four flags as the charge standard
                // editor.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandSetHoleChargeStandard, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "SetHoleChargeStandard",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // XY zone maintenance names only ElectronicDetonators, with NoInitPoint and
                // CancelBeforeExecute.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandXYZonesMaintenance, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "XYZonesMaintenance",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint , CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // This eCommand value shares its name with the VibrationAnalysisCalculate member
                // of eCommandPermssion, but the two belong to different enums. The entry's own
                // list is NoInitPoint, CancelBeforeExecute and both detonator flags.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandVibrationAnalysisCalculate, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "VibrationAnalysisCalculate",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators}));
                // BPExportDataPointsDM lists only CancelBeforeExecute and NonElectricDetonators.
                // It is the only entry in this licensed block without ElectronicDetonators.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandExportDataPointsDM, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPExportDataPointsDM",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators}));
            }

            // EnableSavePoints is separate from the electronic-detonator licence flag. This export
            // can therefore be present in a list that has none of the electronic entries, and the
            // reverse can also happen.
            if (BLASTPlanSystem.Licensing.LicenseSystem.EnableSavePoints)
            {
                // The 3D field data-points export uses NoInitPoint, CancelBeforeExecute and both
                // detonator flags.
                mCommandFunctionList.Add(new CommandFunction(eCommand.CommandExportDataPoints3DField, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPExportDataPoints3DField",
                                                              new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));
            }


            // Cascade and the following arrange icons, close all windows, about and New carry every
            // flag in the full set except NoDocument, eleven in all (about and New add NoDocument, as
            // they must run with no drawing open). None of them names a method: the handler runs them.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandWindowCascade, "", "", "",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Arrange icons uses the same eleven flags as cascade, with empty method strings.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandWindowArrangeIcons, "", "", "",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Close all windows has the same eleven flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandWindowCloseAllWindows, "", "", "",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // About has the same eleven flags plus NoDocument, and empty method strings.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandHelpAbout, "", "", "",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // New (asks for the document type) is the last of the five, with NoDocument like about.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandFileNew, "", "", "",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // View3D_Wire and View3D_Render use the same eleven flags as the window entries. Unlike
            // the fixed View3D directions, they include PrintMode and CancelBeforeExecute.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandRenderModeWire3D,"VectorDraw.Professional.dll","VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_Wire",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // View3D_Render matches View3D_Wire flag for flag and binds to the VectorDraw method
            // of the same name.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandRenderModeRender, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_Render",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The tie product selection window entry lists NonElectricDetonators and the three
            // calculation flags with the common display flags, but not ElectronicDetonators.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideTieProductSelection, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideTieProductSelectionWindow",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicTimingCalculate,
                                                         CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The product selection window entry uses the same nine flags as the tie product
            // selection window entry.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideProductSelection, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideProductSelectionWindow",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicTimingCalculate,
                                                         CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The properties window entry is the last one added. It carries the ten-flag view list
            // with both detonator flags, unlike the two product window entries before it.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CommandViewHideProperties, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHidePropertiesWindow",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

        }


    }
}
