/* Stand-in for bsapi.dll and bsgui.dll, the driver of the AuthenTec P5200 fingerprint reader (a
 * device these machines lack), with the functions UserManagementLib.AuthentecP5200 calls. The
 * reader is always attached and reports no finger until one is presented: a finger lies on the
 * sensor while the file $BSAPI_FINGER_FILE (default /tmp/bsapi-finger) exists, and the file's
 * content is that finger. Enrolling makes a template (a BIR header and the finger); verifying
 * finds the template of the finger on the sensor. Built into out/bin as libbsapi.so and
 * libbsgui.so, which Mono loads for "bsapi.dll" and "bsgui.dll". */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define ABS_STATUS_OK 0
#define ABS_STATUS_GENERAL_ERROR (-5001)
#define ABS_STATUS_INVALID_PARAMETER (-5006)
#define ABS_STATUS_TIMEOUT (-5009)
#define ABS_STATUS_CANCELED (-5012)
#define ABS_DETECT_PURPOSE_LIFT 2
#define IMAGE_WIDTH 256
#define IMAGE_HEIGHT 360
#define MAX_FINGER 1024

typedef struct {            /* AuthentecP5200.ABS_OPERATION */
    uint32_t OperationID;
    void *Context;
    void *Callback;
    int32_t Timeout;        /* ms; 0 waits until cancelled */
    uint32_t Flags;
} ABS_OPERATION;

typedef struct {            /* AuthentecP5200.ABS_BIR_HEADER; the finger follows it */
    uint32_t Length;        /* of header and data */
    uint8_t HeaderVersion, Type;
    uint16_t FormatOwner, FormatID;
    uint8_t Quality, Purpose;
    uint32_t FactorsMask;
} ABS_BIR_HEADER;

typedef struct {            /* AuthentecP5200.ABS_IMAGE */
    uint32_t Width, Height, ColorCount, HorizontalDPI, VerticalDPI;
    uint8_t ImageData[IMAGE_WIDTH * IMAGE_HEIGHT];
} ABS_IMAGE;

static volatile uint32_t s_cancel;   /* the operation ID that CancelOperation named (0: none) */
static int s_initialized;

static const char *finger_file(void)
{
    const char *path = getenv("BSAPI_FINGER_FILE");
    return (path && *path) ? path : "/tmp/bsapi-finger";
}

/* The finger on the sensor: its length, or -1 when there is none. */
static int read_finger(char *buf)
{
    FILE *f = fopen(finger_file(), "rb");
    if (!f)
        return -1;
    int n = (int)fread(buf, 1, MAX_FINGER, f);
    fclose(f);
    return n;
}

static void sleep_ms(int ms)
{
    struct timespec ts = { ms / 1000, (ms % 1000) * 1000000L };
    nanosleep(&ts, NULL);
}

/* Waits until a finger is on the sensor (present != 0) or off it; the operation's timeout or a
 * cancel ends the wait. */
static int wait_finger(const ABS_OPERATION *op, int present, char *buf, int *len)
{
    int timeout = op ? op->Timeout : 0;
    int waited = 0;
    char tmp[MAX_FINGER];
    for (;;) {
        if (s_cancel != 0 && (!op || s_cancel == op->OperationID)) {
            s_cancel = 0;
            return ABS_STATUS_CANCELED;
        }
        int n = read_finger(buf ? buf : tmp);
        if ((n >= 0) == (present != 0)) {
            if (len)
                *len = n;
            return ABS_STATUS_OK;
        }
        if (timeout > 0 && waited >= timeout)
            return ABS_STATUS_TIMEOUT;
        sleep_ms(20);
        waited += 20;
    }
}

int ABSInitialize(void) { s_initialized = 1; return ABS_STATUS_OK; }
int ABSTerminate(void) { s_initialized = 0; return ABS_STATUS_OK; }

int ABSOpen(const char *dsn, uint32_t *conn)
{
    (void)dsn;
    if (!s_initialized || !conn)
        return ABS_STATUS_GENERAL_ERROR;
    *conn = 1;
    return ABS_STATUS_OK;
}

int ABSClose(uint32_t conn) { (void)conn; return ABS_STATUS_OK; }
void ABSFree(void *p) { free(p); }

int ABSCancelOperation(uint32_t conn, uint32_t operationId)
{
    (void)conn;
    s_cancel = operationId;
    return ABS_STATUS_OK;
}

int ABSDetectFinger(uint32_t conn, ABS_OPERATION *op, uint32_t purpose, uint32_t flags)
{
    (void)conn; (void)flags;
    return wait_finger(op, purpose != ABS_DETECT_PURPOSE_LIFT, NULL, NULL);
}

int ABSEnroll(uint32_t conn, ABS_OPERATION *op, void **templ, uint32_t flags)
{
    (void)conn; (void)flags;
    char finger[MAX_FINGER];
    int len = 0;
    if (!templ)
        return ABS_STATUS_INVALID_PARAMETER;
    *templ = NULL;
    int rc = wait_finger(op, 1, finger, &len);
    if (rc != ABS_STATUS_OK)
        return rc;
    ABS_BIR_HEADER *bir = calloc(1, sizeof(ABS_BIR_HEADER) + len);
    bir->Length = (uint32_t)(sizeof(ABS_BIR_HEADER) + len);
    bir->HeaderVersion = 1;
    memcpy(bir + 1, finger, len);
    *templ = bir;
    return ABS_STATUS_OK;
}

static int same_finger(const ABS_BIR_HEADER *bir, const char *finger, int len)
{
    return bir && bir->Length == sizeof(ABS_BIR_HEADER) + (uint32_t)len
        && memcmp(bir + 1, finger, len) == 0;
}

/* *result is the index of the finger's template, or -1 when none is the finger's. */
int ABSVerify(uint32_t conn, ABS_OPERATION *op, uint32_t count, ABS_BIR_HEADER **templates,
              int *result, uint32_t flags)
{
    (void)conn; (void)flags;
    char finger[MAX_FINGER];
    int len = 0;
    if (!result)
        return ABS_STATUS_INVALID_PARAMETER;
    int rc = wait_finger(op, 1, finger, &len);
    if (rc != ABS_STATUS_OK)
        return rc;
    *result = -1;
    for (uint32_t i = 0; i < count; i++) {
        if (same_finger(templates[i], finger, len)) {
            *result = (int)i;
            break;
        }
    }
    return ABS_STATUS_OK;
}

int ABSVerifyMatch(uint32_t conn, ABS_BIR_HEADER *t1, ABS_BIR_HEADER *t2, int *result, uint32_t flags)
{
    (void)conn; (void)flags;
    if (!t1 || !t2 || !result)
        return ABS_STATUS_INVALID_PARAMETER;
    *result = t1->Length == t2->Length && memcmp(t1, t2, t1->Length) == 0;
    return ABS_STATUS_OK;
}

/* The sensor's image: the finger's bytes over the rows, blank without a finger. */
int ABSGrab(uint32_t conn, ABS_OPERATION *op, uint32_t purpose, ABS_IMAGE **image, uint32_t flags)
{
    (void)conn; (void)op; (void)purpose; (void)flags;
    char finger[MAX_FINGER];
    if (!image)
        return ABS_STATUS_INVALID_PARAMETER;
    ABS_IMAGE *img = calloc(1, sizeof(ABS_IMAGE));
    img->Width = IMAGE_WIDTH;
    img->Height = IMAGE_HEIGHT;
    img->ColorCount = 256;
    img->HorizontalDPI = img->VerticalDPI = 500;
    int len = read_finger(finger);
    for (int i = 0; len > 0 && i < IMAGE_WIDTH * IMAGE_HEIGHT; i++)
        img->ImageData[i] = (uint8_t)finger[i % len];
    *image = img;
    return ABS_STATUS_OK;
}

void ABSGetLastErrorInfo(uint32_t *code, char **message)
{
    if (code)
        *code = 0;
    if (message)
        *message = strdup("");
}

/* bsgui.dll: the driver's own prompts; nothing to show here. */
void ABSDefaultCallback(void *op, uint32_t msg, void *data)
{
    (void)op; (void)msg; (void)data;
}
