/*
 * Fixed description of one electronic detonator system's limits and numbering options. Every value
 * is set once through the constructor and exposed through read-only properties. Several properties
 * are named differently from their fields: sequences are exposed as wiring paths. The constructor
 * applies no checks, so ranges such as the minimum and maximum delay are used exactly as passed.
 */
namespace BLASTPlanSystem.Misc
{
    public class classElectronicDetonatorSystemInfo
    {
        private int mMaxDetsPerSequence;
        private int mMaxDetsPerBlast;
        private int mMaxDetsPerHole;
        private int mMaxSequences;
        private int mMinDetDelay;
        private int mMaxDetDelay;
        string mSequenceMnemonic;
        private int mFirstDetNumOffset;
        private bool mUsePathLetter;
        private bool mNumberPathIndependently;
       private bool mShowEquipmentID;

        /// <summary>
        /// Parameters are positional and follow a different order from the fields. maxDetsPerBlast
        /// is the fourth argument, while MaximumDetsPerWiringPath comes from maxDetsPerSequence,
        /// the eighth, so callers must match this order exactly.
        /// </summary>
        public classElectronicDetonatorSystemInfo(string mnemonic, bool useLetter , bool showEqID, int maxDetsPerBlast, int maxSequences, int maxDetsPerHole, int maxDetsPerSequence, int minDelay, int maxDelay, bool numberPathsIndependently, int firstDetOffset)
        {
            mSequenceMnemonic = mnemonic;
            mUsePathLetter = useLetter;
            mShowEquipmentID = showEqID;
            mMaxDetsPerSequence = maxDetsPerSequence;
            mMaxDetsPerBlast = maxDetsPerBlast;
            mMaxSequences = maxSequences;
            mMaxDetsPerHole = maxDetsPerHole;
            mMinDetDelay = minDelay;
            mMaxDetDelay = maxDelay;
            mNumberPathIndependently = numberPathsIndependently;
            mFirstDetNumOffset = firstDetOffset;
        }

        /// <summary>
        /// Returns the per-sequence limit given as maxDetsPerSequence, under its wiring-path name.
        /// </summary>
        public int MaximumDetsPerWiringPath { get { return mMaxDetsPerSequence; } }
        public int MaximumDetsPerBlast { get { return mMaxDetsPerBlast; } }
        public int MaximumDetsPerHole { get { return mMaxDetsPerHole; } }
        /// <summary>
        /// Returns the sequence count given as maxSequences, again exposed as a wiring-path count.
        /// </summary>
        public int MaximumWiringPaths { get { return mMaxSequences; } }
        public int MinimumDetDelay { get { return mMinDetDelay; } }
        public int MaximumDetDelay { get { return mMaxDetDelay; } }
        public string SequenceMnemonic { get { return mSequenceMnemonic; } }
        public bool UsePathLetter { get { return mUsePathLetter; } }
        public bool ShowEquipmentID { get { return mShowEquipmentID; } }
        public bool NumberPathsIndependently { get { return mNumberPathIndependently; } }
        /// <summary>
        /// Returns the firstDetOffset constructor argument unchanged.
        /// </summary>
        public int FirstDetonatorNumberOffset { get { return mFirstDetNumOffset; } }
    }
}
