// Stand-in for the ElecKey USB licence key SDK (a licence device that can't be had here): the members
// ElecKeyUSBLicense calls. No key is ever present, so the key server never opens and the key never registers.
public class KeyCheck
{
    public enum TErrType { errNone, errError, errExpire }

    public KeyCheck(int keyId, int programId, int reserved, int maxDays, string password, string exePath)
    {
    }

    public TErrType ErrType { get; private set; }
    public string ErrStr { get; private set; }
    public int ExpYear { get; private set; }
    public int ExpMonth { get; private set; }
    public int ExpDay { get; private set; }
    public uint Modules { get; private set; }
    public int MaxDay { get; private set; }
    public int DayCount { get; private set; }
    public string RegistrationID { get; private set; }

    private bool NoKey()
    {
        ErrType = TErrType.errError;
        ErrStr = "No USB licence key is present.";
        return false;
    }

    public bool OpenKeySrv(int port) { return NoKey(); }
    public void CloseKeySrv(int port) { }
    public bool InitLicKey() { return NoKey(); }
    public bool IsRegistered() { return false; }
    public bool GetKeyProperties() { return NoKey(); }
    public bool UpdateLimitKey() { return NoKey(); }
}
