/* Stand-in for the KeyLok USB dongle library KL2DLL32 (a hardware key, which isn't here): KFUNC answers every command
   as the library does when no dongle is attached, with 0, so the program's presence check fails and the licence is
   left to its other checks. */
unsigned int KFUNC(int command, int arg2, int arg3, int arg4)
{
    (void)command; (void)arg2; (void)arg3; (void)arg4;
    return 0;
}
