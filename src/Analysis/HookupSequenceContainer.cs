using System.Collections;
using System.Collections.Generic;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;

using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Properties;

namespace BLASTPlanSystem.Analysis
{
	/// <summary>
	/// Encapsulates the list of HookupSequence objects. Provides methods for editing the list.
	/// </summary>
	public class HookupSequenceContainer : IEnumerable<HookupSequence>, IEnumerable
	{
		private List<HookupSequence> mHookupSequencesList = new List<HookupSequence>();

		private VectorDraw.Professional.vdObjects.vdDocument mDoc;
		private bpDocumentSettings mDocSettings;

		private bool mManipulatingSequences = false;

		private HookupSequenceContainer mStateCopy;

		#region Constructors and basic properties

		/// <summary>
		/// Constructor which accepts the current DRX document object.
		/// </summary>
		/// <param name="doc">Current DRX document.</param>
		public HookupSequenceContainer(VectorDraw.Professional.vdObjects.vdDocument doc)
		{
			mDoc = doc;
			mDocSettings = bpDocumentSettings.GetDocumentSettingsObject(mDoc);
			mStateCopy = this;
		}

		/// <summary>
		/// The number of electronic detonators in all wiring paths.
		/// </summary>
		public int DetonatorCount
		{
			get
			{
				int detCount = 0;
				foreach (HookupSequence seq in mHookupSequencesList)
				{
					detCount += seq.DetonatorCount;
				}
				return detCount;
			}
		}

		/// <summary>
		/// The number of wiring paths in the Hookup Sequence.
		/// </summary>
		public int WiringPathCount
		{
			get
			{
				return mHookupSequencesList.Count;
			}
		}

		/// <summary>
		/// The number of holes in all the wiring paths.
		/// </summary>
		public int HoleCount
		{
			get
			{
				int holeCount = 0;
				foreach (HookupSequence seq in mHookupSequencesList)
				{
					holeCount += seq.SortedHoles.Count;
				}
				return holeCount;
			}
		}

		public bool ManipulatingSequences
		{
			get
			{
				return mManipulatingSequences;
			}
		}
		#endregion

		#region "Find..." methods group
		/// <summary>
		/// Find the HookupSequence that contains a given hole (i.e. where the hole was wired).
		/// </summary>
		/// <param name="hole">The hole being wired.</param>
		/// <returns>The HookupSequence in which the hole is wired, or null if the hole is not wired in this Hookup Sequence.</returns>
		private HookupSequence FindSequenceWithHole(bpHole hole)
		{
			foreach (HookupSequence seq in mHookupSequencesList)
			{
				if (seq.SortedHoles.Contains(hole))
					return seq;
			}
			return null;
		}

		/// <summary>
		/// Find the HookupSequence that contains a given tie.
		/// </summary>
		/// <param name="tie">The tie used to connect two holes.</param>
		/// <returns>The HookupSequence in which the tie was used to connect two holes, or null if the tie is not wired in this Hookup Sequence.</returns>
		private HookupSequence FindSequenceWithTie(bpHoleTie tie)
		{
			foreach (HookupSequence seq in mHookupSequencesList)
			{
				if (seq.SortedHookups.Contains(tie))
					return seq;
			}
			return null;
		}

		/// <summary>
		/// Find the HookupSequence that contains a given tie based on the connected holes rather than the tie itself, which may have been removed and recreated.
		/// </summary>
		/// <param name="tie">The tie used to connect two holes.</param>
		/// <returns>The HookupSequence in which the two holes were connected by another, possibly different, tie, or null if the tie is not wired in this Hookup Sequence.</returns>
		private HookupSequence FindSequenceWithTiedHoles(bpHoleTie tie)
		{
			foreach (HookupSequence seq in mHookupSequencesList)
			{
				foreach (bpHoleTie tmp in seq.SortedHookups)
				{
					if ( ( (tmp.HoleHandleStart == tie.HoleHandleStart) && (tmp.HoleHandleEnd == tie.HoleHandleEnd) )
						|| ( (tmp.HoleHandleStart == tie.HoleHandleEnd) && (tmp.HoleHandleEnd == tie.HoleHandleStart) ) )
						return seq;
				}
			}
			return null;
		}

		/// <summary>
		/// Find the HookupSequence that has a given sequence number.
		/// </summary>
		/// <param name="number">The sequence number to use.</param>
		/// <returns>The HookupSequence that has the given sequence number, or null if there is no sequence with that number.</returns>
		private HookupSequence FindSequenceWithNumber(int number)
		{
			foreach (HookupSequence seq in mHookupSequencesList)
			{
				if (seq.Number == number)
					return seq;
			}
			return null;
		}

		/// <summary>
		/// Find the HookupSequence that a given bpWireupStart tie is the start point of.
		/// </summary>
		/// <param name="startPoint">The bpWireupStart tie to use.</param>
		/// <returns>The HookupSequence that uses the given bpWireupStart tie as its start point, or null if there is no matching sequence.</returns>
		private HookupSequence FindSequenceWithStartPoint(bpWireupStart startPoint)
		{
			foreach (HookupSequence seq in mHookupSequencesList)
			{
				if (seq.StartPoint == startPoint)
					return seq;
			}
			return null;
		}
		#endregion

		public HookupSequenceContainer StateCopy
		{
			get
			{
				return mStateCopy;
			}
			set
			{
				if (mStateCopy != value)
				{
					mDoc.UndoHistory.Store(this, "StateCopy", mStateCopy);
					mStateCopy = value;
					// Update start hole indicators
					if (mStateCopy != null)
					{
						mHookupSequencesList.Clear();
						foreach (HookupSequence seq in mStateCopy.mHookupSequencesList)
						{
							HookupSequence hs = seq.Clone();
							mHookupSequencesList.Add(hs);
							hs.UpdateStartPoint();
						}
					}
				}

			}
		}


		public void SetInitialUndoState()
		{
			StateCopy = Clone();
		}

		/// <summary>
		/// Create a clone (deep copy) of the current object.
		/// </summary>
		/// <returns>The cloned object.</returns>
		HookupSequenceContainer Clone()
		{
			HookupSequenceContainer hsc = new HookupSequenceContainer(mDoc);
			foreach (HookupSequence seq in mHookupSequencesList)
			{
				hsc.mHookupSequencesList.Add(seq.Clone());
			}
			return hsc;
		}

		#region Methods for creating/removing/modifying the tied holes

		/// <summary>
		/// Create a bpHoleTie between two holes.
		/// </summary>
		/// <param name="tie">The bpHoleTie created when a user tied two holes in CAD.</param>
		/// <returns>A value from the HookupSequence.HookupResult enumeration indicating the result of the attempted wiring.</returns>
		public HookupResult CreateTie(bpHoleTie tie)
		{
			mManipulatingSequences = true;
			try
			{
				// Check to see if holes are already tied together.
				if (FindSequenceWithTiedHoles(tie) != null)
					return HookupResult.Duplicate;

				// Push the undo history state while we configure things appropriately
				tie.Document.UndoHistory.PushEnable(true);
				try
				{
					// Find any sequence that may already contain each end of the tie
					HookupSequence seq1 = FindSequenceWithHole(tie.HoleStart);
					HookupSequence seq2 = FindSequenceWithHole(tie.HoleEnd);
					HookupSequence seqResult = null;

					// If neither hole is already wired, start a new sequence
					if ((seq1 == null) && (seq2 == null))
					{
						seqResult = new HookupSequence(mDoc);
						CheckDetonatorCounts(seqResult, tie);
						seqResult.SortedHookups.Add(tie);
						seqResult.FixHolesList();
						seqResult.AddStartPoint();
						seqResult.AssignDetonatorIDs();
						Add(seqResult);
						return HookupResult.OK;
					}

					// BEGIN - drawing loop checks
					// At this point, we know atleast one of the holes is already wired in a sequence.  Check to see if it's on the end of the current sequence.
					HookupSequence remainingSeq1 = null;
					HookupSequence remainingSeq2 = null;
					if (seq1 != null)
					{
						remainingSeq1 = seq1.StartTie(tie.HoleStart);
						if (seq1 == seq2)
						{
							// We are attempting to tie two holes that are already in the same sequence.  
							// One or both of the holes is on the end of the sequence, so this is ok, 
							// we just need to alter the sequence values.  We simplify the code by 
							// moving the remainder to the start of seq1, so we don't need to take this 
							// into account when removing the old tie below.
							if ( (remainingSeq1 != null) && (remainingSeq1.SortedHoles.Contains(tie.HoleEnd)) )
							{
								seq2 = remainingSeq1;
								remainingSeq1 = null;
							}
							else
								seq2 = FindSequenceWithHole(tie.HoleEnd);
						}

						if (seq1 == seq2)
						{
							if ( (remainingSeq1 != null) && 
								!mHookupSequencesList.Contains(remainingSeq1) )
							{
								Add(remainingSeq1);
							}
							return HookupResult.Loop;
						}
					}

					if (seq2 != null)
					{
						remainingSeq2 = seq2.EndTie(tie.HoleEnd);
					}
					// END - drawing loop checks

					try
					{
						// now do additional wiring checks, part combined with actual wiring
						if ( (seq1 != null) && (seq2 != null) )
						{
							// We are joining two sequences, check the detonator counts are appropriate
							CheckDetonatorCounts(seq1, seq2);

							// Add the tie to the first sequence
							seq1.AddTie(tie);
							// Join to sequences together, so that the left over holes from seq2 (seq2 - seq1) become
							// the start point of seq1, and seq2 is removed.
							seq1.Join(seq2);
							Remove(seq2);
							seqResult = seq1;
						}
						else if (seq1 != null)
						{	// we know seq2 == null, also checked above on other side, must be the latter case

							// We are joining a new tie to an existing wiring path
							CheckDetonatorCounts(seq1, tie);
							seq1.AddTie(tie);
							seqResult = seq1;
						}
						else
						{	// we know seq1 == null, also checked above on other side, must be the latter case

							// We are joining a new tie to an existing wiring path
							CheckDetonatorCounts(seq2, tie);
							seq2.AddTie(tie);
							seqResult = seq2;
						}
						// At this point the left over part of the modified existing sequence is held in the parts remainingSeq1 and/or remainingSeq2,
						// and seqResult holds the result of joining new tie or wiring path
					}
					finally
					{
						// Add the remaining parts back to the list, unless they are already in it.
						if ( (remainingSeq1 != null) && 
							!mHookupSequencesList.Contains(remainingSeq1) )
						{
							Add(remainingSeq1);
						}
						if ( (remainingSeq2 != null) && 
							!mHookupSequencesList.Contains(remainingSeq2) )
						{
							Add(remainingSeq2);
						}
					}

					return HookupResult.OK;
				}
				finally
				{
					// Restore the undo state.
					StateCopy = Clone();
					tie.Document.UndoHistory.PopEnable();
				}
			}
			finally
			{
				mManipulatingSequences = false;
			}
		}

		/// <summary>
		/// Check to see whether a given tie can be removed.
		/// </summary>
		/// <param name="tie">The tie in question.</param>
		/// <returns>true, if the tie can be removed, false if removing it would split its wiring path when the maximum number of wiring paths is already in use.</returns>
		public bool CanRemoveTie(bpHoleTie tie)
		{
			HookupSequence seq = FindSequenceWithTie(tie);
			if (seq != null)
			{
				// See if the tie is in the middle of a wiring path that
				// would thus be split, and before removing this tie we 
				// would exceed the maximum sequences.
				return !seq.RemoveTieWillSplit(tie) || 
					mHookupSequencesList.Count < mDocSettings.ElectronicDetonatorSystem.MaximumWiringPaths;
			}
			else
				return true;

		}

		/// <summary>
		/// Remove a bpHoleTie that ties two holes together.  This may cause the wiring path to split (if the tie was in the middle of the path)
		/// or break up the path if it was a wiring path containing only two holes.
		/// </summary>
		/// <param name="tie">The bpHoleTie to be removed.</param>
		public void RemoveTie(bpHoleTie tie)
		{
			HookupSequence seq = FindSequenceWithTie(tie);
			if (seq != null)
			{
				mManipulatingSequences = true;
				tie.Document.UndoHistory.PushEnable(true);
				try
				{
					HookupSequence seqPart = seq.RemoveTie(tie);
					if (seqPart != null)
						Add(seqPart);
					if (seq.SortedHookups.Count == 0)
						Remove(seq);
					StateCopy = Clone();
				}
				finally
				{
					tie.Document.UndoHistory.PopEnable();
					mManipulatingSequences = false;
				}
			}
		}
		#endregion

		#region Methods for manipulating the list of sequences.
		/// <summary>
		/// Add a new HookupSequence to the list and resort it.
		/// </summary>
		/// <param name="hs">The new HookupSequence to be added.</param>
		public void Add(HookupSequence hs)
		{
			int next = GetNextAvailableSequenceNumber();
			if (next > 0)
			{
				hs.Number = next;
				mHookupSequencesList.Add(hs);
				mHookupSequencesList.Sort(new SequenceSorter());
			}
			else
				throw new System.InvalidOperationException(string.Format(Resources.HSErrCannotAddNewSequence, 
					mDocSettings.ElectronicDetonatorSystem.MaximumWiringPaths));

		}

		/// <summary>
		/// Find the lowest available sequence number based on those already in use.
		/// </summary>
		/// <returns>The lowest available integer in the interval [1, max], or -1 if no values are available.</returns>
		public int GetNextAvailableSequenceNumber()
		{
			// Since the number of sequences is small it is quicker to simply find the lowest value
			// by trial and error than to amend the search to find just the next one.
			for (int i = 1; i <= mDocSettings.ElectronicDetonatorSystem.MaximumWiringPaths; ++i)
			{
				if (FindSequenceWithNumber(i) == null)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Add a new HookupSequence to the list and resort it.  Does not check the sequence numbers are valid.
		/// </summary>
		/// <param name="hs">The new HookupSequence to be added.</param>
		public void AddWithoutValidation(HookupSequence hs)
		{
			mHookupSequencesList.Add(hs);
			mHookupSequencesList.Sort(new SequenceSorter());
		}

		/// <summary>
		/// Fix broken ordering by re-sorting.
		/// </summary>
		public void FixSequenceOrder()
		{
			mHookupSequencesList.Sort(new SequenceSorter());
		}

		/// <summary>
		/// Check the detonator counts on two existing sequences when tied together.  Throw an exception
		/// if the combined counts exceed the maximum (MaximumDetsPerWiringPath).  Called when two
		/// sequences are joined by a tie.
		/// </summary>
		/// <param name="seq1">The first sequence.</param>
		/// <param name="seq2">The second sequence.</param>
		private void CheckDetonatorCounts(HookupSequence seq1, HookupSequence seq2)
		{
			if (seq1.DetonatorCount + seq2.DetonatorCount> mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerWiringPath)
				throw new System.InvalidOperationException(string.Format(Resources.HSErrCannotJoinSequences,
					mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerWiringPath));
		}

		/// <summary>
		/// Check the detonator counts on an existing sequence when tied to an additional, new, hole.
		/// Throw an exception if the new hole exceeds MaximumDetsPerHole,
		/// the blast detonator count exceeds the total maximum (MaximumDetsPerBlast),
		/// or the combined count exceeds the maximum (MaximumDetsPerWiringPath).
		/// </summary>
		/// <param name="seq">The existing sequence.</param>
		/// <param name="tie">The bpHoleTie being added between two holes.  One may be already wired, the other will not.</param>
		private void CheckDetonatorCounts(HookupSequence seq, bpHoleTie tie)
		{
			int numDetsInNewHole = 0;
			if (seq.SortedHoles.Count > 0)
			{
				// One of the holes is already wired
				bpHole openHole = null;
				if ( (tie.HoleHandleStart == seq.StartHoleHandle) || (tie.HoleHandleStart == seq.EndHoleHandle) )
				{
					openHole = tie.HoleEnd;
				}
				else if ( (tie.HoleHandleEnd == seq.StartHoleHandle) || (tie.HoleHandleEnd == seq.EndHoleHandle) )
				{
					openHole = tie.HoleStart;
				}
				else
				{
					// This case should *NEVER* happen.
					System.Diagnostics.Debug.Assert(false);
					System.Diagnostics.Debug.WriteLine("HookupSequenceContainer.CheckDetonatorCounts - logic error");
				}
				
				if (openHole != null)
				{
					if (openHole.DetonatorArrayDecks.Count > mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerHole)
						throw new System.InvalidOperationException(string.Format(Resources.HSErrCannotAddHoleMaxDetsInHole,
							mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerHole));
					numDetsInNewHole = openHole.DetonatorArrayDecks.Count;
				}
			}
			else
			{
				// Both holes are unwired, add the two hole detonator counts
				if ( (tie.HoleStart.DetonatorArrayDecks.Count > mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerHole) ||
					(tie.HoleEnd.DetonatorArrayDecks.Count > mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerHole) )
					throw new System.InvalidOperationException(string.Format(Resources.HSErrCannotAddHoleMaxDetsInHole,
						mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerHole));
				numDetsInNewHole = tie.HoleStart.DetonatorArrayDecks.Count + tie.HoleEnd.DetonatorArrayDecks.Count;
			}

			if (DetonatorCount + numDetsInNewHole> mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerBlast)
				throw new System.InvalidOperationException(string.Format(Resources.HSErrCannotAddHoleMaximumTotal,
					mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerBlast));

			if (seq.DetonatorCount + numDetsInNewHole > mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerWiringPath)
				throw new System.InvalidOperationException(string.Format(Resources.HSErrCannotAddHoleMaxDetonators,
					mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerWiringPath));
		}

		/// <summary>
		/// Remove the given HookupSequence from the list.
		/// </summary>
		/// <param name="seq">The HookupSequence to remove.</param>
		private void Remove(HookupSequence seq)
		{
			mHookupSequencesList.Remove(seq);
		}

		/// <summary>
		/// Create a new, empty, HookupSequence object.  This will not be automatically added to the list.  To add,
		/// use Add().
		/// </summary>
		/// <returns>An empty HookupSequence.</returns>
		public HookupSequence NewSequence()
		{
			return new HookupSequence(mDoc);
		}

		/// <summary>
		/// Change the sequence number of a bpWireupStart point interactively.  If the number is already in use by another
		/// sequence, the sequence number for that sequence changes to the one being replaced.  This keeps the sequences 
		/// numbered in a simple, increasing order.
		/// </summary>
		/// <param name="startPoint">The bpWireupStart tie to renumber.</param>
		public void ChangeSequenceNumber(bpWireupStart startPoint, int newNumber)
		{
			HookupSequence seq1 = FindSequenceWithNumber(startPoint.SequenceNumber);
			HookupSequence seq2 = FindSequenceWithNumber(newNumber);
			if (seq1 != null)
			{
				mManipulatingSequences = true;
				startPoint.Document.UndoHistory.PushEnable(true);
				startPoint.Document.UndoHistory.StoreUndoGroup(true, "RenumberSequence");
				try
				{
					if (seq2 != null)
						seq2.Number = seq1.Number;
					seq1.Number = newNumber;
					StateCopy = Clone();
				}
				finally
				{
					startPoint.Document.UndoHistory.StoreUndoGroup(false);
					startPoint.Document.UndoHistory.PopEnable();
					mManipulatingSequences = false;
				}
			}
		}

		/// <summary>
		/// Reverse the orientation of the wiring path that a bpWireupStart starts, interactively, and
		/// reassign its detonator ids.
		/// </summary>
		/// <param name="startPoint">The bpWireupStart tie to reverse.</param>
		public void ReverseSequence(bpWireupStart startPoint)
		{
			HookupSequence seq = FindSequenceWithHole(startPoint.Hole);
			if (seq != null)
			{
				mManipulatingSequences = true;
				startPoint.Document.UndoHistory.PushEnable(true);
				try
				{
					seq.ReverseDirection();
					seq.AssignDetonatorIDs();
					StateCopy = Clone();
				}
				finally
				{
					startPoint.Document.UndoHistory.PopEnable();
					mManipulatingSequences = false;
				}
			}
		}

		/// <summary>
		/// Reassign all the detonator ids based on their physical location in the sequence.
		/// </summary>
		public void ReassignDetonatorIDs()
		{
			foreach (HookupSequence seq in mHookupSequencesList)
			{
				seq.AssignDetonatorIDs();
			}
		}

		/// <summary>
		/// Delete a given wiring path.
		/// </summary>
		/// <param name="startPoint">The bpWireupStart that signals the wiring path to be deleted.</param>
		public void DeleteSequence(bpWireupStart startPoint)
		{
			HookupSequence seq = FindSequenceWithHole(startPoint.Hole);
			if (seq != null)
			{
				mManipulatingSequences = true;
				startPoint.Document.UndoHistory.PushEnable(true);
				startPoint.Document.UndoHistory.StoreUndoGroup(true, "DeleteSequence");
				try
				{
					foreach (bpHoleTie tie in new List<bpHoleTie>(seq.SortedHookups))
					{
						tie.Deleted = true;
						seq.SortedHookups.RemoveAt(0);
					}
					seq.RemoveStartPoint();
					foreach (bpHole hole in seq.SortedHoles)
					{
						hole.HookupText = string.Empty;
						hole.HookupTextDisplay = string.Empty;
					}
					Remove(seq);
					StateCopy = Clone();
				}
				finally
				{
					startPoint.Document.UndoHistory.StoreUndoGroup(false);
					startPoint.Document.UndoHistory.PopEnable();
					mManipulatingSequences = false;
				}
			}
		}
		#endregion

		#region Validation methods (used when updating CAD possibly recalulating timing, including interactive changes)
		/// <summary>
		/// Validate the Hookup Sequences.  Checks for unwired holes, maximum detonators, and timing problems.
		/// </summary>
		/// <param name="checkHoles">A flag indicating whether to check for unwired holes and that sufficient holes exist.</param>
		/// <returns>A string with any error strings, or empty if there were no errors.</returns>
		public string ValidateHookupSequences(bool checkHoles)
		{
			if (checkHoles && DetonatorCount < 1)
				return Resources.ExpNoDetonators;

			if (checkHoles && (GetUnwiredHoleCount() > 0))
				return Resources.ExpUntiedHolesFound;

			if (DetonatorCount > mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerBlast)
				return Resources.ExpMaxDetsPerBlastExceeded;

			if (mHookupSequencesList.Count > mDocSettings.ElectronicDetonatorSystem.MaximumWiringPaths)
				return Resources.ExpMaxWiringPathsExceeded;

			foreach (HookupSequence seq in mHookupSequencesList)
			{
				if (seq.DetonatorCount > mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerWiringPath)
					return Resources.ExpMaxDetsPerWiringPathExceeded;
			}

			return CheckTimingLimits();
		}

		/// <summary>
		/// Fix Hookup Sequences where the renumbering has caused them to exceed the maximum.  Just
		/// bumps it up to any free number.
		/// </summary>
		public void RenumberSequences()
		{
			mDocSettings.Document.UndoHistory.PushEnable(false);
			mManipulatingSequences = true;
			try
			{
				foreach (HookupSequence seq in mHookupSequencesList)
				{
					if (seq.Number > mDocSettings.ElectronicDetonatorSystem.MaximumWiringPaths)
						seq.Number = GetNextAvailableSequenceNumber();
				}
			}
			finally
			{
				mDocSettings.Document.UndoHistory.PopEnable();
				mManipulatingSequences = false;
			}
		}

		/// <summary>
		/// Check that the firing times of each hole's detonators are set and within the defined limits.
		/// </summary>
		/// <returns>An error string, or empty if no errors.</returns>
		private string CheckTimingLimits()
		{
			foreach (HookupSequence hsSeq in mHookupSequencesList)
			{
				foreach (bpHole hole in hsSeq.SortedHoles)
				{
					foreach (int detTiming in hole.DetonatorArrayFiringTimesToUse)
					{
						if (detTiming == -2)
						{
							if (string.IsNullOrEmpty(hole.HoleId))
								return string.Format(Resources.ExpDetTimingNotSetSequence, hsSeq.Number,
									hole.HookupText);
							else
								return string.Format(Resources.ExpDetTimingNotSetHole, hole.HoleId);
						}

						if ((detTiming < mDocSettings.ElectronicDetonatorSystem.MinimumDetDelay) || (detTiming > mDocSettings.ElectronicDetonatorSystem.MaximumDetDelay))
						{
							if (string.IsNullOrEmpty(hole.HoleId))
								return string.Format(Resources.ExpDetExceedsTimingLimitsSequence, hsSeq.Number,
									hole.HookupText);
							else
								return string.Format(Resources.ExpDetExceedsTimingLimitsHole, hole.HoleId);
						}
					}
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Count unwired holes
		/// </summary>
		/// <returns>The number of unwired holes (ie. holes in the drawing not connected by any tie).</returns>
		private int GetUnwiredHoleCount()
		{
			List<bpHole> holes = new List<bpHole>();
			List<bpHoleTie> ties = new List<bpHoleTie>();
			foreach (vdFigure fig in mDoc.Model.Entities)
			{
				if (!fig.Deleted)
				{
					if (fig is bpHole)
					{
						if (!(fig as bpHole).IsDummyHole)
							holes.Add(fig as bpHole);
					}
					if (fig is bpHoleTie)
						ties.Add(fig as bpHoleTie);
				}
			}

			foreach (bpHoleTie tie in ties)
			{
				holes.Remove(tie.HoleStart);
				holes.Remove(tie.HoleEnd);
			}

			return holes.Count;
		}

		/// <summary>
		/// Get an individual HookupSequence based on its sequence number.
		/// </summary>
		/// <param name="number">The sequence number to find.</param>
		/// <returns>The matching HookupSequence object, or null if the number does not exist.</returns>
		public HookupSequence GetSequence(int number)
		{
			foreach (HookupSequence seq in mHookupSequencesList)
			{
				if (seq.Number == number)
					return seq;
			}
			return null;
		}

		public IList<DetonatorInfo> GetDetonators()
		{
			List<DetonatorInfo> detonatorList = new List<DetonatorInfo>();
			FixSequenceOrder();
			foreach (HookupSequence seq in mHookupSequencesList)
			{
				detonatorList.AddRange(seq.GetDetonators());
			}

			return detonatorList;
		}
		#endregion

		#region IEnumerable methods
		IEnumerator<HookupSequence> IEnumerable<HookupSequence>.GetEnumerator()
		{
			return mHookupSequencesList.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return mHookupSequencesList.GetEnumerator();
		}
		#endregion
	}


	/// <summary> 
	/// Class to provide sorting of list of HookupSequence objects based on their Number property.  Used in HookupSequenceContainer.
	/// </summary>
	class SequenceSorter : IComparer<HookupSequence>
	{
		/// <summary>
		/// Compare two HookupSequence objects by sequence number.
		/// </summary>
		/// <param name="seq1">HookupSequence to compare.</param>
		/// <param name="seq2">HookupSequence to compare.</param>
		/// <returns>IComparer convention: A negative number if seq1 precedes seq2, 0 if the objects are equal,
		/// or a positive number if seq1 follows seq2.</returns>
		public int Compare(HookupSequence seq1, HookupSequence seq2)
		{
			return seq1.Number.CompareTo(seq2.Number);
		}
	}
}
