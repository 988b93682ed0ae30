/*
 * The main form of the basic system: the common main form with the basic menus and toolbars and the
 * basic command table (all detonator systems, no OEM restriction).
 */
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.Menus;

namespace BLASTPlanSystem.Forms
{
    public class formBLASTPlanMain_Basic : formBLASTPlanMain
    {
        public formBLASTPlanMain_Basic(string initialFile, bool csvImport)
            : base(initialFile, csvImport)
        {
        }

        protected override BLASTPlanMenuSystem GetBLASTPlanMenuSystem()
        {
            return new BLASTPlanMenuSystem_Basic();
        }

        protected override BLASTPlanCommandSystem GetBLASTPlanCommandSystem()
        {
            return new BLASTPlanCommandSystem_Basic();
        }
    }
}
