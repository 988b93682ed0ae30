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
            mCommandFunctionList.Add(new CommandFunction(eCommand.OpenEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "OpenEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,
                                                          CommandFunction.eCommandPermssion.PrintMode,CommandFunction.eCommandPermssion.DecksPerDelay, CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                          CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Save As keeps five flags: Playback, NoInitPoint, CancelBeforeExecute and both
            // detonator flags. Compared with Open it drops NoDocument, PrintMode, the two
            // per-delay flags and the three calculation flags (ElectronicTimingCalculate,
            // XYZoneMaintenance, VibrationAnalysisCalculate).
            mCommandFunctionList.Add(new CommandFunction(eCommand.SaveAsEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "SaveAsEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Save has exactly the same five flags as Save As and binds to the VectorDraw SaveEx
            // method. Each entry builds its own list, so a change to one does not carry over to
            // the other.
            mCommandFunctionList.Add(new CommandFunction(eCommand.SaveEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "SaveEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators }));



            // New carries the full twelve-flag set like Open, but its assembly, type and method
            // strings are all empty. This entry therefore names no method to invoke.
            mCommandFunctionList.Add(new CommandFunction(eCommand.NewEx, "", "", "", new List<CommandFunction.eCommandPermssion>()
            {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,
             CommandFunction.eCommandPermssion.PrintMode,CommandFunction.eCommandPermssion.DecksPerDelay, CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
             CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
             CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Exit has the same full flag set and empty method strings as New; the two entries
            // differ only in their eCommand value.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ExitEx, "", "", "", new List<CommandFunction.eCommandPermssion>()
            {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,
             CommandFunction.eCommandPermssion.PrintMode,CommandFunction.eCommandPermssion.DecksPerDelay, CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
             CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
             CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Without braces, this check guards only the single Add that follows. When
            // EnableElectronicDetonatorsAndChargeStandards is false at build time, document
            // properties gets no entry at all, not an entry with fewer flags. The entry it guards
            // uses the full twelve-flag set with empty method strings.
            if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                mCommandFunctionList.Add(new CommandFunction(eCommand.DocumentPropertiesEx, "", "", "", new List<CommandFunction.eCommandPermssion>()
                {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,
             CommandFunction.eCommandPermssion.PrintMode,CommandFunction.eCommandPermssion.DecksPerDelay, CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
             CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
             CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));


            // BPPrintWindow names its command through CommandElements.eCommand rather than the
            // bare eCommand used elsewhere, and runs ExtraCommands.BPPrintWindow in
            // BLASTPlanSystem.dll. Its list keeps DecksPerDelay and InstantaneousChargePerDelay.
            // It leaves out NoDocument, PrintMode and the three calculation flags.
            mCommandFunctionList.Add(new CommandFunction(CommandElements.eCommand.BPPrintWindow, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPPrintWindow",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.DecksPerDelay,
                                                         CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Print uses the full twelve-flag set with empty method strings. Unlike BPPrintWindow,
            // it includes NoDocument, PrintMode and all three calculation flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.PrintEx, "", "", "", new List<CommandFunction.eCommandPermssion>()
            {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,
             CommandFunction.eCommandPermssion.PrintMode,CommandFunction.eCommandPermssion.DecksPerDelay, CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
             CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
             CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Print setup keeps NoDocument and the three calculation flags. Unlike Print, it drops
            // PrintMode, DecksPerDelay and InstantaneousChargePerDelay, leaving nine flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.PrintSetupEx, "", "", "", new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Print preview has one of the shortest lists of the print group: NoInitPoint,
            // CancelBeforeExecute and both detonator flags. It has neither NoDocument nor
            // Playback, which every other print-related entry above lists.
            mCommandFunctionList.Add(new CommandFunction(eCommand.PrintPreviewEx, "", "", "", new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Plot to file keeps NoDocument and Playback beside NoInitPoint, CancelBeforeExecute
            // and both detonator flags. It has no PrintMode, per-delay or calculation flag.
            mCommandFunctionList.Add(new CommandFunction(eCommand.PlotToFileEx, "", "", "", new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,
                                                          CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Export to drawing runs ExtraCommands.BPExportToDrawing with the same five flags as
            // Save and Save As.
            mCommandFunctionList.Add(new CommandFunction(eCommand.BPExportToDrawing, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPExportToDrawing",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Bitmap export shares its five-flag list with the drawing export and the drawing
            // import. Only the eCommand value and the method name differ among the three.
            mCommandFunctionList.Add(new CommandFunction(eCommand.BPExportToBitmap, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPExportToBitmap",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Like the document-properties guard, this check covers only the next statement. CSV
            // export is registered only under the electronic-detonator licence. Its list is just
            // CancelBeforeExecute and ElectronicDetonators, with no NonElectricDetonators,
            // NoInitPoint or Playback, which makes it one of the most restricted entries in the
            // table.
            if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                mCommandFunctionList.Add(new CommandFunction(eCommand.BPExportToCSV, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPExportToCSV",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Import from drawing uses the save-style five flags. The two saves, the two exports
            // and this import each build their own copy of that list, so changing the shared
            // pattern means editing all five entries.
            mCommandFunctionList.Add(new CommandFunction(eCommand.BPImportFromDrawing, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPImportFromDrawing",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators }));


            // Hole placement runs ExtraCommands.Hole with NoInitPoint, CancelBeforeExecute and
            // both detonator flags. Like every hole and tie editing entry that follows it, it
            // lists no Playback.
            mCommandFunctionList.Add(new CommandFunction(eCommand.Hole, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands","Hole",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Dummy hole differs from Hole only by leaving out ElectronicDetonators. Of the two
            // detonator flags it names just NonElectricDetonators.
            mCommandFunctionList.Add(new CommandFunction(eCommand.DummyHole, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "DummyHole",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // Hole pattern uses exactly Hole's four-flag list, with both detonator flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.HolePattern, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "HolePattern",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Manual tie creation names only NonElectricDetonators, beside NoInitPoint and
            // CancelBeforeExecute. The licensed WireUp entries further down are the ones that name
            // ElectronicDetonators alone.
            mCommandFunctionList.Add(new CommandFunction(eCommand.HoleTie, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "HoleTie",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // Automatic tying repeats HoleTie's list exactly: NoInitPoint, CancelBeforeExecute and
            // NonElectricDetonators.
            mCommandFunctionList.Add(new CommandFunction(eCommand.HoleTieAuto, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "HoleTieAuto",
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
                mCommandFunctionList.Add(new CommandFunction(eCommand.WireUp, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "WireUp",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // WireUpAuto has the same three flags as WireUp, just as HoleTieAuto repeats
                // HoleTie.
                mCommandFunctionList.Add(new CommandFunction(eCommand.WireUpAuto, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "WireUpAuto",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // IncrementalTimingArrow adds ElectronicTimingCalculate to WireUp's list. It is
                // the first entry in this block to carry a calculation flag.
                mCommandFunctionList.Add(new CommandFunction(eCommand.IncrementalTimingArrow, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "IncrementalTimingArrow",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate}));

                // The automatic timing arrow has the same four flags as IncrementalTimingArrow:
                // NoInitPoint, CancelBeforeExecute, ElectronicDetonators and
                // ElectronicTimingCalculate.
                mCommandFunctionList.Add(new CommandFunction(eCommand.IncrementalTimingArrowAuto, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "IncrementalTimingArrowAuto",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate}));
                // Although it sits in the licensed block, VibrationMonitorPoint names both
                // detonator flags plus VibrationAnalysisCalculate. So once the licence flag admits
                // it, its list does not restrict it to one detonator type.
                mCommandFunctionList.Add(new CommandFunction(eCommand.VibrationMonitorPoint, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "VibrationMonitorPoint",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                              CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));
            }

            // Initiation point is unconditional and names only NonElectricDetonators, beside
            // NoInitPoint and CancelBeforeExecute.
            mCommandFunctionList.Add(new CommandFunction(eCommand.InitiationPoint, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "InitiationPoint",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // Point selection calls ExtraCommands.PolygonSelect. Its list holds XYZoneMaintenance
            // and VibrationAnalysisCalculate beside NoInitPoint, CancelBeforeExecute and both
            // detonator flags, but not ElectronicTimingCalculate.
            mCommandFunctionList.Add(new CommandFunction(eCommand.PointSelect, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "PolygonSelect",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.XYZoneMaintenance,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate }));

            // The drawing entries from here through LeaderEx all use the same four flags:
            // NoInitPoint, CancelBeforeExecute and both detonator flags. All but DrawImage bind to
            // vdCommandAction in VectorDraw.Professional.dll.
            mCommandFunctionList.Add(new CommandFunction(eCommand.LineEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "LineEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Circle drawing uses the same four flags as line drawing and the VectorDraw CircleEx
            // method.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CircleEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "CircleEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicDetonators }));

            // Text uses the same four-flag list, so it names no Playback, no PrintMode and no
            // calculation flag.
            mCommandFunctionList.Add(new CommandFunction(eCommand.TextEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "TextEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Polyline follows the line pattern, with the same vdCommandAction type string as the
            // other VectorDraw-bound drawing entries.
            mCommandFunctionList.Add(new CommandFunction(eCommand.PolylineEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "PolylineEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Image placement is the only drawing entry in this run that calls into
            // BLASTPlanSystem.dll, running ExtraCommands.DrawImage. It keeps the same four flags
            // as the other drawing entries.
            mCommandFunctionList.Add(new CommandFunction(eCommand.DrawImage, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "DrawImage",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Aligned dimensioning uses the four drawing flags and the VectorDraw DimAligned
            // method.
            mCommandFunctionList.Add(new CommandFunction(eCommand.DimAligned, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "DimAligned",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Leader drawing uses the same four flags. It is the last of the drawing entries
            // before the edit commands, which add VibrationAnalysisCalculate.
            mCommandFunctionList.Add(new CommandFunction(eCommand.LeaderEx, "VectorDraw.Professional.dll", "  VectorDraw.Professional.ActionUtilities.vdCommandAction", "LeaderEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators}));


            // Rotate, Erase, Copy, Move, Select and the two clipboard entries each use the four
            // drawing flags plus VibrationAnalysisCalculate. None of them lists
            // ElectronicTimingCalculate or XYZoneMaintenance.
            mCommandFunctionList.Add(new CommandFunction(eCommand.RotateEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "RotateEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Erase shares Rotate's five flags and binds to the VectorDraw EraseEx method.
            mCommandFunctionList.Add(new CommandFunction(eCommand.EraseEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "EraseEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate }));

            // Copy is the only edit entry whose eCommand value and method name lack the Ex suffix.
            // Its flags match Rotate's.
            mCommandFunctionList.Add(new CommandFunction(eCommand.Copy, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "Copy",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate }));

            // Move shares the same five edit flags as Rotate and Erase.
            mCommandFunctionList.Add(new CommandFunction(eCommand.MoveEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "MoveEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Selection shares the five edit flags. It differs from PointSelect only by having no
            // XYZoneMaintenance and by running a VectorDraw method.
            mCommandFunctionList.Add(new CommandFunction(eCommand.SelectEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "SelectEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Clipboard copy uses the same five flags as the edit commands above.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ClipCopyEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ClipCopyEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Clipboard paste matches clipboard copy flag for flag.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ClipPasteEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ClipPasteEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Explode drops VibrationAnalysisCalculate and returns to the four-flag drawing list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ExplodeEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ExplodeEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Distance runs ExtraCommands.Distance. Unlike the edit entries around it, it has no
            // CancelBeforeExecute but does list Playback, together with NoInitPoint, both
            // detonator flags and VibrationAnalysisCalculate.
            mCommandFunctionList.Add(new CommandFunction(eCommand.Distance, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "Distance",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicDetonators,CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Undo lists all three calculation flags alongside NoInitPoint, CancelBeforeExecute
            // and both detonator flags. It has no NoDocument, Playback, PrintMode or per-delay
            // flag, which gives seven flags in all.
            mCommandFunctionList.Add(new CommandFunction(eCommand.UndoEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "UndoEx",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate }));

            // Redo uses exactly Undo's seven flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.RedoEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "RedoEx",
                                                        new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                          CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));
            // Redraw carries every flag in the full set except NoDocument and CancelBeforeExecute.
            // RegenEx, the zoom entries and Pan repeat this ten-flag view list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.RedrawEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "RedrawEx",
                                                       new List<CommandFunction.eCommandPermssion>()
                                                       {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Regen has Redraw's ten flags and binds to the VectorDraw RegenEx method.
            mCommandFunctionList.Add(new CommandFunction(eCommand.RegenEx, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "RegenEx",
                                                        new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Selecting like ties names only NonElectricDetonators, as HoleTie does, with
            // NoInitPoint and CancelBeforeExecute.
            mCommandFunctionList.Add(new CommandFunction(eCommand.SelectLikeTies, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "SelectLikeTies",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // Changing a tie product runs a method on ChangeProducts rather than ExtraCommands,
            // still in BLASTPlanSystem.dll. It keeps the non-electric-only three-flag list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ChangeTieProduct, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ChangeProducts", "ChangeTieProduct",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // Changing a hole product uses the same ChangeProducts type and the same three flags,
            // so it also names NonElectricDetonators but not ElectronicDetonators.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ChangeHoleProduct, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ChangeProducts", "ChangeHoleProduct",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // ZoomExtentsSmaller runs a BLASTPlanSystem method rather than a VectorDraw one, yet
            // it carries the same ten flags as Redraw.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ZoomExtentsSmaller, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ZoomExtentsSmaller",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // ZoomP_Ex binds to the VectorDraw method of the same name, using the ten-flag view
            // list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ZoomP_Ex, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ZoomP_Ex",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // ZoomW_Ex uses the ten-flag view list and the VectorDraw method of the same name.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ZoomW_Ex, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ZoomW_Ex",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Zoom in keeps the same list, so zooming is governed by exactly the flags that govern
            // redraw.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ZoomIn_Ex, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ZoomIn_Ex",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Zoom out matches zoom in flag for flag.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ZoomOut_Ex, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "ZoomOut_Ex",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Pan runs ExtraCommands.Pan in BLASTPlanSystem.dll with the ten-flag view list,
            // PrintMode included.
            mCommandFunctionList.Add(new CommandFunction(eCommand.Pan, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "Pan",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                        CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // CmdRotate3D drops PrintMode from the view list, leaving nine flags.
            // SetRotationCentre and the fixed View3D direction entries below use this same
            // nine-flag list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CmdRotate3D, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "CmdRotate3D",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                        CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));
            // Setting the rotation centre uses the same nine flags as CmdRotate3D.
            mCommandFunctionList.Add(new CommandFunction(eCommand.SetRotationCentre, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "SetRotationCentre",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                         CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));
            // The top view, like each fixed View3D direction through View3D_VISW, binds to
            // vdCommandAction and uses the nine-flag list without PrintMode.
            mCommandFunctionList.Add(new CommandFunction(eCommand.View3D_VTop,"VectorDraw.Professional.dll","VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VTop",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                         CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The left view has the same nine flags as the top view.
            mCommandFunctionList.Add(new CommandFunction(eCommand.View3D_VLeft, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VLeft",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                         CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The right view has the same nine flags. The direction entries each build an
            // independent list, so a flag change has to be repeated in every one of them.
            mCommandFunctionList.Add(new CommandFunction(eCommand.View3D_VRight, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VRight",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                         CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The front view has the same nine-flag list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.View3D_VFront, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VFront",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                         CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The back view has the same nine-flag list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.View3D_VBack, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VBack",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                        CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // View3D_VINE binds to the VectorDraw method of that name with the same nine flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.View3D_VINE, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VINE",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                        CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // View3D_VINW uses the same nine flags and the VectorDraw method of that name.
            mCommandFunctionList.Add(new CommandFunction(eCommand.View3D_VINW, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VINW",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                        CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // View3D_VISE uses the same nine flags and the VectorDraw method of that name.
            mCommandFunctionList.Add(new CommandFunction(eCommand.View3D_VISE, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VISE",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                        CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // View3D_VISW is the last fixed direction and keeps the same nine flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.View3D_VISW, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_VISW",
                                                        new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.DecksPerDelay,
                                                        CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // ViewHideHoleId runs the ExtraCommands method of the same name and carries the
            // ten-flag view list, including PrintMode and both detonator flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideHoleId, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleId",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The surface firing time entry keeps NonElectricDetonators and
            // VibrationAnalysisCalculate from the view list. It drops ElectronicDetonators,
            // ElectronicTimingCalculate and XYZoneMaintenance, leaving seven flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideHoleSurfaceFiringTime, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleSurfaceFiringTime",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Unlike the surface firing time entry just above, the hole firing time entry keeps
            // the full ten-flag view list with both detonator flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideHoleHoleFiringTime, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleHoleFiringTime",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The delay time entry has six flags: Playback, NoInitPoint, PrintMode, the two
            // per-delay flags and NonElectricDetonators. It has no calculation flag.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideHoleDelayTime, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleDelayTime",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // The product number entry uses exactly the six flags of the delay time entry.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideHoleProductNo, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleProductNo",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators}));
            // The length entry goes back to the ten-flag view list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideHoleLength, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleLength",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The angle entry uses the ten-flag view list, the same as the length entry.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideHoleAngle, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleAngle",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The tracks entry uses the ten-flag view list as well.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideHoleTracks, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleTracks",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The tie id entry uses the six-flag non-electric list shared by the delay time and
            // product number entries.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideTieId, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleTieId",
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
                mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideTieDelayTimeArrows, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideHoleTieId",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                             {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate, CommandFunction.eCommandPermssion.ElectronicTimingCalculate}));
            }

            // The bench entry is unconditional and uses the ten-flag view list.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideBench, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideBench",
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
                mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideElectronicTimingContour, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideElectronicTimingContour",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));



                // The XY zones entry lists ElectronicDetonators, ElectronicTimingCalculate and
                // VibrationAnalysisCalculate besides the common display flags.
                mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideXYZones, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideXYZones",
                                                       new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

                // The vibration monitor points entry names both detonator flags and
                // ElectronicTimingCalculate with the common display flags. It is the only entry in
                // this licensed block that also lists NonElectricDetonators.
                mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideVibrationMonitorPoints, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideVibrationMonitorPoints",
                                                       new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate}));

                // The Z timing zone surfaces entry lists ElectronicDetonators and
                // ElectronicTimingCalculate alongside the common display flags.
                mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideZTimingZoneSurfaces, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideZTimingZoneSurfaces",
                                                       new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate}));
            }
            // The layers dialog entry has the common display flags and both detonator flags. It
            // has no calculation flag and no CancelBeforeExecute.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ShowLayersDialog, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ShowLayersDialog",
                                                     new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Horizontal tiling carries NoDocument and every other flag in the full set except
            // CancelBeforeExecute. Like New, it names no assembly, type or method.
            mCommandFunctionList.Add(new CommandFunction(eCommand.HorizontalTileviewsEx, "", "", "",
                                                        new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Vertical tiling matches horizontal tiling flag for flag, with empty method strings
            // as well.
            mCommandFunctionList.Add(new CommandFunction(eCommand.VerticalTileviewsEx, "", "", "",
                                                        new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.NoDocument,CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // OsnapCen runs the ExtraCommands method of that name. Its seven flags are Playback,
            // NoInitPoint, both detonator flags and the three calculation flags; it has no
            // PrintMode, per-delay flag or CancelBeforeExecute.
            mCommandFunctionList.Add(new CommandFunction(eCommand.OsnapCen, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "OsnapCen",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // OsnapCancel uses the same seven flags as OsnapCen.
            mCommandFunctionList.Add(new CommandFunction(eCommand.OsnapCancel, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "OsnapCancel",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The decks-per-delay calculation lists only CancelBeforeExecute and both detonator
            // flags. It has no NoInitPoint, which almost every other entry carries.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CalculateDecksPerDelay, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "CalculateDecksPerDelay",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // The instantaneous-charge-per-delay calculation uses the same three flags as the
            // decks-per-delay calculation.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CalculateInstantaneousChargePerDelay, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "CalculateInstantaneousChargePerDelay",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Contour calculation adds Playback, PrintMode and all three calculation flags to
            // those three, and it still has no NoInitPoint.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CalculateContours, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "CalculateContours",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.PrintMode,CommandFunction.eCommandPermssion.CancelBeforeExecute, CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTimingCalculate,
                                                         CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // Firing simulation lists Playback, CancelBeforeExecute and both detonator flags,
            // again without NoInitPoint.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CalculateFiringSimulation, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "CalculateFiringSimulation",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.CancelBeforeExecute, CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Relief calculation adds PrintMode to the firing simulation's four flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.CalculateRelief, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "CalculateRelief",
                                                        new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.CancelBeforeExecute, CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // The used-items report is not licence-gated and names only NonElectricDetonators,
            // with Playback and CancelBeforeExecute.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ReportUsedItems, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ReportUsedItems",
                                                       new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.CancelBeforeExecute, CommandFunction.eCommandPermssion.NonElectricDetonators}));

            // The two reports in this braced block exist only when
            // EnableElectronicDetonatorsAndChargeStandards is true.
            if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                // The hookups report mirrors the used-items report but names ElectronicDetonators
                // instead of NonElectricDetonators.
                mCommandFunctionList.Add(new CommandFunction(eCommand.ReportHookups, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ReportHookups",
                                                           new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // The charge sheet lists both detonator flags plus NoInitPoint, so once licensed
                // it is not tied to one detonator type.
                mCommandFunctionList.Add(new CommandFunction(eCommand.ReportChargeSheet, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ReportChargeSheet",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));
            }

            // Drill pattern import is unconditional, with NoInitPoint, CancelBeforeExecute and
            // both detonator flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.DrillPatternImport, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "DrillPatternImport",
                                                       new List<CommandFunction.eCommandPermssion>()
                                                        {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                          CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

            // Defining XY zones is unconditional and, like New, names no method. It uses the same
            // four flags as drill pattern import.
            mCommandFunctionList.Add(new CommandFunction(eCommand.XYZonesDefineEx, "", "", "",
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
                mCommandFunctionList.Add(new CommandFunction(eCommand.ElectronicTimingContourAndCalculate, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ElectronicTimingContourAndCalculate",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // The four timing-export entries starting here are the only entries that carry
                // HideNoDocument. Each adds one export-specific flag after ElectronicDetonators,
                // so their lists differ only in that last flag.
                mCommandFunctionList.Add(new CommandFunction(eCommand.TeldaRiaTimingExport, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "TeldaRiaTimingExport",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.HideNoDocument , CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicTeldaRia}));

                // The second timing export has the same HideNoDocument, NoInitPoint,
                // CancelBeforeExecute and ElectronicDetonators flags, plus its own export-specific
                // flag. None of the four exports lists NonElectricDetonators.
                mCommandFunctionList.Add(new CommandFunction(eCommand.ZenneViaTimingExport, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ZenneViaTimingExport",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.HideNoDocument , CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicZenneVia}));

                // The third timing export is built the same way. Adding another export means
                // adding one more such entry with its own eCommand value and its own
                // export-specific flag.
                mCommandFunctionList.Add(new CommandFunction(eCommand.GalmevoTimingExport, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "GalmevoTimingExport",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.HideNoDocument ,CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicGalmevo}));

                // The fourth timing export follows the same pattern: four shared flags plus one
                // export-specific flag.
                mCommandFunctionList.Add(new CommandFunction(eCommand.QuaronexTimingExport, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "QuaronexTimingExport",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.HideNoDocument , CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators, CommandFunction.eCommandPermssion.ElectronicQuaronex}));

                // The charge standard editor is licence-gated but names both detonator flags, with
                // NoInitPoint and CancelBeforeExecute.
                mCommandFunctionList.Add(new CommandFunction(eCommand.DocumentChargeStandardEditor, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "DocumentChargeStandardEditor",
                                                             new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // Setting a hole's charge standard uses the same four flags as the charge standard
                // editor.
                mCommandFunctionList.Add(new CommandFunction(eCommand.SetHoleChargeStandard, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "SetHoleChargeStandard",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // XY zone maintenance names only ElectronicDetonators, with NoInitPoint and
                // CancelBeforeExecute.
                mCommandFunctionList.Add(new CommandFunction(eCommand.XYZonesMaintenance, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "XYZonesMaintenance",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint , CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.ElectronicDetonators}));

                // This eCommand value shares its name with the VibrationAnalysisCalculate member
                // of eCommandPermssion, but the two belong to different enums. The entry's own
                // list is NoInitPoint, CancelBeforeExecute and both detonator flags.
                mCommandFunctionList.Add(new CommandFunction(eCommand.VibrationAnalysisCalculate, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "VibrationAnalysisCalculate",
                                                            new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,CommandFunction.eCommandPermssion.NonElectricDetonators,
                                                              CommandFunction.eCommandPermssion.ElectronicDetonators}));
                // BPExportDataPointsDM lists only CancelBeforeExecute and NonElectricDetonators.
                // It is the only entry in this licensed block without ElectronicDetonators.
                mCommandFunctionList.Add(new CommandFunction(eCommand.BPExportDataPointsDM, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPExportDataPointsDM",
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
                mCommandFunctionList.Add(new CommandFunction(eCommand.BPExportDataPoints3DField, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "BPExportDataPoints3DField",
                                                              new List<CommandFunction.eCommandPermssion>()
                                                            {CommandFunction.eCommandPermssion.NoInitPoint,CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                              CommandFunction.eCommandPermssion.NonElectricDetonators, CommandFunction.eCommandPermssion.ElectronicDetonators}));
            }


            // EntMod and the following EntMove, EntRotate, EntScale and EntMirror carry every flag
            // in the full set except NoDocument, eleven in all. None of them names a method.
            mCommandFunctionList.Add(new CommandFunction(eCommand.EntMod, "", "", "",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // EntMove uses the same eleven flags as EntMod, with empty method strings.
            mCommandFunctionList.Add(new CommandFunction(eCommand.EntMove, "", "", "",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // EntRotate has the same eleven flags. It is a separate entry from RotateEx, which
            // names a VectorDraw method and has only five flags.
            mCommandFunctionList.Add(new CommandFunction(eCommand.EntRotate, "", "", "",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // EntScale has the same eleven flags and empty method strings.
            mCommandFunctionList.Add(new CommandFunction(eCommand.EntScale, "", "", "",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // EntMirror is the last of the five Ent entries, and all five lists are identical.
            mCommandFunctionList.Add(new CommandFunction(eCommand.EntMirror, "", "", "",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // View3D_Wire and View3D_Render use the same eleven flags as the Ent entries. Unlike
            // the fixed View3D directions, they include PrintMode and CancelBeforeExecute.
            mCommandFunctionList.Add(new CommandFunction(eCommand.View3D_Wire,"VectorDraw.Professional.dll","VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_Wire",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // View3D_Render matches View3D_Wire flag for flag and binds to the VectorDraw method
            // of the same name.
            mCommandFunctionList.Add(new CommandFunction(eCommand.View3D_Render, "VectorDraw.Professional.dll", "VectorDraw.Professional.ActionUtilities.vdCommandAction", "View3D_Render",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, CommandFunction.eCommandPermssion.CancelBeforeExecute,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The tie product selection window entry lists NonElectricDetonators and the three
            // calculation flags with the common display flags, but not ElectronicDetonators.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideTieProductSelectionWindow, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideTieProductSelectionWindow",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicTimingCalculate,
                                                         CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The product selection window entry uses the same nine flags as the tie product
            // selection window entry.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHideProductSelectionWindow, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHideProductSelectionWindow",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicTimingCalculate,
                                                         CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

            // The properties window entry is the last one added. It carries the ten-flag view list
            // with both detonator flags, unlike the two product window entries before it.
            mCommandFunctionList.Add(new CommandFunction(eCommand.ViewHidePropertiesWindow, "BLASTPlanSystem.dll", "BLASTPlanSystem.Commands.ExtraCommands", "ViewHidePropertiesWindow",
                                                         new List<CommandFunction.eCommandPermssion>()
                                                         {CommandFunction.eCommandPermssion.Playback,CommandFunction.eCommandPermssion.NoInitPoint, CommandFunction.eCommandPermssion.PrintMode,
                                                         CommandFunction.eCommandPermssion.DecksPerDelay,CommandFunction.eCommandPermssion.InstantaneousChargePerDelay,
                                                         CommandFunction.eCommandPermssion.NonElectricDetonators,CommandFunction.eCommandPermssion.ElectronicDetonators,
                                                         CommandFunction.eCommandPermssion.ElectronicTimingCalculate, CommandFunction.eCommandPermssion.XYZoneMaintenance, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate}));

        }


    }
}
