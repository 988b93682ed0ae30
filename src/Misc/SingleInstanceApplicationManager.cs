/*
 * Lets only one copy of the program run at a time: the first instance takes a named mutex (named
 * after the program's assembly and T) and keeps it for its lifetime; a later instance finds it taken.
 */
using System.Reflection;
using System.Threading;

namespace BLASTPlanSystem.Misc
{
    public static class SingleInstanceApplicationManager<T>
    {
        private static Mutex mInstanceMutex = null;

        /// <summary>
        /// Returns true when this is the first running instance of the program.
        /// </summary>
        public static bool InitialiseApplication()
        {
            bool createdNew;
            mInstanceMutex = new Mutex(true, Assembly.GetExecutingAssembly().GetName().Name + "." + typeof(T).FullName, out createdNew);
            return createdNew;
        }
    }
}
