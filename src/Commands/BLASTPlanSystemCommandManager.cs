namespace BLASTPlanSystem.Commands
{
    /// <summary>
    /// PlanCommandManager manages access to commandsystem object
    /// </summary>
    public static class BLASTPlanSystemCommandManager
    {
        /// <summary>
        /// PlanCommands
        /// </summary>
        public static BLASTPlanCommandSystem CommandSystem
        {
            get { return mCommandSystem; }
            set { mCommandSystem = value; }
        }

        /// <summary>
        /// Initialise Commands
        /// </summary>
        /// <param name="commandSystem"></param>
        public static void Initialise (BLASTPlanCommandSystem commandSystem )
        {
            mCommandSystem = commandSystem;
            mCommandSystem.Initialise();
        }

        //BLASTPlanCommands
        private static BLASTPlanCommandSystem mCommandSystem = null;
    }
}
