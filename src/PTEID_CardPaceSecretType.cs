/*
 * Which secret PACE takes; as ints, CAN is 0 and MRZ is 1.
 */
namespace pt.galvetor.eid {
public enum PTEID_CardPaceSecretType {
  CAN, MRZ
}
}
