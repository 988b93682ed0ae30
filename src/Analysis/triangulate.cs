/*
 * Declares P/Invoke bindings to a native library named Triangulate, whose calls mostly return
 * integer status codes matched against the constants declared here. GlobalTriangulateObject calls
 * TriangulationCreate in Initialise and reports the outcome in message boxes. It calls
 * TriangulationDelete in FreeObject and discards both its result and any exception.
 */
using System;
using System.Runtime.InteropServices;
using VectorDraw.Geometry;
using System.Windows.Forms;
using VectorDraw.Serialize;

namespace BLASTPlanSystem.Analysis
{
    /// <summary>
    /// Wrapper for the native triangulation library.
    /// </summary>
    public class Triangulate
    {
        // operation completed
        public const int TRIANGULATION_RC_OK = 0;
        // operation failed
        public const int TRIANGULATION_RC_ERROR = -1;
        // this code mean TTriangulation object not enought memory for operation
        public const int TRIANGULATION_RC_NO_MEMORY = -2;
        //  exist TTriangulation object
        public const int TRIANGULATION_RC_EXIST = 1;
         //  not exist TTriangulation object
        public const int TRIANGULATION_RC_NO_EXIST = 2;

        /// <summary>
        /// Each extern binds by name to a function exported from the native Triangulate library,
        /// which is loaded on the first call; a missing library or entry point surfaces as an
        /// exception at that call.
        /// </summary>
        [DllImport("Triangulate")]
        public static extern int TriangulationCreateTriangules();


        [DllImport("Triangulate")]
        public static extern int TriangulationDeleteTriangules();

        [DllImport("Triangulate")]
        public static extern int TriangulationGetTriangulesCount();

        [DllImport("Triangulate")]
        public static extern int TriangulationGetVerticesCount();

        /// <summary>
        /// The three out values are written by the native call for vertex n; the int return is its
        /// status code.
        /// </summary>
        [DllImport("Triangulate")]
        public static extern int TriangulationGetVertex(int n, out double dX, out double dY, out double dX1);

        [DllImport("Triangulate")]
        public static extern int TriangulationGetTriangle(int n, out int nV1, out int nV2, out int nV3);


        [DllImport("Triangulate")]
        public static extern int TriangulationCreate();

        [DllImport("Triangulate")]
        public static extern int TriangulationDelete();

        [DllImport("Triangulate")]
        public static extern int TriangulationSetGrid(int nColumn, out double pCoordX, int nRow, out double pCoordY);

        [DllImport("Triangulate")]
        public static extern int TriangulationSetData(int n, out double pX, out double pY, out double pZ);

        [DllImport("Triangulate")]
        public static extern int TriangulationCalculate();

        [DllImport("Triangulate")]
        public static extern int TriangulationGetValues(out double dV);

        [DllImport("Triangulate")]
        public static extern int TriangulationGetTypes(out int dV);

        /// <summary>
        /// Unlike its neighbours, this returns a double instead of an int status code.
        /// </summary>
        [DllImport("Triangulate")]
        public static extern double TriangulationSetEmptyValue(double dV);

        [DllImport("Triangulate")]
        public static extern int TriangulationCalculateInThread();

        [DllImport("Triangulate")]
        public static extern int TriangulationCancel();

        [DllImport("Triangulate")]
        public static extern int TriangulationIsFinish();

        [DllImport("Triangulate")]
        public static extern int TriangulationGetCurrentProgress();

        [DllImport("Triangulate")]
        public static extern int TriangulationSaveTriangulates(string sName);

        [DllImport("Triangulate")]
        public static extern int TriangulationCreateConvexHull();

        [DllImport("Triangulate")]
        public static extern int TriangulationGetConvexHullVerticesCount();

        /// <summary>
        /// Each out parameter marshals as a pointer to a single managed double.
        /// </summary>
        [DllImport("Triangulate")]
        public static extern int TriangulationGetConvexHullVertices(out double pX, out double pY);


    }

    public static class GlobalTriangulateObject
    {
        /// <summary>
        /// A return code of TRIANGULATION_RC_EXIST shows a message but still counts as success, so
        /// an already existing native object is kept and used.
        /// </summary>
        public static void Initialise()
        {
            try
            {
                // A failed load of the library or entry point throws here, and the catch below
                // turns it into a message.
                int rc = Triangulate.TriangulationCreate();

                // Only TRIANGULATION_RC_OK passes silently; for example,
                // TRIANGULATION_RC_NO_MEMORY (-2) falls through to the error branch.
                if (rc != Triangulate.TRIANGULATION_RC_OK)
                {
                    //Object exist
                    if (rc == Triangulate.TRIANGULATION_RC_EXIST) MessageBox.Show("Object Triangulation exist");
                    //Error is occured - can't create objec 
                    else
                    {
                        MessageBox.Show("Can't create object Triangulation");
                        return;
                    }
                }
            }
            catch
            {
                // This catch receives every exception type, so any failure inside the try shows
                // this same text.
                MessageBox.Show("Function TriangulationCreate is missing");
                return;
            }
        }

        public static void FreeObject()
        {
            try
            {
                // The status code is ignored and any exception is swallowed, so this method never
                // throws.
                Triangulate.TriangulationDelete();
            }
            catch { }
        }

    }

}
