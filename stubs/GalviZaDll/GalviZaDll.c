/*
 * Stand-in for the hub's native driver GalviZaDll_1_X_X (a USB radio hub, a device that cannot
 * be had here). Built with gcc into libGalviZaDll_1_X_X.so next to the program. It exports the
 * functions HubApi imports and calls (cdecl), on the same struct layouts.
 *
 * Traffic comes from the frames file named by GALVIZA_HUB, one frame per line:
 *   <ms> <hex bytes>
 * ms counts from the first time a hub was opened in this process; the bytes are the header
 * (type hlen seqnum dest src net flags hcs1 hcs2 dlen) and then the payload. Lines starting
 * with '#' and blank lines are ignored.
 * Registers: 256 bytes kept for the process; 96 (SYNTH_CH_ADIV) starts at 5 and 95
 * (SYNTH_CH_MDIV) at 180, the channel 899.601 MHz.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <ctype.h>

#define MSG_LEN 256
#define FRAME_MAX 268           /* header (10) + the largest frame view (258) */
#define SYNTH_CH_MDIV 95
#define SYNTH_CH_ADIV 96
#define VCO_CTL 124
#define ADIV_MASK 63
#define RAD_CAL_COUNT 4         /* RAD_ALL_SURF_CALS, RAD_ANT_CAL, RAD_LNA_CAL, RAD_VCO_FREQ_CALS */

typedef struct { uint32_t magic; } EI_SPECS;
typedef struct { uint32_t magic; } HUB_SPECS;
typedef struct { uint8_t synthChADiv, synthChMDiv, misc; } RAD_CHAN_SPECS;
typedef struct { RAD_CHAN_SPECS chanSpecs; } RAD_CONFIG;
typedef struct { uint8_t ave, peak; } RAD_RSSI;

typedef struct { char msg[MSG_LEN]; } EI;

typedef struct {
    double ms;
    int len;
    uint8_t bytes[FRAME_MAX];
} FRAME;

typedef struct {
    FRAME *frames;
    int count;
    int next;
} HUB;

static uint8_t regs[256];
static int regsReady;
static double firstOpenMs = -1;

static double nowMs(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec * 1000.0 + ts.tv_nsec / 1e6;
}

static double hubMs(void)
{
    return nowMs() - firstOpenMs;
}

static void setMsg(void *e, const char *text, const char *detail)
{
    if (e)
        snprintf(((EI *)e)->msg, MSG_LEN, "%s%s", text, detail ? detail : "");
}

static void initRegs(void)
{
    if (!regsReady) {
        regs[SYNTH_CH_ADIV] = 5;
        regs[SYNTH_CH_MDIV] = 180;
        regsReady = 1;
    }
}

/* Reads "<ms> <hex bytes>" lines; hex digits are taken in pairs, blanks between them ignored. */
static int loadFrames(HUB *hub, FILE *f)
{
    char line[2048];
    int cap = 0;
    while (fgets(line, sizeof line, f)) {
        char *p = line, *end;
        while (isspace((unsigned char)*p)) p++;
        if (*p == '\0' || *p == '#')
            continue;
        double ms = strtod(p, &end);
        if (end == p)
            continue;
        if (hub->count == cap) {
            cap = cap ? cap * 2 : 64;
            FRAME *grown = realloc(hub->frames, cap * sizeof(FRAME));
            if (!grown)
                return -1;
            hub->frames = grown;
        }
        FRAME *fr = &hub->frames[hub->count++];
        memset(fr, 0, sizeof *fr);
        fr->ms = ms;
        for (p = end; *p && fr->len < FRAME_MAX; ) {
            if (isspace((unsigned char)*p)) { p++; continue; }
            if (!isxdigit((unsigned char)p[0]) || !isxdigit((unsigned char)p[1]))
                break;
            char pair[3] = { p[0], p[1], 0 };
            fr->bytes[fr->len++] = (uint8_t)strtoul(pair, NULL, 16);
            p += 2;
        }
    }
    return 0;
}

void EiInitSpecs(EI_SPECS *specs, int32_t specsSize)
{
    memset(specs, 0, specsSize);
    specs->magic = 0x45495350;
}

void *EiOpen(EI_SPECS *specs, int32_t specsSize)
{
    return calloc(1, sizeof(EI));
}

char *EiGetMsg(void *e)
{
    return ((EI *)e)->msg;
}

int32_t EiClose(void *e)
{
    free(e);
    return 0;
}

void HubInitSpecs(HUB_SPECS *specs, int32_t specsSize)
{
    memset(specs, 0, specsSize);
    specs->magic = 0x48554253;
}

void *HubOpen(HUB_SPECS *specs, int32_t specsSize, void *e)
{
    const char *path = getenv("GALVIZA_HUB");
    if (!path || !*path) {
        setMsg(e, "No hub found (GALVIZA_HUB names no frames file).", NULL);
        return NULL;
    }
    FILE *f = fopen(path, "r");
    if (!f) {
        setMsg(e, "No hub found: cannot read ", path);
        return NULL;
    }
    HUB *hub = calloc(1, sizeof(HUB));
    int bad = loadFrames(hub, f);
    fclose(f);
    if (bad) {
        free(hub->frames);
        free(hub);
        setMsg(e, "Out of memory reading ", path);
        return NULL;
    }
    initRegs();
    if (firstOpenMs < 0)
        firstOpenMs = nowMs();
    /* Frames that fell due while no hub was open are gone. */
    double now = hubMs();
    while (hub->next < hub->count && hub->frames[hub->next].ms < now)
        hub->next++;
    return hub;
}

int32_t HubClose(void *hubId, void *e)
{
    HUB *hub = hubId;
    free(hub->frames);
    free(hub);
    return 0;
}

int32_t HubGetData(void *hubId, uint8_t *buf, int32_t bufSize, void *e)
{
    HUB *hub = hubId;
    if (!hub) {
        setMsg(e, "HubGetData: hub not open.", NULL);
        return -1;
    }
    memset(buf, 0, bufSize);
    if (hub->next < hub->count && hub->frames[hub->next].ms <= hubMs()) {
        FRAME *fr = &hub->frames[hub->next++];
        memcpy(buf, fr->bytes, fr->len < bufSize ? fr->len : bufSize);
    }
    return 0;
}

int32_t HubReadReg(void *hubId, uint32_t regAddr, void *e)
{
    if (!hubId || regAddr >= sizeof regs) {
        setMsg(e, "HubReadReg: no such register.", NULL);
        return -1;
    }
    return regs[regAddr];
}

int32_t HubWriteReg(void *hubId, uint32_t regAddr, uint32_t regVal, void *e)
{
    if (!hubId || regAddr >= sizeof regs) {
        setMsg(e, "HubWriteReg: no such register.", NULL);
        return -1;
    }
    regs[regAddr] = (uint8_t)regVal;
    return 0;
}

int32_t HubSetConfig(void *hubId, RAD_CONFIG *config, int32_t configSize, void *e)
{
    if (!hubId) {
        setMsg(e, "HubSetConfig: hub not open.", NULL);
        return -1;
    }
    regs[SYNTH_CH_ADIV] = config->chanSpecs.synthChADiv;
    regs[SYNTH_CH_MDIV] = config->chanSpecs.synthChMDiv;
    regs[VCO_CTL] = config->chanSpecs.misc;
    return 0;
}

/* The hub hears its own channel loudest; the level falls with the distance in channels. */
int32_t HubRssi(void *hubId, RAD_CHAN_SPECS *chanSpecs, uint32_t nSampPowOf2, RAD_RSSI *rssi, int32_t rssiSize, void *e)
{
    if (!hubId) {
        setMsg(e, "HubRssi: hub not open.", NULL);
        return -1;
    }
    int own = (regs[SYNTH_CH_ADIV] & ADIV_MASK) * 17 + regs[SYNTH_CH_MDIV] * 16;
    int asked = (chanSpecs->synthChADiv & ADIV_MASK) * 17 + chanSpecs->synthChMDiv * 16;
    int peak = 45 - 4 * abs(own - asked);
    if (peak < 3)
        peak = 3;
    memset(rssi, 0, rssiSize);
    rssi->peak = (uint8_t)peak;
    rssi->ave = (uint8_t)(peak - 2);
    return 0;
}

int32_t HubCal(void *hubId, uint32_t cal, void *e)
{
    if (!hubId || cal >= RAD_CAL_COUNT) {
        setMsg(e, "HubCal: unknown calibration.", NULL);
        return -1;
    }
    return 0;
}
