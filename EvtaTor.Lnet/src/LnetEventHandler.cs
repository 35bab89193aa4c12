/*
 * Defines the handler signature taking a sender object and LnetEventArgs.
 */
namespace EvtaTor.Lnet
{
    public delegate void LnetEventHandler(object sender, LnetEventArgs e);
}
