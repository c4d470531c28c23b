/* Stand-in for the native eID middleware, pteidlib_dotNet, and for the card in its reader: it
   exports what pteidlib_dotNetPINVOKE calls. The card is a folder (README.md); PTEID_CARD_DIR names
   it, read when the card is taken, and the sample card CARD is the default. */
#include <openssl/sha.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef struct { int len; unsigned char data[]; } Bytes;
typedef struct { int count, id[16]; } Vector;
typedef struct {
  int read, len, stored, status;
  unsigned char *data, hash[SHA256_DIGEST_LENGTH], sha[SHA256_DIGEST_LENGTH];
} Group;

static struct { int open; Group group[17]; } card;
static const char *dir;
static void (*raiseError)(const char *);
static int frees;
static char sod, activeAuthentication, chipAuthentication;

void SWIGRegisterExceptionCallback(void (*callback)(const char *)) { raiseError = callback; }

/* Lets the tests see what the wrappers delete. */
int stub_frees(void) { return frees; }

static char *path(const char *name) {
  static char buffer[4096];
  snprintf(buffer, sizeof buffer, "%s/%s", dir, name);
  return buffer;
}

static unsigned char *slurp(const char *name, int *len) {
  FILE *f = fopen(path(name), "rb");
  if (!f) return NULL;
  fseek(f, 0, SEEK_END);
  *len = ftell(f);
  rewind(f);
  unsigned char *data = malloc(*len + 1);
  data[fread(data, 1, *len, f)] = 0;
  fclose(f);
  return data;
}

static Bytes *bytes(const unsigned char *data, int len) {
  Bytes *b = malloc(sizeof *b + len);
  b->len = len;
  memcpy(b->data, data, len);
  return b;
}

static int locked(void) {
  if (!card.open) raiseError("authenticate with PACE or BAC first");
  return !card.open;
}

static Group *group(int id) {
  if (locked() || id < 1 || id > 16) return NULL;
  Group *g = &card.group[id];
  if (!g->read) {
    char name[16];
    int n;
    snprintf(name, sizeof name, "DG%d", id);
    if (!(g->data = slurp(name, &g->len))) return NULL;
    SHA256(g->data, g->len, g->sha);
    char *hex = (char *)slurp(strcat(name, ".hash"), &n);
    for (int i = 0; hex && i < SHA256_DIGEST_LENGTH; i++)
      g->stored += sscanf(hex + 2 * i, "%2hhx", &g->hash[i]) == 1;
    g->status = g->stored < SHA256_DIGEST_LENGTH ? 2 : memcmp(g->hash, g->sha, SHA256_DIGEST_LENGTH) != 0;
    free(hex);
    g->read = 1;
  }
  return g;
}

static void unlock(const char *name, const char *secret, unsigned len) {
  int n;
  char *accepted = (char *)slurp(name, &n);
  card.open = accepted && len == strcspn(accepted, "\r\n") && !memcmp(accepted, secret, len);
  free(accepted);
  if (!card.open) raiseError("authentication refused");
}

void *getICAOCard(void) {
  dir = getenv("PTEID_CARD_DIR");
  if (!dir) dir = CARD;
  return &card;
}

void ICAO_Card_initPaceAuthentication(void *self, const char *secret, unsigned len, int type) {
  unlock(type ? "MRZ" : "CAN", secret, len);
}
void ICAO_Card_initBACAuthentication(void *self, const char *mrz) { unlock("MRZ", mrz, strlen(mrz)); }
void ICAO_Card_resetCardState(void *self) { card.open = 0; }

void ICAO_Card_loadMasterList(void *self, const char *file) {
  FILE *f = fopen(file, "rb");
  if (!f) raiseError("cannot read the master list");
  else fclose(f);
}

void *ICAO_Card_readDatagroupRaw(void *self, int id) { return group(id); }
void *ICAO_Card_readDataGroup1(void *self) { return group(1); }
void *ICAO_Card_readDataGroup2(void *self) { return group(2); }
void *ICAO_Card_readDataGroup3(void *self) { return group(3); }
void *ICAO_Card_readDataGroup11(void *self) { return group(11); }

void *ICAO_Card_getAvailableDatagroups(void *self) {
  Vector *v = calloc(1, sizeof *v);
  char name[8];
  for (int id = 1; id <= 16; id++) {
    snprintf(name, sizeof name, "DG%d", id);
    if (!access(path(name), R_OK)) v->id[v->count++] = id;
  }
  return v;
}
int VectorDataGroupID_size(Vector *v) { return v->count; }
int VectorDataGroupID_getitem(Vector *v, int i) {
  if (i >= 0 && i < v->count) return v->id[i];
  raiseError("index out of range");
  return 0;
}

void *ICAO_Card_GetDocumentReport(void *self) {
  if (locked()) return NULL;
  for (int id = 1; id <= 16; id++) group(id);
  return &card;
}
void *PTEID_DocumentReport_GetDataGroupReport(void *self, int id) {
  return id >= 1 && id <= 16 && card.group[id].read ? &card.group[id] : NULL;
}
void *PTEID_DocumentReport_GetSodReport(void *self) {
  for (int id = 1; id <= 16; id++) if (card.group[id].stored == SHA256_DIGEST_LENGTH) return &sod;
  return NULL;
}
void *PTEID_DocumentReport_GetActiveAuthenticationReport(void *self) {
  return card.group[15].read ? &activeAuthentication : NULL;
}
void *PTEID_DocumentReport_GetChipAuthenticationReport(void *self) {
  return card.group[14].read ? &chipAuthentication : NULL;
}

/* A data group is its own report. */
void *PTEID_RawDataGroup_GetReport(Group *g) { return g; }
void *PTEID_BaseDGReport_GetReport(Group *g) { return g; }
void *PTEID_RawDataGroup_GetData(Group *g) { return bytes(g->data, g->len); }
void *PTEID_DataGroupReport_GetStoredHash(Group *g) {
  return bytes(g->hash, g->stored < SHA256_DIGEST_LENGTH ? 0 : SHA256_DIGEST_LENGTH);
}
void *PTEID_DataGroupReport_GetComputedHash(Group *g) { return bytes(g->sha, SHA256_DIGEST_LENGTH); }
int PTEID_DataGroupReport_GetStatus(Group *g) { return g->status; }
char *PTEID_DataGroupReport_GetStatusMessage(Group *g) {
  const char *messages[] = { "stored hash matches", "stored hash differs", "no stored hash" };
  return strdup(messages[g->status]);
}

int PTEID_ByteArray_Size(Bytes *b) { return b->len; }
void PTEID_ByteArray_GetBytes(Bytes *b, unsigned char *buffer) { memcpy(buffer, b->data, b->len); }

void *ICAO_Card_SWIGUpcast(void *self) { return self; }
void *PTEID_DataGroupReport_SWIGUpcast(void *self) { return self; }
void *PTEID_DocumentReport_SWIGUpcast(void *self) { return self; }
void *PTEID_RawDataGroup_SWIGUpcast(void *self) { return self; }

/* Frees the byte arrays and vectors that callers own. */
void delete_PTEID_Object(void *self) { frees++; free(self); }
/* The card keeps what it lends, so these only count. */
void delete_ICAO_Card(void *self) { frees++; }
void delete_PTEID_DataGroupReport(void *self) { frees++; }
void delete_PTEID_DocumentReport(void *self) { frees++; }
void delete_PTEID_RawDataGroup(void *self) { frees++; }
