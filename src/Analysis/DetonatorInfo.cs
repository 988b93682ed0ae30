/*
 * Value type holding one detonator's numbering, hole, row, deck, delay, location and hookup
 * sequence.
 */
using VectorDraw.Geometry;
using BLASTPlanSystem.DrawingObjects;

namespace BLASTPlanSystem.Analysis
{
	public struct DetonatorInfo
	{
		public int Number;
		public int Position;
		public int HoleNumber;
		public string RowName;
		/// <summary>
		/// Nullable, so a detonator may carry no column.
		/// </summary>
		public int? ColumnNumber;
		public int DeckNumber;
		public int Delay;
		public gPoint Location;
		public HookupSequence Sequence;
		public bpHole Hole;
	}
}
