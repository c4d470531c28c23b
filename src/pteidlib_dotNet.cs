namespace pt.galvetor.eid {
public class pteidlib_dotNet {
  /// <summary>
  /// The card in the reader. The native side owns it, so disposing the wrapper leaves it alone.
  /// </summary>
  public static ICAO_Card getICAOCard() {
    ICAO_Card ret = new ICAO_Card(pteidlib_dotNetPINVOKE.getICAOCard(), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
