namespace EvtaTor.Lnet
{
    /// <summary>
    /// One choice of an enumerated variable: the number the controller holds and its text.
    /// </summary>
    public struct enumItem
    {
        public short value;
        public string enumString;
    }
}
