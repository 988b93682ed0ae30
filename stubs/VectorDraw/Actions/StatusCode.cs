// Stand-in for VectorDraw (a CAD system that can't be had here): the outcome codes and small enums of user-input actions.
namespace VectorDraw.Actions
{
    /// <summary>How a wait for user input ended. Every spelling the program compares that means "the user answered" is one value.</summary>
    public enum StatusCode
    {
        None = 0,
        Success = 1, Sucessfull = 1, Done = 1, Normal = 1, OK = 1, Ok = 1,
        Cancel = 2,
        Error = 3
    }

    /// <summary>Kind of value an action returns (flags).</summary>
    [System.Flags]
    public enum valueType { POINT = 1, DISTANCE = 2, STRING = 4, REAL = 8, JobProgress = 0x100 }

    /// <summary>Names of the valueType values.</summary>
    public static class ValueTypeEnum
    {
        public const valueType JobProgress = valueType.JobProgress;
    }

    public enum FixPointLocationEnum { Default = 0, Command = 1 }

    public enum ValuePointCoordinateSystem { World = 0, User = 1 }
}
