/*
 * Keeps one wiring path as an ordered chain of hole ties together with the holes they connect,
 * numbers the detonators along it, and manages the path's start-marker entity in the drawing. The
 * hole list is the first tie's start hole followed by every tie's end hole, so a path with n ties
 * has n+1 holes and an empty path has none. Split, RemoveTie, AddTie and Join change both lists
 * together, then refresh the start marker and rerun AssignDetonatorIDs so each hole's HookupText
 * stays a running detonator number. GetDetonators relies on that text, so IDs must be assigned
 * before detonators are listed.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.DrawingObjects;
using VectorDraw.Geometry;
using System.Text.RegularExpressions;

namespace BLASTPlanSystem.Analysis
{
  public class HookupSequence
  {
    /// <summary>
    /// Marker entity in the drawing for this path; Clone copies the reference, so split-off
    /// sequences clear it before building their own.
    /// </summary>
    bpWireupStart mStartPoint;
    int mFirstDetonatorID;
    int mNumber;
    vdDocument mDoc;
    /// <summary>
    /// Read once in the constructor; AssignDetonatorIDs uses it for numbering rules.
    /// </summary>
    Globals.bpDocumentSettings mDocSettings;
    List<bpHoleTie> mSortedHookups = new List<bpHoleTie>();
    List<bpHole> mSortedHoles = new List<bpHole>();

    public HookupSequence(vdDocument doc)
    {
      mDoc = doc;
      mDocSettings = Globals.bpDocumentSettings.GetDocumentSettingsObject(mDoc);
    }

    #region Public properties
    public bpWireupStart StartPoint
    {
      get { return mStartPoint; }
      set { mStartPoint = value; }
    }

    public int Number
    {
      get { return mNumber; }
      // Setting the path number pushes it onto the marker and renumbers every hole, because the
      // first ID depends on the number.
      set
      {
        mNumber = value;
        if (mStartPoint != null) mStartPoint.Number = mNumber;

        AssignDetonatorIDs();
      }
    }

    public int FirstDetonatorID { get { return mFirstDetonatorID; } }

    public List<bpHoleTie> SortedHookups { get { return mSortedHookups; } set { mSortedHookups = value; } }
    public List<bpHole> SortedHoles { get { return mSortedHoles; } set { mSortedHoles = value; } }

    public vdHandle StartHoleHandle
    {
      // Null when the path has no ties; AddTie and Join compare tie handles against this to decide
      // which end they attach to.
      get
      {
        return mSortedHookups.Count > 0 ? mSortedHookups[0].HoleHandleStart : null;
      }
    }

    public vdHandle EndHoleHandle
    {
      get
      {
        return mSortedHookups.Count > 0 ? mSortedHookups[mSortedHookups.Count - 1].HoleHandleEnd : null;
      }
    }

    public int DetonatorCount
    {
      // Counts one detonator per entry in each hole's DetonatorArrayDecks, the same count
      // AssignDetonatorIDs steps by.
      get
      {
        int count = 0;
        foreach (bpHole pHole in mSortedHoles)
          count += pHole.DetonatorArrayDecks.Count;

        return count;
      }
    }

    #endregion Public properties

    #region Public functions

    public bpWireupStart FindStartPoint()
    {
      // Searches the model for an undeleted marker already sitting on one of this path's holes, so
      // an existing marker is reused rather than duplicated.
      if (mSortedHookups.Count > 0)
      {
        vdDocument pDoc = mSortedHookups[0].Document;

        foreach (vdFigure pFigure in pDoc.Model.Entities)
        {
          if (!pFigure.Deleted && pFigure is bpWireupStart)
          {
            if (mSortedHoles.Contains((pFigure as bpWireupStart).Hole))
              return pFigure as bpWireupStart;
          }
        }
      }

      return null;
    }

    public void UpdateStartPoint()
    {
      // Needs non-empty hole and tie lists once a marker exists, because it indexes element 0 of
      // both.
      if (mStartPoint == null) AddStartPoint();

      if (mStartPoint != null)
      {
        mStartPoint.Hole = null;
        mStartPoint.HoleHandle = mSortedHoles[0].Handle;
        mStartPoint.FirstTieHandle = mSortedHookups[0].Handle;
        mStartPoint.Update();
      }
    }

    public void AddStartPoint()
    {
      // A path with no ties has no marker.
      if (mSortedHookups.Count > 0)
      {
        bpWireupStart pTestStart = FindStartPoint();

        if (pTestStart == null)
          pTestStart = CreateStartPoint(mSortedHookups[0]);

        mStartPoint = pTestStart;
      }
      else
        mStartPoint = null;
    }

    public void RemoveStartPoint()
    {
      if (mStartPoint != null) mStartPoint.Deleted = true;
    }

    /// <summary>
    /// Adds a start point near the tie passed
    /// </summary>
    /// <param name="tie"></param>
    /// <returns></returns>
    bpWireupStart CreateStartPoint(bpHoleTie tie)
    {
      vdDocument pDoc = mSortedHookups[0].Document;

      bpWireupStart newStart = new bpWireupStart();
      newStart.SetUnRegisterDocument(mDoc);
      newStart.InitializeProperties();
      newStart.setDocumentDefaults();
      pDoc.ActionLayout.Entities.AddItem(newStart);
      // Undo recording is turned off while the new marker's properties are set; the finally block
      // restores it even if a setter throws.
      pDoc.UndoHistory.PushEnable(false);

      try
      {
        newStart.HoleHandle = tie.HoleHandleStart;
        newStart.FirstTieHandle = tie.Handle;
        newStart.Colour.SystemColor = System.Drawing.Color.White;
        newStart.Layer = pDoc.Layers.FindName(Globals.classLayers.eDefaultLayer.Hookup.ToString());
      }
      finally
      {
        pDoc.UndoHistory.PopEnable();
      }

      return newStart;
    }

    /// <summary>
    /// Orients ties so each one leads into the next: a tie whose start hole touches the following
    /// tie is reversed. The last tie is reversed instead if its end touches the previous tie. For
    /// example, ties B→A then B→C have tie 0 reversed to A→B.
    /// </summary>
    public void FixTieDirections()
    {
      for (int i = 0; i < mSortedHookups.Count; i++)
      {
        if (mSortedHookups.Count > 1)
        {
          if (i < mSortedHookups.Count - 1)
          {
            // if the start of the current tie == the start/end of the next tie
            // reverse direction
            if (mSortedHookups[i].HoleHandleStart == mSortedHookups[i + 1].HoleHandleStart ||
              mSortedHookups[i].HoleHandleStart == mSortedHookups[i + 1].HoleHandleEnd)
            {
              mSortedHookups[i].ReverseDirection();
            }
          }
          else if (i == mSortedHookups.Count - 1)
          {
            // if the end of the current tie == the start/end of the previous tie
            // reverse direction
            if (mSortedHookups[i].HoleHandleEnd == mSortedHookups[i - 1].HoleHandleStart ||
              mSortedHookups[i].HoleHandleEnd == mSortedHookups[i - 1].HoleHandleEnd)
            {
              mSortedHookups[i].ReverseDirection();
            }
          }
        }
      }
    }

    public void FixHolesList()
    {
      // Rebuilds holes from ties in order: tie 0's start hole, then each tie's end hole.
      mSortedHoles.Clear();
      for (int i = 0; i < mSortedHookups.Count; i++)
      {
        if (i == 0)
          mSortedHoles.Add(mSortedHookups[i].HoleStart);

        mSortedHoles.Add(mSortedHookups[i].HoleEnd);
      }
    }

    public void ReverseDirection()
    {
      // Both lists and every tie's direction flip together, so the chain stays consistent and the
      // marker moves to the new first hole.
      mSortedHookups.Reverse();
      foreach (bpHoleTie pTie in mSortedHookups)
        pTie.ReverseDirection();

      mSortedHoles.Reverse();

      UpdateStartPoint();
    }

    /// <summary>
    /// Inserts a splits at the hole and returns the newer, split off 
    /// Hookup sequence.
    /// </summary>
    /// <param name="startHole"></param>
    /// <returns></returns>
    public HookupSequence StartTie(bpHole startHole)
    {
      // Can't split
      if (StartHoleHandle != startHole.Handle && EndHoleHandle != startHole.Handle)
        return Split(startHole, true);

      return null;
    }

    /// <summary>
    /// Ends the tie the hookup sequence at the hole specified.  
    /// </summary>
    /// <param name="endHole"></param>
    /// <returns></returns>
    public HookupSequence EndTie(bpHole endHole)
    {
      // Can't split
      if (StartHoleHandle != endHole.Handle && EndHoleHandle != endHole.Handle)
        return Split(endHole, false);

      return null;
    }

    public bool RemoveTieWillSplit(bpHoleTie tie)
    {
      // True only for inner ties; this uses the same test RemoveTie uses to decide whether to
      // split.
      int nTieLoc = mSortedHookups.IndexOf(tie);
      return (nTieLoc > 0 && nTieLoc < mSortedHookups.Count - 1);
    }

    /// <summary>
    /// Removes a tie. Will split if tie in not the start or end.
    /// </summary>
    /// <param name="tie"></param>
    public HookupSequence RemoveTie(bpHoleTie tie)
    {
      HookupSequence newseq = null;
      int sequencePos = mSortedHookups.IndexOf(tie);

      // Not in this sequence
      if (sequencePos < 0) return null;

      // Splitting
      if (sequencePos > 0 && sequencePos < mSortedHookups.Count - 1)
      {
        // The clone keeps the ties after the removed one and this keeps those before it. The
        // clone's shared marker reference is dropped so UpdateStartPoint finds or creates its own.
        newseq = Clone();
        newseq.StartPoint = null;
        newseq.RemoveTies(0, sequencePos + 1);

        RemoveTies(sequencePos, mSortedHookups.Count - sequencePos);

        AssignDetonatorIDs();

        if (newseq.mSortedHookups.Count > 0)
        {
          newseq.UpdateStartPoint();
          newseq.AssignDetonatorIDs();
        }
        else
          newseq = null;
      }
      else
      {
        RemoveTies(sequencePos, 1);
        // Removing the first tie moves the path start, so the marker is repointed.
        if (sequencePos == 0 && mSortedHookups.Count > 0) UpdateStartPoint();
        AssignDetonatorIDs();
      }

      return newseq;
    }

    /// <summary>
    /// Removes ties and the holes that belong only to them, keeping any hole still shared with a
    /// remaining tie. With 4 ties and 5 holes, RemoveTies(0,2) drops holes 0–1 and keeps hole 2 as
    /// the new start. RemoveTies(2,2) drops holes 3–4 and keeps hole 2 as the new end. Removing
    /// every tie drops every hole.
    /// </summary>
    void RemoveTies(int startIndex, int count)
    {
      if (count > 0)
      {
        bool atEnd = (startIndex + count) == mSortedHookups.Count;
        bool atStart = (startIndex == 0);
        int nIndex = startIndex + (atStart ? 0 : 1);
        int nCount = count - ((atStart || atEnd) ? 0 : 1);
        nCount += ((atStart && atEnd) ? 1 : 0);

        mSortedHookups.RemoveRange(startIndex, count);

        for (int i = nIndex; i < nIndex + nCount; i++)
        {
          // Removed holes lose their detonator numbering text.
          mSortedHoles[i].HookupText = string.Empty;
          mSortedHoles[i].HookupTextDisplay = string.Empty;
        }
        mSortedHoles.RemoveRange(nIndex, nCount);

        if (mSortedHookups.Count == 0) RemoveStartPoint();
      }
    }

    public HookupSequence Split(bpHole splitHole, bool keepBefore)
    {
      // Find the hole in this collection
      int nPos = 0;
      // With keepBefore the search looks for the tie starting at the split hole; otherwise it
      // looks for the tie ending there.
      while (nPos < mSortedHookups.Count &&
        ((keepBefore && mSortedHookups[nPos].HoleHandleStart != splitHole.Handle) ||
        (!keepBefore && mSortedHookups[nPos].HoleHandleEnd != splitHole.Handle)))
      {
        nPos++;
      }

      if (nPos < mSortedHookups.Count)
      {
        // Create new hookup sequence and start tie after(xor before) split index
        HookupSequence newhs = Clone();
        // The clone shares this marker, so the reference is cleared before the clone gets its own.
        newhs.StartPoint = null;

        // Delete the tie
        bpHoleTie tieToDelete = mSortedHookups[nPos];

        if (keepBefore)
        {
          // Delete from end backwards to the split hole
          newhs.RemoveTies(0, nPos + 1);
          RemoveTies(nPos, mSortedHookups.Count - nPos);
        }
        else
        {
          // Delete all tie after the split to the end
          newhs.RemoveTies(nPos, mSortedHookups.Count - nPos);
          RemoveTies(0, nPos + 1);
        }

        UpdateStartPoint();
        newhs.UpdateStartPoint();

        // The tie at the split hole belongs to neither part and is marked deleted in the drawing.
        tieToDelete.Deleted = true;

        if (newhs.mSortedHookups.Count > 0)
        {
          newhs.UpdateStartPoint();
          newhs.AssignDetonatorIDs();

          return newhs;
        }
        else
          return null;
      }
      else
        return null;
    }

    public void AddTie(bpHoleTie tie)
    {
      bool atStart = tie.HoleHandleStart == StartHoleHandle || tie.HoleHandleEnd == StartHoleHandle;
      bool atEnd = tie.HoleHandleStart == EndHoleHandle || tie.HoleHandleEnd == EndHoleHandle;

      // Make sure the tie is inserted to the correct end
      if (atStart)
      {
        // At the start end the tie is turned so that its end hole is the current first hole; its
        // start hole is then prepended.
        if (tie.HoleHandleStart == StartHoleHandle)
          tie.ReverseDirection();

        mSortedHookups.Insert(0, tie);
        mSortedHoles.Insert(0, tie.HoleStart);

        UpdateStartPoint();
      }
      else if (atEnd)
      {
        // At the far end the tie is turned so that its start hole is the current last hole. A tie
        // touching neither end is not added, but numbering still reruns.
        if (tie.HoleHandleEnd == EndHoleHandle)
          tie.ReverseDirection();

        mSortedHookups.Add(tie);
        mSortedHoles.Add(tie.HoleEnd);
      }

      AssignDetonatorIDs();
    }

    public void Join(HookupSequence seq)
    {
      // Insert the new hookups into our list
      List<bpHole> holesToInsert;
      // The two paths share one hole, which appears in both hole lists. One copy is dropped so
      // that, for example, A,B,C joined with C,D gives A,B,C,D.
      if (EndHoleHandle == seq.StartHoleHandle || EndHoleHandle == seq.EndHoleHandle)
      {
        if (EndHoleHandle == seq.EndHoleHandle)
          seq.ReverseDirection();

        mSortedHookups.AddRange(seq.mSortedHookups);
        holesToInsert = new List<bpHole>(seq.mSortedHoles);
        holesToInsert.RemoveAt(0);
        mSortedHoles.AddRange(holesToInsert);
      }
      else if (StartHoleHandle == seq.StartHoleHandle ||
          StartHoleHandle == seq.EndHoleHandle)
      {
        if (StartHoleHandle == seq.StartHoleHandle)
          seq.ReverseDirection();

        mSortedHookups.InsertRange(0, seq.mSortedHookups);
        holesToInsert = new List<bpHole>(seq.mSortedHoles);
        holesToInsert.RemoveAt(holesToInsert.Count - 1);
        mSortedHoles.InsertRange(0, holesToInsert);
      }
      else
        throw new System.ArgumentException("Sequences to join are not consecutive");

      // Delete the orphaned start point
      if (seq.StartPoint != null) seq.StartPoint.Deleted = true;
      

      UpdateStartPoint();
      AssignDetonatorIDs();
    }

    public void AssignDetonatorIDs()
    {
      // With offset 0, at most 100 detonators per path and shared numbering, path 3 starts at
      // (3-1)*100+1 = 201. Path 1, or independent numbering, starts at 1 plus the offset.
      int firstID = 1 + mDocSettings.ElectronicDetonatorSystem.FirstDetonatorNumberOffset;
      if (Number > 1 && mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerWiringPath < int.MaxValue &&
          !mDocSettings.ElectronicDetonatorSystem.NumberPathsIndependently)
      {
        firstID = (Number - 1) * mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerWiringPath + 1 +
          mDocSettings.ElectronicDetonatorSystem.FirstDetonatorNumberOffset;
      }

      mFirstDetonatorID = firstID;

      string spath = mDocSettings.ElectronicDetonatorSystem.SequenceMnemonic +
        (mDocSettings.ElectronicDetonatorSystem.UsePathLetter
            ? CustomControls.TypeConverterHookupID.NumberToLetter(Number)
            : Number.ToString());

      // Each hole gets the running ID, which then advances by its detonator count. Decks of 2 then
      // 1 give 201 and 203. With independent numbering the display text adds the path label, as in
      // "201[" + label + "]".
      for (int i = 0; i < mSortedHoles.Count; i++)
      {
        mSortedHoles[i].HookupText = firstID.ToString();
        mSortedHoles[i].HookupTextDisplay =
            mDocSettings.ElectronicDetonatorSystem.NumberPathsIndependently
                ? string.Format("{0}[{1}]", firstID.ToString(), spath)
                : firstID.ToString();
        firstID += mSortedHoles[i].DetonatorArrayDecks.Count;
      }
    }

    public IList<Analysis.DetonatorInfo> GetDetonators()
    {
      List<Analysis.DetonatorInfo> dets = new List<Analysis.DetonatorInfo>();

      int nHoleNumber = 1;
      int nPosition = 1;
      foreach (bpHole pHole in mSortedHoles)
      {
        // get row/col info
        string sRowName = null;
        int? nColName = null;
        int nHoleID = -1;
        // A purely numeric id is taken as a column number with no row. An id such as "B12" splits
        // into row "B" and column 12.
        if (int.TryParse(pHole.HoleId, out nHoleID))
        {
          // If it is all numbers, then it has no name
          nColName = nHoleID;
        }
        else
        {
          // Is it name+column number ?
          Match pMatch = Regex.Match(pHole.HoleId, @"^([^\d]+)(\d+).*$");
          if (pMatch != null && pMatch.Groups != null && pMatch.Groups.Count == 3)
          {
            sRowName = pMatch.Groups[1].Value;
            nColName = int.Parse(pMatch.Groups[2].Value);
          }
        }

        // Find the detonator's position
        Vector holeDir = new Vector(pHole.Origin, pHole.HoleToePoint);

        for (int i = 0; i < pHole.DetonatorArrayFiringTimesToUse.Count; i++)
        {
          DetonatorInfo det = new DetonatorInfo();
          det.Sequence = this;
          det.Hole = pHole;
          det.Delay = pHole.DetonatorArrayFiringTimesToUse[i];
          // Detonator numbers continue from the hole's assigned HookupText, so AssignDetonatorIDs
          // must have run first.
          det.Number = int.Parse(pHole.HookupText) + i;
          det.HoleNumber = nHoleNumber;
          det.Position = nPosition++;
          det.RowName = sRowName;
          det.ColumnNumber = nColName;
          det.DeckNumber = i + 1;

          double decksize = 0.0;
          // Sums the lengths of the decks below this detonator's deck index, counted from the toe.
          for (int j = 0; j < pHole.DetonatorArrayDecks[i]; j++)
            decksize += pHole.DeckArrayLengths[j];

          // The location is measured back from the toe along the Origin-to-toe vector, scaled by
          // the detonator's position plus the lower deck lengths.
          det.Location = pHole.HoleToePoint -
              ((gPoint)(holeDir * (pHole.DetonatorArrayPositions[i] + decksize)));

          dets.Add(det);
        }

        nHoleNumber++;
      }

      return dets;
    }

    /// <summary>
    /// Creates a shallow copy of the HookupSequence.
    /// </summary>
    /// <returns></returns>
    public HookupSequence Clone()
    {
      // Copies both lists, but the ties, holes and marker are the same objects, so changing a tie
      // through either sequence affects both.
      return new HookupSequence(mDoc)
      {
        mSortedHookups = new List<bpHoleTie>(mSortedHookups),
        mSortedHoles = new List<bpHole>(mSortedHoles),
        mStartPoint = mStartPoint,
        mNumber = mNumber,
        mFirstDetonatorID = mFirstDetonatorID
      };
    }

    #endregion Public functions
  }
}
