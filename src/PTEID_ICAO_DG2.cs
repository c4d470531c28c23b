/*
 * Typed result for data group 2; the hash report comes from the base.
 */
using System;

namespace pt.galvetor.eid {
public class PTEID_ICAO_DG2 : PTEID_BaseDGReport {
  internal PTEID_ICAO_DG2(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
  }
}
}
