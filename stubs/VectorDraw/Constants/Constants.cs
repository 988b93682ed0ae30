// Stand-in for VectorDraw (a CAD system that can't be had here): constants and enums. Spellings that mean the same
// thing share one value.
namespace VectorDraw.Professional.Constants
{
    public enum VdConstFill
    {
        VdFillModeNone = 0, VdFillModeSolid = 1, vdFillModeSolid = 1, VdFillModeHatch = 2, VdFillModePattern = 3,
        VdFillModeSolidHatch = 4, VdFillModeCross = 5, VdFillModeBackTrack = 6, VdFillModeParallelLines = 7,
    }

    public enum VdConstLineWeight
    {
        vdLnWtByLayer = -1, vdLnWtByBlock = -2, vdLnWtDefault = -3,
        vdLnWt000 = 0, LW_0 = 0, LW_106 = 106, LW_120 = 120, LW_140 = 140, LW_158 = 158, LW_200 = 200,
    }

    public enum VdConstHorJust
    {
        VdTextHorLeft = 0, VdTextHorJustLeft = 0, VdTextHorDefault = 0,
        VdTextHorCenter = 1, vdTextHorCenter = 1, VdTextHCenter = 1, vdHCenter = 1, vdhjcCenter = 1, HorCenter = 1,
        VdTextHorRight = 2, VdTextHorJustRight = 2,
        VdTextAlignMid = 4,
    }

    public enum VdConstVerJust
    {
        VdTextVerBaseLine = 0, VdTextVerJustBaseLine = 0, vdVBaseLine = 0,
        VdTextVerBottom = 1, vdvjcDescent = 1, VdTextVerCenterBottom = 1,
        VdTextVerCenter = 2, vdTextVerCenter = 2, VdTextVerMiddle = 2, VerMid = 2,
        VdTextVerTop = 3, VdTextVerJustTop = 3, VdTextVTop = 3, VdTextAlignTop = 3,
    }

    public enum VdConstInters { VdIntOnBothOperands = 0, VdIntExtendThis = 1, VdIntExtendArgument = 2, VdIntExtendBoth = 3 }

    public enum VdConstSplineFlag { SFlagNONE = 0, vdSplineQuadratic = 1, vdSplineCubic = 2 }
}
