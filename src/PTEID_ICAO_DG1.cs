/*
 * Typed result for data group 1; only the base report is exposed.
 */
using System;

namespace pt.galvetor.eid {
public class PTEID_ICAO_DG1 : PTEID_BaseDGReport {
  internal PTEID_ICAO_DG1(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
  }
}
}
