namespace EvtaTor.Lnet
{
    /// <summary>
    /// Controller models by the number the controller reports in variable 5.
    /// </summary>
    public enum Controllers
    {
        PIC = 1,
        Prodigy = 2,
        UMCB = 3,
        UMC3 = 4,
        PCV = 5,
        LGB = 6,
        PAC = 8,
        PCU = 12,
        PICSD = 13,
        PNV = 17
    }
}
