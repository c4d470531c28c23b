/*
 * Unlocks the card in the reader by PACE with the first command-line argument as the CAN,
 * returning 1 if that throws. It then prints each available data group's size and hash-check
 * status, and whether the document report holds SOD, active and chip authentication reports.
 */
using pt.galvetor.eid;

ICAO_Card card = pteidlib_dotNet.getICAOCard();
try {
  card.initPaceAuthentication(args[0], (uint)args[0].Length, PTEID_CardPaceSecretType.CAN);
} catch (ApplicationException e) {
  Console.WriteLine("PACE failed: " + e.Message);
  return 1;
}
using (VectorDataGroupID groups = card.getAvailableDatagroups()) {
  for (int i = 0; i < groups.Count; i++) {
    PTEID_RawDataGroup group = card.readDatagroupRaw(groups[i]);
    PTEID_DataGroupReport report = group.GetReport();
    using PTEID_ByteArray data = group.GetData();
    Console.WriteLine($"{groups[i]}: {data.GetBytes().Length} bytes, hash status {report.GetStatus()}: {report.GetStatusMessage()}");
  }
}
PTEID_DocumentReport document = card.GetDocumentReport();
Console.WriteLine($"SOD report: {document.GetSodReport() != null}");
Console.WriteLine($"Active authentication report: {document.GetActiveAuthenticationReport() != null}");
Console.WriteLine($"Chip authentication report: {document.GetChipAuthenticationReport() != null}");
return 0;
