/*
 * Exposes a native ContourPolygons library through P/Invoke and manages the single native contour
 * object it works on. ContourPolygons holds the library's return codes and its extern entry
 * points, none of which take a handle, so every call acts on shared native state that
 * GlobalContourPolygonsObject creates and frees. Each array-like parameter is declared as a single
 * out double or out Int32, so the native side receives a pointer to one element.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using VectorDraw.Geometry;

namespace BLASTPlanSystem.Analysis
{
	public class ContourPolygons
	{
		/// <summary>
		/// Return codes: zero is success, negative values are failures, and the positive values
		/// report whether the native object already exists.
		/// </summary>
		public const Int32 CONTOUR_RC_OK = 0;
		public const Int32 CONTOUR_RC_ERROR = -1;
		public const Int32 CONTOUR_RC_NO_MEMORY = -2;
		public const Int32 CONTOUR_RC_EXIST = 1;
		public const Int32 CONTOUR_RC_NO_EXIST = 2;

		/// <summary>
		/// With no CallingConvention given, DllImport uses the platform default, and the library
		/// name is resolved without an extension at first call.
		/// </summary>
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsDelete(
										  );
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsCreate(
										  );
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsSetGridValuesEx(
			Int32 nX, Int32 nY,
			out double aX,
			out double aY,
			out double aV,
			out Int32 aT
			);
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsSetGridValues(
			Int32 nX, Int32 nY,
			out double aX,
			out double aY,
			out double aV
			);
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsGridGetMinMax(
			out double dMin,
			out double dMax
			);
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsSetData(
										Int32 n,
										out double pX,
										out double pY,
										out double pZ
										);
		/// <summary>
		/// This entry point returns a double rather than a status code.
		/// </summary>
		[DllImport("ContourPolygons")]
		public static extern double ContourPolygonsSetDistanceFromPointsFilter(
											 double dD
											 );
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsCalculateContours(
										Int32 i,
										out double d
										);
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsGetContoursCount(
											 );
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsGetLineParameter(
										Int32 nI,
										out Int32 lVerticesCount,
										out double dValue
										);
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsGetLineColorIndex(
										Int32 nI
										);
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsGetContourVertices(
										Int32 nI,
										out Int32 lVerticesCount,
										out double aCoordX,
										out double aCoordY
										);
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsGetOpenContoursCount(
											 );
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsGetOpenLineParameter(
										Int32 nI,
										out Int32 lVerticesCount,
										out double dValue
										);
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsGetOpenContourVertices(
										Int32 nI,
										out Int32 lVerticesCount,
										out double aCoordX,
										out double aCoordY
										);
		/// <summary>
		/// The vertex count tells the native side how many values to read from each coordinate
		/// pointer.
		/// </summary>
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsAddBoundary(
										Int32 lVerticesCount,
										out double aCoordX,
										out double aCoordY
										);
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsDeleteBoundary(
											  );
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsSetBoundaryCross(
										Int32 nTrue
										);
		[DllImport("ContourPolygons")]
		public static extern Int32 ContourPolygonsGetGridSlopeValues(
										out double dV,
										out Int32 pnT
										);
	}

	public static class GlobalContourPolygonsObject
	{
		/// <summary>
		/// Initialise Contour Polygons global object.
		/// </summary>
		public static void Initialise()
		{
			// A missing DLL or export surfaces here as an exception on the first P/Invoke call,
			// not at load time.
			try
			{
				Int32 rc = ContourPolygons.ContourPolygonsCreate();
				if (rc != ContourPolygons.CONTOUR_RC_OK)
				{
					// CONTOUR_RC_EXIST is non-fatal: the user is told and the existing object
					// stays in use.
					if (rc == ContourPolygons.CONTOUR_RC_EXIST)
						MessageBox.Show("Object Contour exist");
					else
					{
						MessageBox.Show("Can't create object Contour");
						// Any other nonzero code ends initialisation without an object.
						return;
					}
				}
			}
			catch
			{
				// The catch-all also hides errors other than a missing entry point, but reports
				// them all with the same message.
				MessageBox.Show("Function ContourCreate is missing");
			}
		}
		/// <summary>
		/// free global object.
		/// </summary>
		public static void FreeObject()
		{
			try
			{
				// The return code is discarded, and any exception is swallowed, so freeing never
				// fails visibly.
				ContourPolygons.ContourPolygonsDelete();
			}
			catch { }
		}
	}
}
