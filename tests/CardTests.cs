/*
 * Exercises the wrapper against a fixed sample card: PACE and BAC, group listing, raw and typed
 * reads, hash and document reports, master lists, error delivery and native frees. getICAOCard
 * returns the same card each time, so state one test leaves carries into the next. Tests that need
 * a locked card reset it first.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using pt.galvetor.eid;
using Xunit;

// One class, run in order: the sample card in the reader is shared.
public class CardTests {
  /// <summary>
  /// Secrets of the sample card; BAC and PACE-MRZ both take the MRZ string.
  /// </summary>
  const string CAN = "123456", MRZ = "C12345678080010143012315";

  /// <summary>
  /// Native count of objects freed so far, used to check ownership.
  /// </summary>
  [DllImport("pteidlib_dotNet")] static extern int stub_frees();

  /// <summary>
  /// Never disposed: the card is owned by native code.
  /// </summary>
  static ICAO_Card Open() {
    ICAO_Card card = pteidlib_dotNet.getICAOCard();
    card.initPaceAuthentication(CAN, (uint)CAN.Length, PTEID_CardPaceSecretType.CAN);
    return card;
  }

  [Fact]
  public void TheCardInTheReaderIsOne() {
    Open();
    // A fresh getICAOCard call sees the card that Open unlocked.
    Assert.NotNull(pteidlib_dotNet.getICAOCard().readDataGroup1());
  }

  [Theory]
  [InlineData(CAN, PTEID_CardPaceSecretType.CAN)]
  [InlineData(MRZ, PTEID_CardPaceSecretType.MRZ)]
  public void PaceUnlocksTheCard(string secret, PTEID_CardPaceSecretType type) {
    ICAO_Card card = pteidlib_dotNet.getICAOCard();
    card.resetCardState();
    card.initPaceAuthentication(secret, (uint)secret.Length, type);
    Assert.NotNull(card.readDataGroup1());
  }

  [Fact]
  public void BacUnlocksTheCard() {
    ICAO_Card card = pteidlib_dotNet.getICAOCard();
    card.resetCardState();
    card.initBACAuthentication(MRZ);
    Assert.NotNull(card.readDataGroup1());
  }

  [Fact]
  public void AWrongSecretIsRefusedAndTheCardStaysLocked() {
    ICAO_Card card = pteidlib_dotNet.getICAOCard();
    card.resetCardState();
    // Wrong secrets throw, and afterwards reading DG1 still fails.
    Assert.Throws<ApplicationException>(() => card.initPaceAuthentication("000000", 6, PTEID_CardPaceSecretType.CAN));
    Assert.Throws<ApplicationException>(() => card.initBACAuthentication(CAN));
    Assert.Throws<ApplicationException>(() => card.readDataGroup1());
  }

  [Fact]
  public void ListsTheGroupsTheCardHolds() {
    using VectorDataGroupID groups = Open().getAvailableDatagroups();
    PTEID_DataGroupID[] ids = Enumerable.Range(0, groups.Count).Select(i => groups[i]).ToArray();
    // The sample card holds exactly these four groups, in this order.
    Assert.Equal(new[] { PTEID_DataGroupID.DG1, PTEID_DataGroupID.DG2, PTEID_DataGroupID.DG11, PTEID_DataGroupID.DG14 }, ids);
  }

  [Fact]
  public void ReadsARawGroupAndItsReport() {
    PTEID_RawDataGroup group = Open().readDatagroupRaw(PTEID_DataGroupID.DG1);
    byte[] data = group.GetData().GetBytes();
    Assert.StartsWith("I<PRT", Encoding.ASCII.GetString(data));
    // The computed hash is SHA-256 of the very bytes GetData returns.
    Assert.Equal(SHA256.HashData(data), group.GetReport().GetComputedHash().GetBytes());
  }

  [Fact]
  public void ReadsTheTypedGroups() {
    ICAO_Card card = Open();
    Assert.Equal(0, card.readDataGroup1().GetReport().GetStatus());
    Assert.NotNull(card.readDataGroup2().GetReport());
    // DG3 is absent, so the typed read gives null rather than throwing.
    Assert.Null(card.readDataGroup3());
    Assert.Equal(0, card.readDataGroup11().GetReport().GetStatus());
  }

  [Fact]
  public void AGroupReportChecksTheStoredHash() {
    ICAO_Card card = Open();
    PTEID_DataGroupReport report = card.readDatagroupRaw(PTEID_DataGroupID.DG1).GetReport();
    Assert.Equal(report.GetStoredHash().GetBytes(), report.GetComputedHash().GetBytes());
    Assert.Equal(0, report.GetStatus());
    Assert.Equal("stored hash matches", report.GetStatusMessage());

    report = card.readDatagroupRaw(PTEID_DataGroupID.DG2).GetReport();
    // DG2's stored hash differs, so its status is nonzero.
    Assert.NotEqual(report.GetStoredHash().GetBytes(), report.GetComputedHash().GetBytes());
    Assert.NotEqual(0, report.GetStatus());
    Assert.Equal("stored hash differs", report.GetStatusMessage());
  }

  [Fact]
  public void TheDocumentReportCoversTheCard() {
    PTEID_DocumentReport document = Open().GetDocumentReport();
    Assert.Equal(0, document.GetDataGroupReport(PTEID_DataGroupID.DG11).GetStatus());
    Assert.Null(document.GetDataGroupReport(PTEID_DataGroupID.DG3));
    Assert.NotNull(document.GetSodReport());
    // No active authentication on the sample card, so that report is null.
    Assert.Null(document.GetActiveAuthenticationReport());
    Assert.NotNull(document.GetChipAuthenticationReport());
  }

  [Fact]
  public void LoadsAMasterListAndRefusesAnUnreadableOne() {
    ICAO_Card card = Open();
    // The test assembly's own file serves as a readable master list.
    card.loadMasterList(typeof(CardTests).Assembly.Location);
    Assert.Throws<ApplicationException>(() => card.loadMasterList("/nonexistent/masterlist"));
  }

  [Fact]
  public void ResetLocksTheCardAndTheErrorIsThrownOnce() {
    ICAO_Card card = Open();
    card.resetCardState();
    Assert.Throws<ApplicationException>(() => card.readDatagroupRaw(PTEID_DataGroupID.DG1));
    // This call must not rethrow the earlier error, showing that Retrieve cleared it.
    card.getAvailableDatagroups().Dispose();
    card.initPaceAuthentication(CAN, (uint)CAN.Length, PTEID_CardPaceSecretType.CAN);
    Assert.NotNull(card.readDatagroupRaw(PTEID_DataGroupID.DG1));
  }

  [Fact]
  public void DisposeFreesAnOwnedResultOnceAndABorrowedOneNever() {
    PTEID_RawDataGroup group = Open().readDatagroupRaw(PTEID_DataGroupID.DG1);
    // Finish finalizers first so frees from earlier garbage don't land between the counter reads.
    GC.Collect();
    GC.WaitForPendingFinalizers();
    int before = stub_frees();
    PTEID_ByteArray data = group.GetData();
    data.Dispose();
    data.Dispose();
    // Two Dispose calls on the owned array free it once.
    Assert.Equal(before + 1, stub_frees());
    group.GetReport().Dispose();
    group.Dispose();
    // The report and group are borrowed, so disposing them frees nothing.
    Assert.Equal(before + 1, stub_frees());
  }
}
