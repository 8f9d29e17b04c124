/* Stand-in for Sapera's corapi.dll (the camera API that DiscoveryLib's Camera calls), for the
 * cameras these machines lack. It reports the cameras it is given in CORAPI_CAMERAS:
 *   CORAPI_CAMERAS="<model>,<mac aa:bb:cc:dd:ee:ff>,<ip>,<width>,<height>[,color];..."
 * as Sapera servers 1..n (server 0 is the local one), each with one acquisition device whose
 * features DeviceModelName, MACAddress (deviceMacAddress), IPAddress (GevCurrentIPAddress),
 * SensorWidth/SensorHeight, Width/Height (1..sensor size), OffsetX/OffsetY (0) and PixelFormat
 * (a Bayer format for a colour camera) hold those values. Statuses: 0 is CORSTATUS_OK; an
 * unknown handle or feature gives a non-zero status. Built as libcorapi.so, the name under
 * which Mono loads corapi.dll. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define MAX_CAMERAS 16
#define STATUS_FAIL 0x00800002
#define ACQ_BASE 0x1000

typedef struct { char model[64], mac[32], ip[32]; int width, height, color; } camera_t;
typedef struct { int camera; char name[64]; } feature_t;

static camera_t cameras[MAX_CAMERAS];
static int camera_count = -1;

static void load_cameras(void)
{
    if (camera_count >= 0) return;
    camera_count = 0;
    const char *spec = getenv("CORAPI_CAMERAS");
    if (!spec) return;
    char *copy = strdup(spec), *save = NULL;
    for (char *entry = strtok_r(copy, ";", &save); entry && camera_count < MAX_CAMERAS; entry = strtok_r(NULL, ";", &save)) {
        camera_t *c = &cameras[camera_count];
        char color[16] = "";
        memset(c, 0, sizeof *c);
        if (sscanf(entry, " %63[^,],%31[^,],%31[^,],%d,%d,%15s", c->model, c->mac, c->ip, &c->width, &c->height, color) >= 5) {
            c->color = strcmp(color, "color") == 0;
            camera_count++;
        }
    }
    free(copy);
}

/* Servers are handles 1..n+1 (server index + 1); acquisition devices ACQ_BASE + camera. */
static int camera_of_acq(intptr_t acq) { load_cameras(); int i = (int)(acq - ACQ_BASE); return (i >= 0 && i < camera_count) ? i : -1; }

int CorManOpen(void) { load_cameras(); return 0; }
int CorManClose(void) { return 0; }
intptr_t CorManGetLocalServer(void) { return 1; }
int CorManReleaseServer(intptr_t server) { return server > 0 ? 0 : STATUS_FAIL; }
int CorManGetServerCount(int *count) { load_cameras(); *count = camera_count + 1; return 0; }
int CorManIsServerAccessible(int index) { load_cameras(); return index >= 0 && index <= camera_count; }

int CorManGetServerByIndex(int index, char *name, intptr_t *server)
{
    load_cameras();
    if (index < 0 || index > camera_count) return STATUS_FAIL;
    if (name) strcpy(name, index == 0 ? "System" : cameras[index - 1].model);
    *server = index + 1;
    return 0;
}

int CorManRegisterCallbackEx(int eventType, void *callback, void *context) { return 0; }

int CorManGetStatusTextEx(int status, char *id, int idSize, char *info, int infoSize, char *level, int levelSize)
{
    if (id && idSize > 0) snprintf(id, idSize, "0x%08X", status);
    if (info && infoSize > 0) snprintf(info, infoSize, "%s", status ? "stand-in: no such handle or feature" : "");
    if (level && levelSize > 0) snprintf(level, levelSize, "%s", status ? "Error" : "");
    return 0;
}

int CorAcqDeviceGetHandle(intptr_t server, int index, intptr_t *acq)
{
    load_cameras();
    int camera = (int)server - 2;
    if (index != 0 || camera < 0 || camera >= camera_count) return STATUS_FAIL;
    *acq = ACQ_BASE + camera;
    return 0;
}

int CorAcqDeviceRelease(intptr_t acq) { return camera_of_acq(acq) >= 0 ? 0 : STATUS_FAIL; }
int CorAcqDeviceLoadFeatures(intptr_t acq, const char *fileName) { return camera_of_acq(acq) >= 0 ? 0 : STATUS_FAIL; }

/* The value of a feature: a text (returns 1) or a number (returns 0); -1 for no such feature. */
static int feature_value(int camera, const char *name, const char **text, int *number)
{
    camera_t *c = &cameras[camera];
    if (!strcmp(name, "DeviceModelName")) { *text = c->model; return 1; }
    if (!strcmp(name, "MACAddress") || !strcmp(name, "deviceMacAddress")) { *text = c->mac; return 1; }
    if (!strcmp(name, "IPAddress") || !strcmp(name, "GevCurrentIPAddress")) { *text = c->ip; return 1; }
    if (!strcmp(name, "SensorWidth") || !strcmp(name, "Width")) { *number = c->width; return 0; }
    if (!strcmp(name, "SensorHeight") || !strcmp(name, "Height")) { *number = c->height; return 0; }
    if (!strcmp(name, "OffsetX") || !strcmp(name, "OffsetY")) { *number = 0; return 0; }
    return -1;
}

int CorAcqDeviceGetFeatureValueByName(intptr_t acq, const char *name, void *value, int size)
{
    int camera = camera_of_acq(acq), number = 0;
    const char *text = NULL;
    if (camera < 0) return STATUS_FAIL;
    switch (feature_value(camera, name, &text, &number)) {
    case 1: snprintf((char *)value, size, "%s", text); return 0;
    case 0: if (size < (int)sizeof(int)) return STATUS_FAIL; memcpy(value, &number, sizeof number); return 0;
    default: return STATUS_FAIL;
    }
}

int CorFeatureNew(intptr_t server, feature_t **feature) { *feature = calloc(1, sizeof(feature_t)); (*feature)->camera = -1; return 0; }
int CorFeatureFree(feature_t *feature) { free(feature); return 0; }

int CorAcqDeviceGetFeatureInfoByName(intptr_t acq, const char *name, feature_t *feature)
{
    int camera = camera_of_acq(acq), number;
    const char *text;
    if (camera < 0 || !feature) return STATUS_FAIL;
    if (strcmp(name, "PixelFormat") && feature_value(camera, name, &text, &number) < 0) return STATUS_FAIL;
    feature->camera = camera;
    snprintf(feature->name, sizeof feature->name, "%s", name);
    return 0;
}

static int range(feature_t *feature, int *out, int size, int which)
{
    int number = 0;
    const char *text;
    if (!feature || feature->camera < 0 || size < (int)sizeof(int) || feature_value(feature->camera, feature->name, &text, &number) != 0) return STATUS_FAIL;
    int offset = !strcmp(feature->name, "OffsetX") || !strcmp(feature->name, "OffsetY");
    *out = which == 0 ? (offset ? 0 : 1) : which == 1 ? number : 1;
    return 0;
}

int CorFeatureGetMin(feature_t *feature, int *min, int size) { return range(feature, min, size, 0); }
int CorFeatureGetMax(feature_t *feature, int *max, int size) { return range(feature, max, size, 1); }
int CorFeatureGetInc(feature_t *feature, int *inc, int size) { return range(feature, inc, size, 2); }

static const char *pixel_formats[2][3] = { { "Mono8", "Mono16", "" }, { "BayerRG8", "Mono8", "" } };

int CorFeatureGetEnumCount(feature_t *feature, unsigned *count)
{
    if (!feature || feature->camera < 0 || strcmp(feature->name, "PixelFormat")) return STATUS_FAIL;
    *count = 3;
    return 0;
}

int CorFeatureGetEnumString(feature_t *feature, unsigned index, char *text, unsigned size)
{
    if (!feature || feature->camera < 0 || strcmp(feature->name, "PixelFormat") || index >= 3) return STATUS_FAIL;
    snprintf(text, size, "%s", pixel_formats[cameras[feature->camera].color][index]);
    return 0;
}
